/*
 * Builds a borehole-log template object from XML, read either from a file on disk or from an
 * XmlDocument. Each public entry point first calls ClearValues to make fresh lookup dictionaries.
 * ReadTemplate then checks the root element's name and calls a reader for that template type. That
 * reader stores the new template in _template and reads the child elements in a fixed order:
 * units, borders, collections, header, content, footer. Named filtered collections from the
 * Collections element are added to _distinctReferences, the dictionary passed to the template's
 * constructor. Any exception raised while reading is rethrown as a BoreholeLogException of type
 * InvalidXMLTemplate.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.Common.Searching;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class TemplateReader
    {
        /// <summary>
        /// Template built by the current read. The type-specific reader sets it, and the public Get
        /// methods return it; ClearValues and Clear reset it to null.
        /// </summary>
        private Templates.BaseTemplate _template;
        /// <summary>
        /// Disposed and set to null by Clear.
        /// </summary>
        private DynamicSection _content;
        /// <summary>
        /// Factory for the log's measurable area, held for one read. ClearValues sets it to null,
        /// so callers must assign it after ClearValues, not before.
        /// </summary>
        private Func<LogMeasurableArea> _logSetup;

        /// <summary>
        /// Set to zero at the start of every read by ReadTemplate and GetStripTemplate, because
        /// ClearValues does not reset it.
        /// </summary>
        private int _tableIndex;
        private int _shiftTableIndex;


        /// <summary>
        /// Reads a template from a file path. ReadTemplate closes the XmlReader whether it succeeds
        /// or fails, and the using block disposes the StreamReader.
        /// </summary>
        public Templates.BaseTemplate GetTemplate(string fileName, Func<LogMeasurableArea> logSetup)
        {
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug("[Borehole Logs, Template Reader] Reading borehole xml template file: {0}", fileName);
            ClearValues();
            // This must come after ClearValues, which sets _logSetup to null.
            _logSetup = logSetup;
            using (StreamReader reader = new StreamReader(fileName))
            {
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                // Whitespace-only text nodes are dropped, so the reader moves straight from one
                // element to the next.
                xmlSettings.IgnoreWhitespace = true;
                XmlReader xmlReader = XmlReader.Create(reader, xmlSettings);

                // If the root element is not one of the recognised template tags, _template stays
                // null, and this method returns null without throwing.
                ReadTemplate(xmlReader);
            }
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug($"[Borehole Logs, Template Reader] Template object generated");
            return _template;
        }

        /// <summary>
        /// Returns the strip template read from the strip template xml document
        /// </summary>
        /// <param name="xmlDocument">Strip template contained within XMLDocument</param>
        /// <param name="templateName">Name of the strip template file/stored file</param>
        /// <returns>The strip template</returns>
        public Templates.StripTemplate GetStripTemplate(XmlDocument xmlDocument, string templateName)
        {
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug("[Borehole Logs, Template Reader] Reading strip xml template from database named as '{0}'", templateName);
            ClearValues();

            Templates.StripTemplate strip = null;

            // After the first Read, IsStartElement calls MoveToContent, so an XML declaration or
            // comment before the root element is skipped.
            var xmlReader = new XmlNodeReader(xmlDocument);
            try
            {
                // ClearValues does not reset the table counter, so it is reset here.
                _tableIndex = 0;
                xmlReader.Read();

                // If the root element is not StripTemplate, no template is built and null is
                // returned.
                if (xmlReader.IsStartElement(XmlEnums.XmlTag.StripTemplate.ToString()))
                {
                    strip = ReadStripTemplate(xmlReader);
                }
                xmlReader.Close();

            }
            catch (Exception ex)
            {
                xmlReader.Close();
                // The original exception, including its stack trace, is formatted into the message
                // of the new exception.
                throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidXMLTemplate, string.Format("Failed to read strip xml template: {0}", ex));
            }

            Log.Debug($"[Borehole Logs, Template Reader] Template object generated");

            return strip;
        }

        /// <summary>
        /// Loads  the borehole log from the xmldocument
        /// </summary>
        /// <param name="xmlDocument">Log data contained within XMLDocument</param>
        /// <param name="templateName">Name of the template file/stored file</param>
        /// <returns></returns>
        public Templates.BaseTemplate GetTemplate(XmlDocument xmlDocument, string templateName, Func<LogMeasurableArea> logSetup = null)
        {
            // Same flow as the file-based overload, but reads from an XmlDocument. logSetup may be
            // null.
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug("[Borehole Logs, Template Reader] Reading borehole xml template from database named as '{0}'", templateName);

            ClearValues();
            // This assignment must follow ClearValues, which sets _logSetup to null.
            _logSetup = logSetup;
            XmlReader xmlReader = new XmlNodeReader(xmlDocument);

            ReadTemplate(xmlReader);

            Log.Debug($"[Borehole Logs, Template Reader] Template object generated");

            return _template;
        }

        /// <summary>
        /// Reads the same way as GetTemplate(XmlDocument), but never assigns _logSetup, so it stays
        /// null as ClearValues left it.
        /// </summary>
        public Templates.BaseTemplate GetHeaderTemplate(System.Xml.XmlDocument xmlDocument, string templateName)
        {
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug("[Borehole Logs, Template Reader] Reading header xml template from database named as '{0}'", templateName);
            ClearValues();
            System.Xml.XmlReader xmlReader = new System.Xml.XmlNodeReader(xmlDocument);
            ReadTemplate(xmlReader);
            Cydaria.HolebaseSI.Manager.Common.Logging.Log.Debug($"[Borehole Logs, Template Reader] Template object generated");
            return _template;
        }

        /// <summary>
        /// Releases the reader's state between uses. Afterwards the lookup dictionaries are null
        /// until a public Get method calls ClearValues again.
        /// </summary>
        public void Clear()
        {
            _logSetup = null;

            if (_logSetupItems != null && _logSetupItems.Count > 0)
            {
                // Each item's LogSetup reference is set to null before the item itself is removed,
                // so no item keeps the factory alive.
                for (int index = 0; index < _logSetupItems.Count; index++)
                {
                    _logSetupItems[index].LogSetup = null;
                    _logSetupItems[index] = null;
                }
                _logSetupItems.Clear();
            }
            if (_content != null)
            {
                _content.Dispose();
                _content = null;
            }

            _template = null;
            _distinctReferences = null;
            _shiftDistinctReferences = null;
            _tableReferences = null;
        }

        #region Private


        /// <summary>
        /// Gives each read new, empty lookup dictionaries, so references from an earlier template
        /// cannot appear in the next one. _tableIndex and _logSetupItems are left unchanged.
        /// </summary>
        private void ClearValues()
        {
            _template = null;
            _distinctReferences = new Dictionary<String, EntityLookup>();
            _shiftDistinctReferences = new Dictionary<String, EntityLookup>();
            _tableReferences = new Dictionary<int, TableLookup>();
            _logSetup = null;
        }

        /// <summary>
        /// Reads the root element and picks a reader by its tag. Every exception is wrapped, and
        /// the reader is closed on both the success and failure paths.
        /// </summary>
        private void ReadTemplate(XmlReader xmlReader)
        {
            try
            {
                _tableIndex = 0;
                xmlReader.Read();

                // Only the first matching tag is handled. An unrecognised root element leaves
                // _template null and does not raise an error.
                if (xmlReader.IsStartElement(XmlEnums.XmlTag.StandardTemplate.ToString()))
                {
                    ReadStandardTemplate(xmlReader);
                }
                else if (xmlReader.IsStartElement(XmlEnums.XmlTag.BoreholeTemplate.ToString()))
                {
                    ReadBoreholeTemplate(xmlReader);
                }
                else if (xmlReader.IsStartElement(XmlEnums.XmlTag.SectionTemplate.ToString()))
                {
                    ReadSectionTemplate(xmlReader);
                }
                else if (xmlReader.IsStartElement(XmlEnums.XmlTag.SitePlanTemplate.ToString()))
                {
                    ReadSitePlanTemplate(xmlReader);
                }
                else if (xmlReader.IsStartElement(XmlEnums.XmlTag.SimpleShiftTemplate.ToString()))
                {
                    ReadShiftTemplate(xmlReader);
                }
                else if (xmlReader.IsStartElement(XmlEnums.XmlTag.DataTemplate.ToString()))
                {
                    // DataTemplate is read here rather than in a helper method. It builds a
                    // MultiContentTemplate with a header, a list of content rows and a footer.
                    MultiContentTemplate template = new MultiContentTemplate(_distinctReferences, _tableReferences);
                    _template = template;
                    // Attributes are read while the reader is on the start tag. ReadStartElement
                    // moves to the first child, after which the root's attributes can no longer be
                    // read.
                    template.Version = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Version, 0);
                    template.DefaultTemplateSettings = GetDefaultTemplateSettings(xmlReader);
                    // PageMargin receives the raw attribute strings; GetAttribute returns null for
                    // an attribute that is absent.
                    template.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));
                    xmlReader.ReadStartElement(XmlEnums.XmlTag.DataTemplate.ToString());
                    // Borders, Collections and Header must appear in this order in the XML.
                    // GetSectionFrame and BuildFilteredCollections act only on the element the
                    // reader is currently on.
                    _template.Borders = GetSectionFrame(xmlReader);
                    BuildFilteredCollections(xmlReader);
                    template.Header = ReadHeader(xmlReader);

                    // The Content element is optional. Its Height attribute, defaulting to 0, sets
                    // the template height, the section height and the section's DataHeight.
                    if (xmlReader.IsStartElement(XmlEnums.XmlTag.Content.ToString()))
                    {
                        template.Height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height, 0);
                        template.Content = new DynamicSection();
                        template.Content.DataHeight = template.Height;
                        template.Content.Height = template.Height;
                        xmlReader.ReadStartElement(XmlEnums.XmlTag.Content.ToString());
                        template.Content.Borders = GetSectionFrame(xmlReader);

                        // Each consecutive Row element becomes one content row. The loop stops at
                        // the first sibling that is not a Row.
                        while (xmlReader.IsStartElement(XmlEnums.XmlTag.Row.ToString()))
                        {
                            template.ContentRows.Add(ReadContext(xmlReader));
                        }

                        // Consumes the closing Content tag.
                        xmlReader.ReadEndElement();
                    }

                    template.Footer = ReadFooter(xmlReader);
                }
                else if (xmlReader.IsStartElement(XmlEnums.XmlTag.CivilProfileTemplate.ToString()))
                {
                    ReadCivilProfileTemplate(xmlReader);
                }
                // Closing happens inside the try block, so a failure skips this line and the catch
                // block closes the reader instead.
                xmlReader.Close();
            }
            catch (Exception ex)
            {
                xmlReader.Close();
                throw new BoreholeLogException(BoreholeLogException.ErrorType.InvalidXMLTemplate, string.Format("Failed to read xml template: {0}", ex));
            }
        }
        /// <summary>
        /// Builds a SimpleShiftTemplate, which receives both the entity and the table lookup
        /// dictionaries, then reads the standard sequence of sections.
        /// </summary>
        private void ReadShiftTemplate(XmlReader xmlReader)
        {
            _template = new Templates.SimpleShiftTemplate(_distinctReferences, _tableReferences);
            _template.Version = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Version, 0);
            _template.DefaultTemplateSettings = GetDefaultTemplateSettings(xmlReader);
            _template.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));
            xmlReader.ReadStartElement(XmlEnums.XmlTag.SimpleShiftTemplate.ToString());

            ReadAllSections(xmlReader);
        }

        /// <summary>
        /// Reads a strip template, which holds only a name and its content rather than a whole borehole log template.
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        /// <returns>Filled strip template</returns>
        private StripTemplate ReadStripTemplate(XmlReader xmlReader)
        {
            // A strip template receives only the entity lookup dictionary. It reads
            // StripTemplateSettings in place of page margins and default settings.
            StripTemplate template = new StripTemplate(_distinctReferences);
            _template = template;
            template.Version = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Version, 0);
            template.StripTemplateSettings = GetStripTemplateSettings(xmlReader);
            xmlReader.ReadStartElement(XmlEnums.XmlTag.StripTemplate.ToString());

            // Order for a strip template: optional units, optional collections, a required Name
            // element, then content.
            ReadTemplateUnits(xmlReader);
            BuildFilteredCollections(xmlReader);

            // ReadStartElement throws if the next element is not Name. GetStripTemplate turns that
            // into an InvalidXMLTemplate error.
            xmlReader.ReadStartElement(XmlEnums.XmlTag.Name.ToString());
            template.Name = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            template.Content = ReadContent(xmlReader);
            return template;
        }


        /// <summary>
        /// Differs from ReadBoreholeTemplate only in its template type and in also passing the
        /// table lookup dictionary.
        /// </summary>
        private void ReadStandardTemplate(XmlReader xmlReader)
        {
            _template = new Templates.StandardTemplate(_distinctReferences, _tableReferences);
            _template.Version = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Version, 0);
            _template.DefaultTemplateSettings = GetDefaultTemplateSettings(xmlReader);
            _template.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));
            xmlReader.ReadStartElement(XmlEnums.XmlTag.StandardTemplate.ToString());
            ReadAllSections(xmlReader);
        }

        /// <summary>
        /// Builds a Template with only the entity lookup dictionary, then reads the standard
        /// sequence of sections.
        /// </summary>
        private void ReadBoreholeTemplate(XmlReader xmlReader)
        {
            _template = new Templates.Template(_distinctReferences);
            _template.Version = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Version, 0);
            _template.DefaultTemplateSettings = GetDefaultTemplateSettings(xmlReader);
            _template.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));
            xmlReader.ReadStartElement(XmlEnums.XmlTag.BoreholeTemplate.ToString());
            ReadAllSections(xmlReader);
        }

        /// <summary>
        /// Builds a RepetativeTemplate sized by HeightRatio and WidthRatio instead of default
        /// template settings.
        /// </summary>
        private void ReadSectionTemplate(XmlReader xmlReader)
        {
            _template = new RepetativeTemplate(_distinctReferences);
            _template.Version = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Version, 0);
            _template.HeightRatio = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HeightRatio, 0);
            _template.WidthRatio = GetNumericAttribute(xmlReader, XmlTemplateAttribute.WidthRatio, 0);
            _template.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));
            xmlReader.ReadStartElement(XmlEnums.XmlTag.SectionTemplate.ToString());
            ReadAllSections(xmlReader);
        }
        /// <summary>
        /// Builds the same kind of template as ReadSectionTemplate. Version is read last, which
        /// makes no difference because every attribute is read while the reader is still on the
        /// start tag.
        /// </summary>
        private void ReadCivilProfileTemplate(XmlReader xmlReader)
        {
            _template = new RepetativeTemplate(_distinctReferences);
            _template.HeightRatio = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HeightRatio, 0);
            _template.WidthRatio = GetNumericAttribute(xmlReader, XmlTemplateAttribute.WidthRatio, 0);
            _template.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));
            _template.Version = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Version, 0);
            xmlReader.ReadStartElement(XmlEnums.XmlTag.CivilProfileTemplate.ToString());
            ReadAllSections(xmlReader);
        }


        /// <summary>
        /// Reads no Version, content or footer. Anything after the header is left unread when
        /// ReadTemplate closes the reader.
        /// </summary>
        private void ReadSitePlanTemplate(XmlReader xmlReader)
        {
            _template = new SitePlanTemplate(_distinctReferences);
            _template.HeightRatio = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HeightRatio, 0);
            _template.WidthRatio = GetNumericAttribute(xmlReader, XmlTemplateAttribute.WidthRatio, 0);
            _template.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));
            xmlReader.ReadStartElement(XmlEnums.XmlTag.SitePlanTemplate.ToString());
            ReadTemplateUnits(xmlReader);
            _template.Borders = GetSectionFrame(xmlReader);
            BuildFilteredCollections(xmlReader);
            _template.Header = ReadHeader(xmlReader);
        }

        /// <summary>
        /// Shared sequence for full templates. ReadTemplateUnits, GetSectionFrame and
        /// BuildFilteredCollections each do nothing unless the reader is on their element, so an
        /// element placed out of this order is not picked up by them.
        /// </summary>
        private void ReadAllSections(XmlReader xmlReader)
        {
            ReadTemplateUnits(xmlReader);
            _template.Borders = GetSectionFrame(xmlReader);
            BuildFilteredCollections(xmlReader);
            _template.Header = ReadHeader(xmlReader);
            _template.Content = ReadContent(xmlReader);
            _template.Footer = ReadFooter(xmlReader);
        }

        /// <summary>
        /// The TemplateUnits element is optional. If its FontUnit attribute is missing or does not
        /// name a FontUnitsConversion value, the template's FontUnits is left unchanged.
        /// </summary>
        private void ReadTemplateUnits(XmlReader xmlReader)
        {
            if (xmlReader.IsStartElement(XmlTag.TemplateUnits.ToString()))
            {
                FontUnitsConversion fontUnit = FontUnitsConversion.Legacy;
                if (Enum.TryParse(xmlReader.GetAttribute(XmlTemplateAttribute.FontUnit.ToString()), out fontUnit))
                {
                    _template.FontUnits = fontUnit;
                }

                // Consumes the element's start tag and then its end tag.
                xmlReader.ReadStartElement(XmlEnums.XmlTag.TemplateUnits.ToString());
                xmlReader.ReadEndElement();
            }
        }

        /// <summary>
        /// The text presentation is taken from the Watermark start tag's attributes before entering
        /// it. The single inner item is read with the header item reader, and its isLogSetup flag
        /// is discarded.
        /// </summary>
        private WatermarkCell GetWatermark(XmlReader xmlReader)
        {
            WatermarkCell watermark = new WatermarkCell();
            watermark.TextPresentation = GetTextPresentation(xmlReader);
            bool isLogSetup;
            xmlReader.ReadStartElement(XmlTag.Watermark.ToString());
            watermark.Item = GetTemplateItemForHeaders(xmlReader, out isLogSetup);
            xmlReader.ReadEndElement();
            return watermark;
        }

        /// <summary>
        /// Adds each parsed collection to _distinctReferences under its name. A name that already
        /// exists there is logged and skipped. For example, a collection on entity X grouped by A
        /// and B becomes a lookup with properties (X, A) and (X, B), with the collection attached.
        /// </summary>
        private void AddFilteredCollections(Dictionary<string, FilteredCollection> filteredCollections)
        {
            foreach (var item in filteredCollections)
            {
                if (_distinctReferences.ContainsKey(item.Key))
                {
                    Log.Error("[Template Reader] Filtered collection cannot be added. Filtered collection is called same name as existing entity '{0}'", item.Key);
                    continue;
                }

                EntityLookup lookupItem = new EntityLookup();

                if (item.Value.GroupedBy != null)
                {
                    foreach (var group in item.Value.GroupedBy)
                    {
                        lookupItem.AddProperty(new LogProperty(item.Value.Entity, group, null));
                    }
                }

                lookupItem.FilteredCollection = item.Value;

                _distinctReferences.Add(item.Key, lookupItem);
            }
        }

        /// <summary>
        /// Returns null when the reader is not on a BordersStyle element. Otherwise the style is
        /// read from the start tag's attributes, and then the element is consumed.
        /// </summary>
        private CellBorders GetSectionFrame(XmlReader xmlReader)
        {
            CellBorders bordersPresentation = null;
            if (xmlReader.IsStartElement(XmlTag.BordersStyle.ToString()))
            {
                bordersPresentation = GetBordersPresentation(xmlReader);
                xmlReader.ReadStartElement(XmlTag.BordersStyle.ToString());
                xmlReader.ReadEndElement();
            }
            return bordersPresentation;
        }

        /// <summary>
        /// Reads the optional Collections element into FilteredCollection objects keyed by name,
        /// and then adds them to _distinctReferences.
        /// </summary>
        private Dictionary<string, FilteredCollection> BuildFilteredCollections(XmlReader xmlReader)
        {
            Dictionary<string, FilteredCollection> collections = new Dictionary<string, FilteredCollection>();

            if (xmlReader.IsStartElement(XmlTag.Collections.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Collections.ToString());

                while (xmlReader.IsStartElement(XmlTag.Collection.ToString()))
                {
                    // These attributes are captured before ReadStartElement moves past the
                    // Collection tag.
                    string name = xmlReader.GetAttribute(XmlTemplateAttribute.Name.ToString());
                    string refObject = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());
                    string InnerCollectionName = xmlReader.GetAttribute(XmlTemplateAttribute.InnerCollectionName.ToString());
                    xmlReader.ReadStartElement(XmlTag.Collection.ToString());

                    List<string> groupings = null;
                    List<CollectionOrder> orders = null;

                    // GroupByFields is optional. Each GroupBy element's text is one field name,
                    // and groupings stays null when there are none.
                    if (xmlReader.IsStartElement(XmlTag.GroupByFields.ToString()))
                    {
                        xmlReader.ReadStartElement(XmlTag.GroupByFields.ToString());

                        while (xmlReader.IsStartElement(XmlTag.GroupBy.ToString()))
                        {
                            if (groupings == null)
                            {
                                groupings = new List<string>();
                            }

                            xmlReader.ReadStartElement(XmlTag.GroupBy.ToString());
                            string field = xmlReader.ReadString();

                            groupings.Add(field);

                            xmlReader.ReadEndElement();
                        }
                        xmlReader.ReadEndElement();

                        // Every grouping field becomes an ascending order on the collection's
                        // entity, placed ahead of any explicit Orderings. For example, GroupBy A,
                        // B followed by an Orderings entry C descending gives the order A
                        // ascending, B ascending, C descending.
                        if (groupings?.Count > 0)
                        {
                            orders = new List<CollectionOrder>();

                            foreach (var field in groupings)
                            {
                                orders.Add(new CollectionOrder() { Entity = refObject, Property = field, Ascending = true });
                            }
                        }
                    }

                    // Unlike groupings and orders, filters is always a list; it is empty when
                    // there is no Filters element.
                    List<CollectionFilter> filters = new List<CollectionFilter>();

                    if (xmlReader.IsStartElement(XmlTag.Filters.ToString()))
                    {
                        xmlReader.ReadStartElement(XmlTag.Filters.ToString());

                        while (xmlReader.IsStartElement(XmlTag.Filter.ToString()))
                        {
                            // The filter's attributes are read from its start tag. Condition must
                            // parse as an Operator value.
                            string refObj = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());
                            string field = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceField.ToString());
                            string condition = xmlReader.GetAttribute(XmlTemplateAttribute.Condition.ToString());

                            string filterValue = xmlReader.GetAttribute(XmlTemplateAttribute.Value.ToString());

                            Operator condOperator;

                            // A condition that cannot be parsed drops only this filter and logs an
                            // error. The element is still consumed below, so reading continues.
                            if (Enum.TryParse(condition, out condOperator) == true)
                            {
                                filters.Add(new CollectionFilter() { Entity = refObj, Property = field, Operator = condOperator, Value = filterValue });
                            }
                            else
                            {
                                Log.Error("[Template Reader] Could not parse filtered collection's condition. Collection {0}, condition {1}", name, condition);
                            }

                            xmlReader.ReadStartElement(XmlTag.Filter.ToString());
                            xmlReader.ReadEndElement();
                        }
                        xmlReader.ReadEndElement();
                    }

                    if (xmlReader.IsStartElement(XmlTag.Orderings.ToString()))
                    {
                        // Explicit orderings are appended after the grouping orders, or used on
                        // their own when there are no grouping fields.
                        var xmlOrderings = GetOrderings(xmlReader);

                        if (xmlOrderings?.Count > 0)
                        {
                            if (orders != null)
                            {
                                orders.AddRange(xmlOrderings);
                            }
                            else
                            {
                                orders = xmlOrderings;
                            }
                        }
                    }


                    // Within one template the first collection with a given name wins. Later ones
                    // are logged and ignored, though their XML is still consumed below.
                    if (collections.ContainsKey(name))
                    {
                        Log.Error("[Template Reader] Filtered collection with the same name '{0}' already exist. Filtered collection is ignored", name);
                    }
                    else
                    {
                        collections.Add(name, new FilteredCollection() { Name = name, Entity = refObject, GroupedBy = groupings, InnerCollectionName = InnerCollectionName, Filters = filters, Orders = orders });
                    }

                    // Closes the current Collection element, so the loop can check the next
                    // sibling.
                    xmlReader.ReadEndElement();
                }

                xmlReader.ReadEndElement();
            }

            // Collections are added to _distinctReferences only when at least one was parsed.
            if (collections.Count > 0)
            {
                AddFilteredCollections(collections);
            }

            return collections;
        }
        #endregion
    }
}
