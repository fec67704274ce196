using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using Cydaria.HolebaseSI.Model.Documents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    /// <summary>
    /// This class is used to import into Boreholebase all the data associated with the log report profile package items.
    /// </summary>
    public static class CPMReportProfileImportFunctions
    {
        /// <summary>
        /// Imports the log report specific scales on the import package into boreholebase.
        /// </summary>
        /// <param name="package">The import package.</param>
        /// <returns>A <see cref="ValidationErrors"/> group of objects to represent the success of the import.</returns>
        public static ValidationErrors ImportScales(CPMImportPackage package)
        {
            ValidationErrors overallValidationErrors = new ValidationErrors();
            IList<Scale> scales = null;

            // Skips loading existing scales when the package has none.
            if (package.Items.Where(i => i.ItemType.CLRType == typeof(Scale)).Count() > 0)
            {
                scales = ServiceLocator.CPM.PaperSettings.GetScales();
                foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(Scale)))
                {
                    Scale scale = (Scale)packageItem.Item;
                    // A scale is matched on its numerator and denominator, not on its id.
                    Scale existing = scales.FirstOrDefault(s => s.Numerator == scale.Numerator && s.Denominator == scale.Denominator);

                    // A scale with no match is added with its config pack and project links
                    // cleared.
                    if (existing == null)
                    {
                        //Reset the ids
                        scale.uui_ConfigPack = null;
                        scale.uui_Project = null;
                        // Set after the ids are cleared.
                        scale.DisableConfigPackIdReset = true;
                        //Create a new scale
                        ServiceLocator.CPM.PaperSettings.AddScale(scale);
                    }
                    else
                    {
                        // For a matched scale, no insert is made; ResetId is given the package,
                        // the item and the existing record.
                        CPMImportFunctions.ResetId(package, scale, existing);
                    }
                }
            }

            return overallValidationErrors;
        }

        /// <summary>
        /// Imports the log report specific paper sizes on the import package into boreholebase.
        /// </summary>
        /// <param name="package">The import package.</param>
        /// <returns>A <see cref="ValidationErrors"/> group of objects to represent the success of the import.</returns>
        public static ValidationErrors ImportPaperSize(CPMImportPackage package)
        {
            ValidationErrors overallValidationErrors = new ValidationErrors();
            IList<PaperSize> paperSizes = null;

            // Skips loading existing paper sizes when the package has none.
            if (package.Items.Where(i => i.ItemType.CLRType == typeof(PaperSize)).Count() > 0)
            {
                paperSizes = ServiceLocator.CPM.PaperSettings.GetPaperSizes();
                foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(PaperSize)))
                {
                    PaperSize paperSize = (PaperSize)packageItem.Item;
                    // A paper size is matched only by name.
                    PaperSize existing = paperSizes.FirstOrDefault(p => p.Name == paperSize.Name);

                    if (existing == null)
                    {
                        //Reset the ids
                        paperSize.uui_ConfigPack = null;
                        paperSize.uui_Project = null;
                        paperSize.DisableConfigPackIdReset = true;
                        //Create a new paper size
                        ServiceLocator.CPM.PaperSettings.AddPaperSize(paperSize);
                    }
                    else
                    {
                        // For a matched paper size, no insert is made; ResetId is given the
                        // package, the item and the existing record.
                        CPMImportFunctions.ResetId(package, paperSize, existing);
                    }
                }
            }

            return overallValidationErrors;
        }

        /// <summary>
        /// Imports the log report profiles and templates on the import package into boreholebase.
        /// </summary>
        /// <param name="package">The import package.</param>
        /// <returns>A <see cref="ValidationErrors"/> group of objects to represent the success of the import.</returns>
        public static ValidationErrors ImportProfiles(CPMImportPackage package)
        {
            // Scales, paper sizes, documents and location pick lists must be imported first, as
            // templates resolve them through IdHistoryLookup.
            ValidationErrors overallValidationErrors = new ValidationErrors();

            var packageItems = package.Items.Where(i => i.ItemType.CLRType == typeof(LogReportProfile));
            foreach (var packageItem in packageItems)
            {
                var overallValidationErrorsForSingleItem = new ValidationErrors();
                LogReportProfile logReport = (LogReportProfile)packageItem.Item;
                var existing = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<LogReportProfile>(logReport.KeyId);

                // Make a copy of the original id. This will allow us to search for the templates without the id having
                // been altered as we import
                var originalId = new Guid(logReport.Id.ToString());

                overallValidationErrorsForSingleItem = CPMImportFunctions.SetupAndValidate(package, packageItem, existing, () => ServiceLocator.CPM.LogReportProfiles.ValidateProfile(logReport), () => ServiceLocator.CPM.LogReportProfiles.ValidateProfile(logReport));

                // When the profile has any validation error, its templates are neither processed
                // nor deleted.
                if (!overallValidationErrorsForSingleItem.HasValidationErrors)
                {
                    var validTemplates = new List<LogReportTemplate>();
                    // Find all the templates that match the report we have just imported
                    var templates =
                        package.Items.Where(
                            i =>
                            i.ItemType.CLRType == typeof(LogReportTemplate) &&
                            ((LogReportTemplate)i.Item).uui_LogReportProfile == originalId);

                    foreach (var template in templates)
                    {
                        var reportTemplate = template.Item as LogReportTemplate;
                        // Re-reference the new id of the report
                        reportTemplate.uui_LogReportProfile = logReport.Id;

                        // A template whose document or location type is missing from
                        // IdHistoryLookup is reported, so the profile and its templates are not
                        // saved or deleted.
                        if (package.IdHistoryLookup.ContainsKey(reportTemplate.uui_Document))
                        {
                            var document = (Document)package.IdHistoryLookup[reportTemplate.uui_Document];
                            reportTemplate.uui_Document = document.Id;

                            if (package.IdHistoryLookup.ContainsKey(reportTemplate.uui_LogReportLocationType))
                            {
                                var locationType = (PickList)package.IdHistoryLookup[reportTemplate.uui_LogReportLocationType];
                                reportTemplate.uui_LogReportLocationType = locationType.Id;

                                if (reportTemplate.uui_Scale.HasValue)
                                {
                                    // Only set when the template has a scale.
                                    var scale = package.IdHistoryLookup[reportTemplate.uui_Scale.Value] as Scale;
                                    reportTemplate.uui_Scale = scale.Id;
                                }
                                // Paper size is required: a missing key throws, and a mapped
                                // object of another type leaves size null.
                                var size = package.IdHistoryLookup[reportTemplate.uui_PaperSize] as PaperSize;
                                reportTemplate.uui_PaperSize = size.Id;

                                // Adds this template's result to the single-item errors.
                                overallValidationErrorsForSingleItem.AddRange(
                                    CPMImportFunctions.SetupAndValidate(package, template,
                                                                        null,
                                                                        () =>
                                                                        ServiceLocator.CPM.LogReportProfiles.
                                                                            ValidateReportTemplate(reportTemplate),
                                                                        () =>
                                                                        ServiceLocator.CPM.LogReportProfiles.
                                                                            ValidateReportTemplate(reportTemplate)));

                                // Added whatever the template's validation returned.
                                validTemplates.Add(reportTemplate);
                            }
                            else
                            {
                                overallValidationErrorsForSingleItem.Add(new ValidationError("Could not find location type for a template of report profile : " + logReport.Name + ", in the package"));
                            }
                        }
                        else
                        {
                            overallValidationErrorsForSingleItem.Add(new ValidationError("Could not find document for a template of report profile : " + logReport.Name + ", in the package"));
                        }
                    }

                    // The same empty list is passed for both of the last two arguments.
                    var emptyListOfTemplates = new List<LogReportTemplate>();

                    if (!overallValidationErrorsForSingleItem.HasCriticalErrors)
                    {
                        // Delete the existing templates on the report.
                        // We remove all the templates so that we can remove all orphaned templates. Only an import of a report will remove orphaned templates
                        ServiceLocator.CPM.LogReportProfiles.DeleteTemplates(logReport.Id);

                        CPMImportFunctions.Import(package, packageItem,
                                                  () =>
                                                  ServiceLocator.CPM.LogReportProfiles.SaveOrUpdateReportProfile(logReport, validTemplates, emptyListOfTemplates, emptyListOfTemplates),
                                                  () =>
                                                  ServiceLocator.CPM.LogReportProfiles.SaveOrUpdateReportProfile(logReport, validTemplates, emptyListOfTemplates, emptyListOfTemplates));
                    }

                }

                overallValidationErrors.AddRange(overallValidationErrorsForSingleItem);
            }

            return overallValidationErrors;
        }
    }
}
