using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.LogReportProfiles;
using Cydaria.HolebaseSI.Model.ConfigurationPack.MasterTemplate;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings;
using Cydaria.HolebaseSI.Model.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PaperSize = Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings.PaperSize;
using XmlEnums = Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs
{
    /// <summary>
    /// Class defines Borehole log setting information needed to calculate scale and constrain the log in the log window / report
    /// </summary>
    public class BoreholeLogSettingsManager
    {
        private static IEnumerable<XmlTemplateDocument> GetTemplates(Document[] documents)
        {
            var templates = new List<XmlTemplateDocument>(documents.Length);
            for (var i = 0; i < documents.Length; i++)
            {
                // Documents whose data cannot be read as XML are skipped rather than failing the
                // whole list.
                var data = ServiceLocator.Manager.Document.RetrieveDataToXML(documents[i]);
                if (data != null)
                    templates.Add(new XmlTemplateDocument()
                    {
                        //Document hierarchical id (lookups) becomes broken when creating XmlDocument via RetrieveDataToXML
                        DocumentId = documents[i].Id,
                        DocumentName = documents[i].Name,
                        Document = data,
                        Type = documents[i].Type.Value
                    });
            }
            templates.TrimExcess();
            // Sorting by name gives a stable order for lists and menus; strip sets reorder
            // afterwards by link order.
            templates = templates.OrderBy(x => x.DocumentName).ToList();
            return templates;
        }

        public static IEnumerable<XmlTemplateDocument> BuildTemplatesDictionary(XmlDocument combinedTemplate, string combinedTemplateName , DocumentType type)
        {
            var templates = new List<XmlTemplateDocument>();
            var docsIds = new List<Document>();

            // The combined template itself is always first, followed by its referenced templates
            // sorted by name.
            templates.Add(new XmlTemplateDocument()
            {
                Document = combinedTemplate,
                DocumentName = combinedTemplateName,
                Type = type
            });

            foreach (XmlNode refTemplate in combinedTemplate.GetElementsByTagName(XmlEnums.XmlTag.ReferenceTemplate.ToString()))
            {
                // Referenced templates that cannot be found by name and type are silently left
                // out.
                var doc = ServiceLocator.Manager.Document.GetDocument(refTemplate.InnerText, type);
                if (doc != null)
                {
                    docsIds.Add(doc);
                }
            }

            if (docsIds != null && docsIds.Count > 0)
            {
                templates.AddRange(GetTemplates(docsIds.ToArray()));
                templates.TrimExcess();
            }

            return templates;
        }

        /// <summary>
        /// This method returns LogScale
        /// </summary>
        /// <param name="template"></param>
        /// <param name="potentialScale"></param>
        /// <returns></returns>
        public static LogScaleBase GetCustomScale(ILogTemplate template, string potentialScale, TemplateUnit units)
        {
            LogScaleBase scale = null;
            // Only strings of the form "integer:integer" give a scale; anything else returns null.
            var scaleSegements = potentialScale.Split(':');
            if (scaleSegements != null && scaleSegements.Length == 2)
            {
                var num = 0;
                var den = 0;
                if (Int32.TryParse(scaleSegements[0], out num) && Int32.TryParse(scaleSegements[1], out den))
                    scale = LegacyTemplate.GetLogScale(template, num, den, units);
            }
            return scale;
        }

        public static IEnumerable<XmlTemplateDocument> GetTemplateDocuments(DocumentType type, bool active)
        {
            IEnumerable<XmlTemplateDocument> templates = null;
            // Returns null, not an empty sequence, when no documents exist; callers must check for
            // null.
            var documents = ServiceLocator.Manager.Document.GetDocuments(type, active);
            if (documents != null && documents.Length > 0)
            {
                templates = GetTemplates(documents);
            }
            return templates;
        }

        public static IEnumerable<XmlTemplateDocument> GetXmlTemplateDocuments(bool active)
        {
            IEnumerable<XmlTemplateDocument> templates = null;
            var documents = BoreholeLogManager.GetBoreholeDocuments(active);
            if (documents?.Count > 0)
            {
                templates = GetTemplates(documents.ToArray());
            }
            return templates;
        }

        /// <summary>
        /// Gets the default strips to use for a project based on the raw data type
        /// </summary>
        /// <param name="locationTypePicklistId"></param>
        /// <returns></returns>
        public static IEnumerable<XmlTemplateDocument> GetStripTemplateDocuments(Guid locationTypePicklistId)
        {
            return GetStripTemplateDocuments(ServiceLocator.CPM.MasterTemplate.GetDefaultStripSet(locationTypePicklistId));
        }

        /// <summary>
        /// Gets the strip documents using the specified strip set name
        /// </summary>
        /// <param name="stripSetName"></param>
        /// <returns></returns>
        public static IEnumerable<XmlTemplateDocument> GetStripTemplateDocuments(string stripSetName)
        {
            return GetStripTemplateDocuments(ServiceLocator.CPM.MasterTemplate.GetStripSetByName(stripSetName));
        }

        /// <summary>
        /// Given a strip set, look up all strip documents and return the list of strip documents
        /// </summary>
        /// <param name="stripSet"></param>
        /// <returns></returns>
        public static IEnumerable<XmlTemplateDocument> GetStripTemplateDocuments(MasterTemplateStripSet stripSet)
        {
            IEnumerable<XmlTemplateDocument> xmlTemplates = null;
            // A missing set or a set without strips logs a message and returns null.
            if(stripSet != null && stripSet.Strips?.Count > 0)
            {
                var stripDocuments = ServiceLocator.CPM.MasterTemplate.GetStripsForStripSet(stripSet);

                if(stripDocuments != null)
                {
                    xmlTemplates = GetTemplates(stripDocuments.ToArray());
                    xmlTemplates = GetSortedStripsWithOverrideWidth(xmlTemplates, stripSet.Strips);
                }
            }
            else
                Log.Information( $"Strip set '{stripSet?.Name}' could not be found or has no strips associated with it" );

            return xmlTemplates;
        }

        /// <summary>
        /// Sort the collection of XmlTemplateDocument by the strip link order.
        /// Also add override width from the strip link to the strip template document (if a strip widget override has been defined in HUB)
        /// </summary>
        /// <param name="xmlTemplates"></param>
        /// <param name="strips"></param>
        /// <returns></returns>
        static IEnumerable<XmlTemplateDocument> GetSortedStripsWithOverrideWidth(IEnumerable<XmlTemplateDocument> xmlTemplates, List<MasterTemplateStripSetStripLink> strips)
        {
            // Templates whose id is not linked in the strip set are dropped, and links without a
            // loaded document are skipped; output follows link Order, not name.
            var sortedXmlDocuments = new List<XmlTemplateDocument>(xmlTemplates.Count());
            foreach(var stripLink in strips.OrderBy(x => x.Order))
            {
                var stripDocument = xmlTemplates.FirstOrDefault(document => document.DocumentId == stripLink.uui_Strip);
                if(stripDocument != null)
                {
                    // A width of zero or less means no override, so the template keeps its own
                    // width.
                    if (stripLink.Width > 0)
                        stripDocument.OverrideWidth = Convert.ToDouble(stripLink.Width);

                    sortedXmlDocuments.Add(stripDocument);
                }
            }
            return sortedXmlDocuments;
        }

        /// <summary>
        /// From the passed in XmlTemplateDocument create a valid structured template and check its validity.
        /// Assign out errors string to report issues.
        /// Return null if there is an issue with the template
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="allTemplates"></param>
        /// <param name="logSetup"></param>
        /// <param name="templateErrors"></param>
        /// <returns></returns>
        public static ILogTemplate GetLogTemplate(XmlTemplateDocument xmlDocument, IEnumerable<XmlTemplateDocument> allTemplates, Func<LogMeasurableArea> logSetup, out string templateErrors)
        {
            ILogTemplate template = null;
            var type = TemplateReader.GetTemplateType(xmlDocument.Document);

            if (type == XmlEnums.LogTemplateType.CombinedTemplate)
            {
                // Combined templates resolve their sub-templates from allTemplates, so that
                // collection must hold every referenced template.
                template = TemplateReader.GetCombinedTemplate(xmlDocument, logSetup, allTemplates);
                (template as CombinedTemplate).LogSetup = logSetup;
            }
            else if (type == XmlEnums.LogTemplateType.StandardCombinedTemplate)
            {
                template = TemplateReader.GetStandardCombinedTemplate(xmlDocument, logSetup, allTemplates);
                (template as StandardCombinedTemplate).LogSetup = logSetup;
                // Standard combined templates also need their condition strip sets loaded before
                // validation.
                SetStripsForCombinedLog(template as StandardCombinedTemplate);
            }
            else
            {
                var reader = new TemplateReader();
                template = reader.GetTemplate(xmlDocument.Document, xmlDocument.DocumentName, logSetup);
            }

            // Invalid templates return null, with the reasons in templateErrors.
            if (!template.Valid(out templateErrors))
                template = null; //just assigning null to log manager so the log manager can handle other issues elegantly.

            return template;
        }

        /// <summary>
        /// Fetch the strip documents for the combined/standard log with dynamic area,
        /// Fetch and update the strip documents for the conditions.
        /// </summary>
        /// <param name="combinedTemplate"></param>
        public static void SetStripsForCombinedLog(StandardCombinedTemplate combinedTemplate)
        {
            //Get strip documents for each condition of a combined log with dynamic area that names a strip set.
            if (combinedTemplate.HasDynamicArea())
            {
                // Conditions without a strip set name keep their existing strip documents.
                foreach (var condition in combinedTemplate.ConditionsToXmlTemplates)
                {
                    if(!string.IsNullOrEmpty(condition.Value.StripSetName))
                        condition.Value.StripDocuments = BoreholeLogSettingsManager.GetStripTemplateDocuments(condition.Value.StripSetName);
                }
            }
        }

        /// <summary>
        /// Returns the borehole log settings for the specified template and report template
        /// </summary>
        /// <param name="logTemplate"></param>
        /// <param name="reportTemplateSettings"></param>
        /// <param name="paperSizes"></param>
        /// <param name="scales"></param>
        /// <returns></returns>
        public static BoreholeLogSettings GetBoreholeLogSettings(ILogTemplate logTemplate, LogReportTemplate reportTemplateSettings, IList<PaperSize> paperSizes, IList<Scale> scales)
        {
            var options = new HoleBASESI.Web.Model.Reporting.LogOptions()
            {
                UnitsPerPage = reportTemplateSettings.UnitsPerPage
            };

            return GetBoreholeLogSettings(logTemplate, reportTemplateSettings, paperSizes, scales, ref options);
        }

        /// <summary>
        /// Returns the borehole log settings for the specified template, report template (and overridden log options, if supplied)
        /// </summary>
        /// <param name="logTemplate"></param>
        /// <param name="reportTemplateSettings"></param>
        /// <param name="paperSizes"></param>
        /// <param name="scales"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        /// <exception cref="HBBaseException"></exception>
        public static BoreholeLogSettings GetBoreholeLogSettings(ILogTemplate logTemplate, LogReportTemplate reportTemplateSettings, IList<PaperSize> paperSizes, IList<Scale> scales, ref HoleBASESI.Web.Model.Reporting.LogOptions options)
        {
            if (options == null)
                throw new HBBaseException("LogOptions cannot be null");

            PaperSize paperSize = null;

            Guid? paperSizeId = options.PaperSize;
            if (paperSizeId != null)
            {
                // Uses First, so an override id absent from paperSizes throws instead of falling
                // back; an empty list also throws in the fallback chain below.
                paperSize = paperSizes.First(x =>  x.Id == paperSizeId.Value);
            }
            else
            {
                paperSize = paperSizes.FirstOrDefault(x => x.Id == reportTemplateSettings.uui_PaperSize);
                if (paperSize == null)
                {
                    paperSize = paperSizes.FirstOrDefault(x => x.Name.Equals(logTemplate.DefaultTemplateSettings.PaperSize));
                    if (paperSize == null)
                    {
                        paperSize = paperSizes.FirstOrDefault(x => x.Name == "A4");
                        if (paperSize == null)
                            paperSize = paperSizes.First();
                    }
                }
                // Only the fallback path writes the chosen paper back, so callers see which size
                // was picked; an override id is left as passed in.
                options.PaperSize = paperSize.Id;
            }
            
            HoleBASESI.Web.Model.Reporting.PageOrientation? orientation;
            if (options.Orientation != null)
            {
                orientation = options.Orientation;
            }
            else
            {
                // Converts between the two orientation enums by member name, so both enums must
                // keep matching names or Enum.Parse throws.
                orientation = (HoleBASESI.Web.Model.Reporting.PageOrientation)Enum.Parse(typeof(HoleBASESI.Web.Model.Reporting.PageOrientation), reportTemplateSettings.Orientation.ToString());
            }

            options.Orientation = orientation;

            HolebaseSI.Model.ConfigurationPack.PaperSettings.PageOrientation settingsOrientation = (HolebaseSI.Model.ConfigurationPack.PaperSettings.PageOrientation)Enum.Parse(typeof(HolebaseSI.Model.ConfigurationPack.PaperSettings.PageOrientation), orientation.ToString());

            var paperSetup = new PageSetup(paperSize.Name, logTemplate.PageMargins, settingsOrientation, LegacyTemplate.IsLegacyPaperSize(logTemplate));

            // DataHeight is a percentage of the printable height; e.g. a height of 270 with
            // DataHeight 80 gives a vertical area of 216.
            var verticalArea = paperSetup.LogPrintingArea.Height * (logTemplate.Content.DataHeight / 100);

            LogScaleBase calculatedLogScale = null;   // Initialize scale - override all 3 ways to get scale

            var templateUnits = logTemplate.DefaultTemplateSettings == null
                ? TemplateUnit.Metres
                : logTemplate.DefaultTemplateSettings.Unit;

            // Override precedence is: explicit scale, then units per page, then report profile
            // scale, then template default. A missing numerator is treated as 1.
            if (options.Scale != null)
            {
                // We've been fully passed over an override scale - will use that as is
                calculatedLogScale = LegacyTemplate.GetLogScale(logTemplate, options.Scale.A ?? 1, options.Scale.B, templateUnits);
            }
            else if (options.UnitsPerPage != null && options.UnitsPerPage > 0)
            {
                // Since no override scale, see if we been override given a Y measurement of the portion of report required on page but is it greater than 0
                var logScale = new LogScale(Convert.ToDouble(options.UnitsPerPage.Value), verticalArea, templateUnits, false);
                // The units-per-page value is turned into a denominator that fits that many units
                // into the vertical area, then rebuilt with the legacy-aware numerator of 1.
                calculatedLogScale = LegacyTemplate.GetLogScale(logTemplate, 1, logScale.Denominator, templateUnits);
            }
            else
            {
                var selectedScale = scales.FirstOrDefault(x => x.Id == reportTemplateSettings.uui_Scale);
                
                if (selectedScale == null)
                {
                    selectedScale = scales.FirstOrDefault(x => x.ToString().Equals(logTemplate.DefaultTemplateSettings.Scale));
                    if (selectedScale == null)
                    {
                        // When neither the report profile scale nor a listed scale matches the
                        // template default, the default string is parsed as "num:den", falling
                        // back to "1:50" when it is null or unparsable.
                        calculatedLogScale = GetCustomScale(logTemplate, logTemplate.DefaultTemplateSettings.Scale ?? "1:50", templateUnits)
                            ?? GetCustomScale(logTemplate, "1:50", templateUnits);
                    }
                }

                if (calculatedLogScale == null)
                {
                    // Reached only when a listed scale was found, either from the report profile
                    // or by matching the template default, so selectedScale is not null here.
                    calculatedLogScale = LegacyTemplate.GetLogScale(logTemplate, selectedScale.Numerator, selectedScale.Denominator, templateUnits);
                }
            }

            // The resolved scale is written back into the ref options so later calls reproduce the
            // same layout.
            options.Scale = new HoleBASESI.Web.Model.Reporting.LogScale() { A = calculatedLogScale.Numerator, B = calculatedLogScale.Denominator };

            var logSetup = new LogMeasurableArea(calculatedLogScale, verticalArea);

            // Only fills units per page when none was supplied; a supplied zero or negative value
            // is kept as is even though it did not drive the scale.
            if (!options.UnitsPerPage.HasValue)
            {
                options.UnitsPerPage = Convert.ToInt32(logSetup.VerticalMeasureAreaInClientUnits);
            }

            var settings = new BoreholeLogSettings()
            {
                PageSetup = paperSetup,
                LogSetup = logSetup,
                Template = logTemplate,
                OverrideTotalPagesCount = null
            };

            return settings;
        }
        /// <summary>
        /// Gets all of the strip sets along with an empty strip set as a dictionary, and maps it to the master document
        /// </summary>
        /// <param name="masterDocuments"></param>
        /// <param name="emptyStripSet"></param>
        /// <returns></returns>
        public static Dictionary<Guid,IEnumerable<MasterTemplateStripSet>> GetStripSetsMap(List<Document> masterDocuments, MasterTemplateStripSet emptyStripSet)
        {
            var stripSetsMap = new Dictionary<Guid, IEnumerable<MasterTemplateStripSet>>();

            // If we have master documents we should get the strip sets.
            if (masterDocuments?.Count > 0)
            {
                // If we have an empty strip set Guid then that should be the first thing other than no master used.
                if (emptyStripSet != null)
                {
                    // Guid.Empty keys the empty strip set for the "no master" choice, so no master
                    // document may have an empty id or Add throws.
                    stripSetsMap.Add(Guid.Empty, new List<MasterTemplateStripSet>() { emptyStripSet });
                }

                // Then Add each Strip set to the Dictionary combining lists if there are stripsets under a master doc
                foreach (var masterDoc in masterDocuments)
                {
                    var masterStripSets = new List<MasterTemplateStripSet>();

                    // Add empty if there was one
                    if (emptyStripSet != null)
                        masterStripSets.Add(emptyStripSet);

                    // Add all others
                    masterStripSets.AddRange(ServiceLocator.CPM.MasterTemplate.GetStripSetsForMasterTemplate(masterDoc.Id));

                    // Duplicate master document ids would make Add throw.
                    stripSetsMap.Add(masterDoc.Id, masterStripSets);
                }
            }

            return stripSetsMap;
        }
    }
}
