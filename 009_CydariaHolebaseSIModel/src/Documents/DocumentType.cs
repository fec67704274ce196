/*
 * Categories under which stored documents are filed. They cover images, templates, import and
 * export mapping files, generated and temporary web API files, log-related items, and model or
 * schema files. Names mix casing styles and are used as written. Values are implicit from zero in
 * declaration order, so inserting a member would shift the numbers of all later ones;
 * importXMLMapping_AGS40_NZ, for example, sits after excelReportTemplate, apart from the other
 * mappings.
 */
namespace Cydaria.HolebaseSI.Model.Documents
{
    public enum DocumentType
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
        MasterTemplate,
        MasterTemplateStrip,
        webApiImportPreparationResults,
        webApiImportValidationResults,
        webApiImportPreparationData,
        usernamePassword,
        PointMarker,
        Dictionary,
        LogSearchExpression,
        LogPickList,
        LogPickListSet,
        DroppedLogSession,
        LogList,
        PublishDescriptor,
        MapTool,
        CustomClient,
        ModelXMLFile,
        UISchemaXMLFile,
        Parameter,
    }
}
