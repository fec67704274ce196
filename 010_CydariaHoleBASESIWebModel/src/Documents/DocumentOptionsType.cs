/*
 * Lists the kinds of stored document, such as images, templates, mapping files and web API import
 * files. Members take implicit values from 0 in declaration order, so importXMLMapping_AGS40_NZ is
 * 22. Inserting a member anywhere but the end renumbers every member after it.
 */
namespace Cydaria.HoleBASESI.Web.Model.Documents
{
    public enum DocumentOptionsType
    {
        objectImages,
        objectImagesSelected,
        boreholeLog_images,
        boreholeLog_templates,
        civil_profile_strip_template,
        objectAttachedDoc,
        importXMLMapping_AGS31,
        importXMLMapping_AGS40,
        importXMLMapping_CSV,
        exportXMLMapping_AGS31,
        exportXMLMapping_AGS40,
        exportXMLMapping_AGS40_NZ,
        exportXMLMapping_CSV,
        section_templates,
        sitePlan_templates,
        mapImages,
        mapImagesSelected,
        system,
        nhibernateMappingCache,
        template_images,
        importedFile,
        excelReportTemplate,
        importXMLMapping_AGS40_NZ,
        templateStudioDocument,
        templateStudioDocumentStrip,
        webApiGenerated,
        webApiSource,
        webApiTemporary,
        pLogDataMap,
        webApiImportPreparationResults,
        webApiImportValidationResults,
        webApiImportPreparationData,
    }
}
