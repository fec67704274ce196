/*
 * Builds the settings for a borehole log report from a selected profile and a list of location
 * records. LoadTemplates walks each location and picks the profile's templates for that location's
 * type in their Order. It builds and fills one log template per match and records missing types,
 * missing documents and template failures in the returned BoreholeLogReportSettings. Templates
 * built from the same profile entry are grouped with their locations, so that UpdateDynamicScale
 * can work out dynamic graph scales once from the first template and push them to the rest.
 * CleanUp tears down a settings object after use, including deleting the files named by its log
 * settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    public class BoreholeLogReportSettingsManager
    {
        /// <summary>
        /// Groups the log templates built from one profile template with the ids of the locations
        /// they were filled for. Both lists always grow together, so index i of each refers to the
        /// same location.
        /// </summary>
        private class TemplateToLocations
        {
            public List<Guid> Locations { get; private set; }

            public List<ILogTemplate> Templates { get; private set; }

            public ILogTemplate Template
            {
                // This first template is the one whose dynamic scales UpdateDynamicScale reads.
                get => Templates.FirstOrDefault();
            }

            public TemplateToLocations()
            {
                Templates = new List<ILogTemplate>();
                Locations = new List<Guid>();
            }

            public void UpdateScale(List<IFixedScale> updatedScales)
            {
                // Starts at the second template: the first is the one UpdateDynamicScale read the
                // scales from, and this loop applies the result to the others.
                for (int tc = 1; tc < Templates.Count; tc++)
                {
                    if (Templates != null && Templates[tc].Content != null)
                    {
                        // Get the graph version of any dynamic scales
                        List<KeyValuePair<IFixedScale, List<IHorizontallyScaledItem>>> itemsWithScale = Templates[tc].Content.GetDynamicGraphScales().ToList();
                        if (itemsWithScale != null)
                        {
                            // Scales are matched to updatedScales by position, so updatedScales
                            // must follow the same order and hold at least as many entries as this
                            // template's dynamic scales. For example, if the list is [null, s],
                            // each later template keeps its first scale, while its second gets s
                            // as DynamicScale followed by ReplaceWithDynamicScale.
                            for (int ic = 0; ic < itemsWithScale.Count(); ic++)
                            {
                                // If the updated scale is null then we have no margin update and are using the original scale
                                if (updatedScales[ic] != null)
                                {
                                    // Always use the original scale as the base to update
                                    IFixedScale scale = itemsWithScale[ic].Key.GetScale();
                                    if (scale != null)
                                    {
                                        scale.DynamicScale = updatedScales[ic];
                                        scale.ReplaceWithDynamicScale();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Name used for locations whose type value is null, both in the log message and as the key
        /// in LocationTypesNotSetInProfile; it is empty unless set.
        /// </summary>
        public string NotSetLocationType { get => _notSetLocationType; set => _notSetLocationType = value; }

        private readonly string NAME_FOR_LOGGING;
        private List<DynamicModel> _locations;
        private string _notSetLocationType = string.Empty;

        public BoreholeLogReportSettingsManager(string nameForLogging, List<DynamicModel> locations)
        {
            NAME_FOR_LOGGING = nameForLogging;
            _locations = locations;
        }

        /// <summary>
        /// Returns the collected settings. immediateIndividualBoreholeLogError stays null unless
        /// building a log for one location throws a BoreholeLogException.
        /// </summary>
        public BoreholeLogReportSettings LoadTemplates(LogReportProfile selectedProfile, out string immediateIndividualBoreholeLogError)
        {
            immediateIndividualBoreholeLogError = null;
            BoreholeLogReportSettings returnSettings = new BoreholeLogReportSettings();

            IList<LogReportTemplate> templatesInProfile = ServiceLocator.CPM.LogReportProfiles.GetReportTemplates(selectedProfile.Id);
            List<Document> boreholeLogTemplates = BoreholeLogManager.GetBoreholeDocuments(true);

            IEnumerable<XmlTemplateDocument> xmlLogTemplateDocuments = BoreholeLogSettingsManager.GetXmlTemplateDocuments(true);
            IEnumerable<XmlTemplateDocument> xmlStripTemplateDocuments = BoreholeLogSettingsManager.GetXmlTemplateDocuments(false);

            IList<PaperSize> paperSizes = ServiceLocator.CPM.PaperSettings.GetPaperSizes();
            IList<Scale> paperScales = ServiceLocator.CPM.PaperSettings.GetScales();

            bool isCancelled = false;
            // Caches picklist names by location type id, so each type's name is looked up only
            // once however many locations share it.
            Dictionary<Guid, string> lastLocationTypeMessaged = new Dictionary<Guid, string>();

            // Templates and locations for each report template
            Dictionary<LogReportTemplate, TemplateToLocations> templateToLocations = new Dictionary<LogReportTemplate, TemplateToLocations>();

            foreach (DynamicModel location in _locations)
            {
                // Matches the profile's templates by the location's type value and keeps them in
                // their configured Order. A location can match several templates and gets one log
                // per match.
                IEnumerable<LogReportTemplate> templatesForLocation = templatesInProfile.Where(x => x.uui_LogReportLocationType.Equals(location[ModelNames.Location.TYPE])).OrderBy(y => y.Order);
                string errorMessage = null;

                // With no template for this type, the location is reported under the type's
                // picklist name, or under NotSetLocationType if it has no type. The inner loop
                // below then does nothing.
                if (templatesForLocation.Count() == 0)
                {
                    string locationTypeName = _notSetLocationType;
                    if (location[ModelNames.Location.TYPE] != null)
                    {
                        Guid locationType = (Guid) location[ModelNames.Location.TYPE];
                        if (lastLocationTypeMessaged.ContainsKey(locationType))
                        {
                            locationTypeName = lastLocationTypeMessaged[locationType];
                        }
                        else
                        {
                            locationTypeName = ServiceLocator.CPM.PickList.GetFromId((Guid)location[ModelNames.Location.TYPE]).Value;
                            lastLocationTypeMessaged[locationType] = locationTypeName;
                        }
                    }
                    Log.Information($"[{NAME_FOR_LOGGING}] Profile does not contain any templates associated with location type '{locationTypeName}'");
                    returnSettings.AddLocationTypesNotSetInProfile(locationTypeName, location.Id);
                }

                foreach (LogReportTemplate template in templatesForLocation)
                {
                    Document documentForTemplate = boreholeLogTemplates.FirstOrDefault(x => x.Id.Equals(template.uui_Document));
                    if (documentForTemplate != null)
                    {
                        XmlTemplateDocument templateDocument = xmlLogTemplateDocuments.FirstOrDefault(x => x.DocumentName == documentForTemplate.Name);
                        LogMeasurableArea logSetup = null;
                        // logSetup is declared inside this loop, so each template gets its own
                        // variable. The delegate captures that variable rather than its value, so
                        // the template built next can later read the LogSetup assigned after
                        // GetBoreholeLogSettings. FunctionParameters receives the current value,
                        // which is null.
                        Func<LogMeasurableArea> logSetupPointer = () => { return logSetup; };
                        returnSettings.FunctionParameters.Add(logSetup);
                        returnSettings.Functions.Add(logSetupPointer);

                        ILogTemplate logTemplate = BoreholeLogSettingsManager.GetLogTemplate(templateDocument, xmlStripTemplateDocuments, logSetupPointer, out errorMessage);

                        // A template that cannot be built stops the whole load. The error text is
                        // kept, the collected results are cleared, and both loops end.
                        if (logTemplate == null)
                        {
                            returnSettings.TemplateErrors = errorMessage;
                            returnSettings.Clear();
                            isCancelled = true;
                            break;
                        }

                        try
                        {
                            IEnumerable<XmlTemplateDocument> stripTemplates = null;
                            // An empty strip set id means no strip set. An id that resolves to no
                            // strip set also leaves stripTemplates null, so merging is skipped.
                            if (template.uui_MasterTemplateStripSet != Guid.Empty)
                            {
                                MasterTemplateStripSet stripSet = ServiceLocator.CPM.MasterTemplate.GetStripSetForId(template.uui_MasterTemplateStripSet);
                                if (stripSet != null)
                                {
                                    stripTemplates = BoreholeLogSettingsManager.GetStripTemplateDocuments(stripSet);
                                }
                            }

                            BoreholeLogSettings logSettings = BoreholeLogSettingsManager.GetBoreholeLogSettings(logTemplate, template, paperSizes, paperScales);
                            // Assigning logSetup here makes it visible through logSetupPointer,
                            // which the template already holds.
                            logSetup = logSettings.LogSetup;
                            returnSettings.LogSettings.Add(logSettings);

                            // Strips are merged only into standard templates that have at least
                            // one dynamic data column, and are given the page's log printing area.
                            if (stripTemplates != null && logTemplate is StandardTemplate)
                            {
                                if (logTemplate.Content.DataColumns.Any(x => x.IsDynamic))
                                {
                                    TemplateReader.MergeStrips(logTemplate as BaseTemplate, stripTemplates, logSettings.PageSetup.LogPrintingArea);
                                }
                            }

                            logTemplate.SetData(location);

                            // Groups by profile template, so every location using the same
                            // template lands in one TemplateToLocations in processing order.
                            if (!templateToLocations.ContainsKey(template))
                            {
                                templateToLocations.Add(template, new TemplateToLocations());
                            }
                            templateToLocations[template].Templates.Add(logTemplate);
                            templateToLocations[template].Locations.Add(location.Id);

                        }
                        catch (BoreholeLogException ex)
                        {
                            // A BoreholeLogException from any step for this location aborts the
                            // load like a template failure. The message is prefixed with the
                            // location's LOCATION_ID value. Other exceptions are not caught here.
                            returnSettings.FailedLocations.Add(location.Id);
                            immediateIndividualBoreholeLogError = $"{location[ModelNames.Location.LOCATION_ID]}: {ex.Message}";
                            returnSettings.Clear();
                            isCancelled = true;
                            break;
                        }
                    }
                    else
                    {
                        // A template whose document is missing is counted and logged, and the load
                        // carries on with the next template.
                        returnSettings.AddMissingDocument(template.uui_Document, location.Id);
                        Log.Error($"[{NAME_FOR_LOGGING}] Profile contains non existing template, where location type is {location[ModelNames.Location.TYPE]}. " +
                            $"Profile id: {selectedProfile.Id}, Profile name: {selectedProfile.Name}, Missing template document id:{template.uui_Document}");
                    }
                }

                if (isCancelled)
                {
                    break;
                }
            }

            // Runs even after a cancelled load, on whatever templates were grouped before the
            // break.
            UpdateDynamicScale(templateToLocations);
            return returnSettings;
        }

        /// <summary>
        /// Clears all the objects from memory that SHOULD be thrown away. The passed in BoreholeLogReportSettings should be discarded after this call as it will ruin the object.
        /// </summary>
        /// <param name="logReport"></param>
        public void CleanUp(BoreholeLogReportSettings logReport)
        {
            if (logReport == null)
            {
                throw new BoreholeLogReportException(BoreholeLogReportException.ErrorType.SettingsNotSet, "Log Report settings cannot be null");
            }

            for (int fpc = logReport.FunctionParameters.Count - 1; fpc >= 0; fpc--)
            {
                logReport.FunctionParameters[fpc] = null;
            }
            logReport.FunctionParameters.Clear();

            for (int fc = logReport.Functions.Count - 1; fc >= 0; fc--)
            {
                 logReport.Functions[fc] = null;
            }
            logReport.Functions.Clear();

            if (logReport.LogSettings != null)
            {
                for (int bc = 0; bc < logReport.LogSettings.Count; bc++)
                {
                    // File.Exists returns false for a null or empty name, so settings without a
                    // file are skipped. A failed delete is ignored so the clean-up carries on.
                    if (File.Exists(logReport.LogSettings[bc].FileName))
                    {
                        try
                        {
                            File.Delete(logReport.LogSettings[bc].FileName);
                        }
                        catch
                        {
                            // Do nothing as this is a clean up process
                        }
                    }
                    logReport.LogSettings[bc].Clear();
                    logReport.LogSettings[bc] = null;
                }
                logReport.LogSettings.Clear();
                // After this LogSettings is null, so calling Clear on the settings object
                // afterwards throws; the object should not be reused.
                logReport.LogSettings = null;
            }
        }

        /// <summary>
        /// For each group, reads the dynamic graph scales of its first template. It asks DataReader
        /// for updated scales using that template's DistinctReferences and the ids of every
        /// location in the group. The result goes to UpdateScale for the group's other templates.
        /// </summary>
        private void UpdateDynamicScale(Dictionary<LogReportTemplate, TemplateToLocations> templateToLocations)
        {
            // Update any dynamic scales found in the templates
            foreach (TemplateToLocations templateWithLocations in templateToLocations.Values)
            {
                if (templateWithLocations.Template != null && templateWithLocations.Template.Content != null)
                {
                    Dictionary<IFixedScale, List<IHorizontallyScaledItem>> filtered = templateWithLocations.Template.Content.GetDynamicGraphScales();
                    if (filtered != null)
                    {
                        List<IFixedScale> updatedScales = DataReader.GetUpdatedScales(filtered, templateWithLocations.Template.DistinctReferences, templateWithLocations.Locations);

                        templateWithLocations.UpdateScale(updatedScales);
                    }
                }
            }
        }
    }
}
