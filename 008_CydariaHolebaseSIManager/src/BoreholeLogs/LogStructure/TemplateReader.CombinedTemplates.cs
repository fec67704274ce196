/*
 * Reads combined and standard combined log templates from XML into template objects, and tells
 * which kind of template a document holds from its root element. Both readers walk the document in
 * a fixed order: root attributes, a Name element, any number of Condition elements, then an
 * optional SwitchItem. Each Condition maps a condition value to a sub-template, found by
 * DocumentName in allTemplates and parsed by a fresh TemplateReader, and the pairs go into two
 * parallel lists. The dictionary passed to the template's constructor is the one
 * GetSwitchTemplateItem fills with the depth and reference properties it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    /// <summary>
    /// This is the class that reads an xml template file and sets the appropriate corresponding classes.
    /// </summary>
    public partial class TemplateReader
    {
        #region Combined logs template (Used for both Combined and Standard Combined Logs)

        /// <summary>
        /// The master method that will read in the template items.
        /// This does not read the <see cref="WidthSplitItem"/> or <see cref="WidthGap"/> Item.
        /// </summary>
        /// <returns></returns>
        public static CombinedTemplate GetCombinedTemplate(XmlTemplateDocument xmlDocument, Func<LogMeasurableArea> logSetup, IEnumerable<XmlTemplateDocument> allTemplates)
        {
            // Created before the template so the same dictionary can go to the constructor and,
            // later, to GetSwitchTemplateItem, which adds one EntityLookup per ReferenceObject
            // key.
            var distinctReferences = new Dictionary<string, EntityLookup>();
            var combinedTemplate = new CombinedTemplate(distinctReferences);

            Log.Debug("[Combined Logs, Template Reader] Reading combined log xml template named as '{0}'", xmlDocument.DocumentName);

            XmlReader xmlReader = new XmlNodeReader(xmlDocument.Document);
            // Read moves onto the first node so IsStartElement can test the root; if the root is
            // not CombinedTemplate, the template is returned with no name, conditions or switch
            // item read.
            xmlReader.Read();
            if (xmlReader.IsStartElement(XmlTag.CombinedTemplate.ToString()))
            {
                // Root attributes are read here because ReadStartElement below moves the reader
                // past the root element and its attributes.
                combinedTemplate.Version = GetTemplateVersionAttribute(xmlReader);
                combinedTemplate.DefaultTemplateSettings = GetDefaultTemplateSettings(xmlReader);

                // PageMargin gets the raw Margins and MarginUnits attribute strings, either of
                // which is null when that attribute is absent.
                combinedTemplate.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));

                xmlReader.ReadStartElement(XmlTag.CombinedTemplate.ToString());
                // Name must be the first child element; ReadStartElement throws an XmlException
                // when the next element has another name.
                xmlReader.ReadStartElement(XmlTag.Name.ToString());
                combinedTemplate.Name = xmlReader.ReadString();
                xmlReader.ReadEndElement();

                var referenceKeyValuePairs = new List<KeyValuePair<string, BaseTemplate>>();

                var xmlKeyValuePairs = new List<KeyValuePair<string, XmlDocument>>();

                // Each Condition holds a Value followed by an optional ReferenceTemplate; a
                // Condition with no ReferenceTemplate adds nothing to either list.
                while (xmlReader.IsStartElement(XmlTag.Condition.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Condition.ToString());

                    xmlReader.ReadStartElement(XmlTag.Value.ToString());
                    var conditionValue = xmlReader.ReadString();
                    xmlReader.ReadEndElement();

                    if (xmlReader.IsStartElement(XmlTag.ReferenceTemplate.ToString()))
                    {
                        xmlReader.ReadStartElement(XmlTag.ReferenceTemplate.ToString());
                        var subTemplateName = xmlReader.ReadString();

                        // The lookup is an exact, case-sensitive name match and takes the first of
                        // any duplicate names; an unknown name is passed over, so that condition
                        // gets no entry.
                        var associatedTemplate = allTemplates.FirstOrDefault(x => x.DocumentName.Equals(subTemplateName));
                        // The null-conditional check covers both an unmatched name, where
                        // FirstOrDefault gives null, and a match whose Document is null.
                        if (associatedTemplate?.Document != null)
                        {
                            // Both lists gain an entry under the same condition value at the same
                            // time, so their entries line up by position; duplicate condition
                            // values are all kept, not merged.
                            xmlKeyValuePairs.Add(new KeyValuePair<string, XmlDocument>(conditionValue, associatedTemplate.Document));
                            var templateReader = new TemplateReader();
                            // A new TemplateReader for each sub-template gives that parse its own
                            // freshly initialised instance dictionaries and pen set.
                            referenceKeyValuePairs.Add(new KeyValuePair<string, BaseTemplate>(conditionValue, templateReader.GetTemplate(associatedTemplate.Document, associatedTemplate.DocumentName, logSetup)));
                        }

                        // Closes ReferenceTemplate; it must hold only text, since ReadEndElement
                        // throws if any other node follows the name.
                        xmlReader.ReadEndElement();
                    }

                    // Closes Condition, so any element left after Value and ReferenceTemplate
                    // makes this throw.
                    xmlReader.ReadEndElement();
                }

                // Assigned even when no Condition was read, leaving both lists empty rather than
                // null.
                combinedTemplate.ConditionsToXmlTemplates = xmlKeyValuePairs;
                combinedTemplate.ConditionsToLogTemplates = referenceKeyValuePairs;

                // SwitchItem is optional; its Splitter attribute is read before entering the
                // element and is null when absent.
                if (xmlReader.IsStartElement(XmlTag.SwitchItem.ToString()))
                {
                    var splitter = xmlReader.GetAttribute(XmlTemplateAttribute.Splitter.ToString());

                    xmlReader.ReadStartElement(XmlTag.SwitchItem.ToString());

                    // The switch item receives the template's own DataReader and the dictionary
                    // shared with the template.
                    combinedTemplate.SwitchTemplateItem = GetSwitchTemplateItem(xmlReader, combinedTemplate.DataReader, splitter, ref distinctReferences);

                    xmlReader.ReadEndElement();
                }

                Log.Debug("[Combined Logs, Template Reader] Template object generated");
            }

            // The reader is closed on both paths, whether or not the root matched.
            xmlReader.Close();

            return combinedTemplate;
        }

        /// <summary>
        /// The master method that will read in the template items.
        /// This does not read the <see cref="WidthSplitItem"/> or <see cref="WidthGap"/> Item.
        /// </summary>
        /// <returns></returns>
        public static StandardCombinedTemplate GetStandardCombinedTemplate(XmlTemplateDocument xmlDocument, Func<LogMeasurableArea> logSetup, IEnumerable<XmlTemplateDocument> allTemplates)
        {
            // Same flow as GetCombinedTemplate, except that each condition keeps an
            // XmlTemplateDocuments wrapper that can also name a strip set.
            var distinctReferences = new Dictionary<string, EntityLookup>();
            var combinedTemplate = new StandardCombinedTemplate(distinctReferences);

            Log.Debug("[Standard Combined Logs, Template Reader] Reading combined log xml template named as '{0}'", xmlDocument.DocumentName);

            XmlReader xmlReader = new XmlNodeReader(xmlDocument.Document);
            xmlReader.Read();
            // A root other than StandardCombinedTemplate returns the template with nothing read
            // beyond its construction.
            if (xmlReader.IsStartElement(XmlTag.StandardCombinedTemplate.ToString()))
            {
                combinedTemplate.Version = GetTemplateVersionAttribute(xmlReader);
                combinedTemplate.DefaultTemplateSettings = GetDefaultTemplateSettings(xmlReader);

                combinedTemplate.PageMargins = new PageMargin(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()), xmlReader.GetAttribute(XmlTemplateAttribute.MarginUnits.ToString()));

                xmlReader.ReadStartElement(XmlTag.StandardCombinedTemplate.ToString());
                xmlReader.ReadStartElement(XmlTag.Name.ToString());
                combinedTemplate.Name = xmlReader.ReadString();
                xmlReader.ReadEndElement();

                var referenceKeyValuePairs = new List<KeyValuePair<string, BaseTemplate>>();
                // Unlike the combined reader, these values carry the whole XmlTemplateDocument
                // plus an optional strip set name, not just the XmlDocument.
                var xmlKeyValuePairs = new List<KeyValuePair<string, XmlTemplateDocuments>>();

                while (xmlReader.IsStartElement(XmlTag.Condition.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Condition.ToString());

                    xmlReader.ReadStartElement(XmlTag.Value.ToString());
                    var conditionValue = xmlReader.ReadString();
                    xmlReader.ReadEndElement();

                    if (xmlReader.IsStartElement(XmlTag.ReferenceTemplate.ToString()))
                    {
                        xmlReader.ReadStartElement(XmlTag.ReferenceTemplate.ToString());
                        var subTemplateName = xmlReader.ReadString();
                        // ReferenceTemplate is closed before the lookup here, so the reader
                        // already sits on any following ReferenceStripSet when the lookup result
                        // decides whether to read or skip it.
                        xmlReader.ReadEndElement();

                        var associatedTemplate = allTemplates.FirstOrDefault(x => x.DocumentName.Equals(subTemplateName));

                        if (associatedTemplate?.Document != null)
                        {
                            var xmlTemplate = new XmlTemplateDocuments
                            {
                                MasterDocument = associatedTemplate
                            };

                            xmlKeyValuePairs.Add(new KeyValuePair<string, XmlTemplateDocuments>(conditionValue, xmlTemplate));
                            var templateReader = new TemplateReader();
                            // Same per-sub-template parse as the combined reader; the parsed
                            // template and the XML wrapper are keyed by the same condition value.
                            referenceKeyValuePairs.Add(new KeyValuePair<string, BaseTemplate>(conditionValue, templateReader.GetTemplate(associatedTemplate.Document, associatedTemplate.DocumentName, logSetup)));

                            // A strip set is only read into the template when the reference
                            // resolved; if the template is missing, a ReferenceStripSet element
                            // is skipped so the Condition end-tag read below still lines up.
                            if (xmlReader.IsStartElement(XmlTag.ReferenceStripSet.ToString()))
                            { 
                                xmlReader.ReadStartElement(XmlTag.ReferenceStripSet.ToString());
                                // The strip set is kept by name only; no strip set lookup happens
                                // here.
                                var stripSetName = xmlReader.ReadString();
                                xmlReader.ReadEndElement();
                                xmlTemplate.StripSetName = stripSetName;
                            }
                        }
                        else if (xmlReader.IsStartElement(XmlTag.ReferenceStripSet.ToString()))
                        {
                            xmlReader.Skip();
                        }
                    }

                    // Closes Condition; anything after ReferenceTemplate other than a single
                    // ReferenceStripSet makes this throw.
                    xmlReader.ReadEndElement();
                }

                combinedTemplate.ConditionsToXmlTemplates = xmlKeyValuePairs;
                combinedTemplate.ConditionsToLogTemplates = referenceKeyValuePairs;

                if (xmlReader.IsStartElement(XmlTag.SwitchItem.ToString()))
                {
                    var splitter = xmlReader.GetAttribute(XmlTemplateAttribute.Splitter.ToString());

                    xmlReader.ReadStartElement(XmlTag.SwitchItem.ToString());

                    // As in the combined reader, the switch item's properties go into the
                    // dictionary handed to the constructor.
                    combinedTemplate.SwitchTemplateItem = GetSwitchTemplateItem(xmlReader, combinedTemplate.DataReader, splitter, ref distinctReferences);

                    xmlReader.ReadEndElement();
                }

                Log.Debug("[Standard Combined Logs, Template Reader] Template object generated");
            }

            xmlReader.Close();

            return combinedTemplate;
        }

        /// <summary>
        /// Returns true if the document is a combined log template.
        /// </summary>
        public static bool IsCombinedTemplate(XmlDocument xmlDocument)
        {
            return IsTemplateOfType(xmlDocument, XmlTag.CombinedTemplate.ToString());
        }

        /// <summary>
        /// Returns true if the document is a standard combined log template.
        /// </summary>
        public static bool IsStandardCombinedTemplate(XmlDocument xmlDocument)
        {
            return IsTemplateOfType(xmlDocument, XmlTag.StandardCombinedTemplate.ToString());
        }

        /// <summary>
        /// Returns true if the document is of type <paramref name="type"/>.
        /// </summary>
        private static bool IsTemplateOfType(XmlDocument xmlDocument, string type)
        {
            XmlReader xmlReader = new XmlNodeReader(xmlDocument);
            xmlReader.Read();

            // Only the root element's name is compared; its attributes and content are not
            // checked.
            if (xmlReader.IsStartElement(type))
            {
                xmlReader.Close();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the type of template.
        /// </summary>
        public static LogTemplateType GetTemplateType(XmlDocument xmlDocument)
        {
            // Stays Other when the root is none of the four known template tags; the tag names
            // differ, so at most one branch matches.
            var logTemplateType = LogTemplateType.Other;

            XmlReader xmlReader = new XmlNodeReader(xmlDocument);
            xmlReader.Read();

            if (xmlReader.IsStartElement(XmlTag.StandardTemplate.ToString()))
            {
                logTemplateType = LogTemplateType.StandardTemplate;
            }
            else if (xmlReader.IsStartElement(XmlTag.StandardCombinedTemplate.ToString()))
            {
                logTemplateType = LogTemplateType.StandardCombinedTemplate;
            }
            else if (xmlReader.IsStartElement(XmlTag.SimpleShiftTemplate.ToString()))
            {
                logTemplateType = LogTemplateType.SimpleShiftTemplate;
            }
            else if (xmlReader.IsStartElement(XmlTag.CombinedTemplate.ToString()))
            {
                logTemplateType = LogTemplateType.CombinedTemplate;
            }

            xmlReader.Close();

            return logTemplateType;
        }

        /// <summary>
        /// Reads the element just inside SwitchItem, whatever its name, whose ReferenceObject
        /// attribute keys the lookups, and then its Top, Base and optional Reference children in
        /// that order. The caller must already have entered SwitchItem, and it closes SwitchItem
        /// after this returns.
        /// </summary>
        private static TemplateDepthRelatedSwitchItem GetSwitchTemplateItem(XmlReader xmlReader, DataReader dataReader, string splitter, ref Dictionary<string, EntityLookup> distinctReferences)
        {
            var switchTemplateItem = new TemplateDepthRelatedSwitchItem
            {
                Splitter = splitter,
                DataReader = dataReader
            };

            // A missing ReferenceObject gives a null key, and the ContainsKey call below then
            // throws ArgumentNullException.
            var variableKey = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());
            switchTemplateItem.ReferenceObject = variableKey;

            xmlReader.ReadStartElement();
            xmlReader.ReadStartElement(XmlTag.Top.ToString());
            var top = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            // The lookup for a key is created only once, so several switch items with the same
            // ReferenceObject add their properties to one EntityLookup.
            if (!distinctReferences.ContainsKey(variableKey))
            {
                distinctReferences[variableKey] = new EntityLookup();
            }

            // The top and base texts each become a LogProperty under the ReferenceObject key and
            // are added to that key's lookup.
            switchTemplateItem.TopDepth = new LogProperties.LogProperty(variableKey, top, null);
            distinctReferences[variableKey].AddProperty(switchTemplateItem.TopDepth);

            xmlReader.ReadStartElement(XmlTag.Base.ToString());
            var baseText = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            switchTemplateItem.BaseDepth = new LogProperties.LogProperty(variableKey, baseText, null);
            distinctReferences[variableKey].AddProperty(switchTemplateItem.BaseDepth);

            // Reference is optional; without it SwitchValue stays unset and no third property is
            // registered.
            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                switchTemplateItem.SwitchValue = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                distinctReferences[variableKey].AddProperty(variableKey, switchTemplateItem.SwitchValue, null);
            }

            // Closes the element opened by the argument-less ReadStartElement above.
            xmlReader.ReadEndElement();

            return switchTemplateItem;
        }

        #endregion Combined logs template (Used for both Combined and Standard Combined Logs)

        /// <summary>
        /// This is a object-global dictionary of all the distinct referenced entities found within the template.
        /// </summary>
        private Dictionary<string, EntityLookup> _distinctReferences = new Dictionary<string, EntityLookup>();

        /// <summary>
        /// This is a object-global dictionary of all the distinct referenced entities found within the shift template.
        /// </summary>
        private Dictionary<string, EntityLookup> _shiftDistinctReferences = new Dictionary<string, EntityLookup>();

        /// <summary>
        /// This is a object-global dictionary of all the distinct referenced tables found within the template.
        /// </summary>
        private Dictionary<int, TableLookup> _tableReferences = new Dictionary<int, TableLookup>();

        /// <summary>
        /// This is a object-global list of all log setup items within the template.
        /// </summary>
        private List<ILogSetup> _logSetupItems = new List<ILogSetup>();

        /// <summary>
        /// A collection of unique border pen styles which can be reused, ensuring only one copy of a border pen style is held.
        /// </summary>
        public HashSet<PenBuilder> _borderPenCollection = new HashSet<PenBuilder>();
    }
}
