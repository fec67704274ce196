/*
 * Reads the scale, depth, inclination and reference parts of a borehole log template from a
 * forward-only XmlReader, along with the attribute helpers the rest of the reader uses. Each
 * element reader first takes what it needs from the current element's attributes. It then consumes
 * the start tag, its expected children in a fixed order, and the end tag, so callers must position
 * the reader on the element and the XML must keep that child order. Reference-based readers share
 * the _distinctReferences dictionary: each registers its reference object there once and adds the
 * properties it names. Attribute helpers fall back to defaults when a value is missing or cannot
 * be parsed.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scale;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class TemplateReader
    {
        /// <summary>
        /// Gets the vertical scale options.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <returns>The vertical scale options.</returns>
        private ScaleOptions GetVerticalScaleOptions(XmlReader xmlReader)
        {
            // All options come from the attributes of the current element, and this method calls
            // no Read method itself, so the caller is still responsible for consuming the element.
            TextPresentation textPresentation = GetTextPresentation(xmlReader);
            bool noSumMarks = false;
            // A missing or non-boolean attribute leaves each flag false, and the success result is
            // ignored here because false already serves as the default.
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.NoSumMarks, out noSumMarks);
            bool showFirstMarker = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.ShowFirstMarker, out showFirstMarker);
            bool alignRight = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.AlignRight, out alignRight);
            bool hideNumbers = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.HideNumbers, out hideNumbers);
            bool hideExtremityValues = false;
            // HideExtremityValues takes precedence over ShowFirstMarker. With
            // ShowFirstMarker="true" and HideExtremityValues="true", the first marker is switched
            // off, while an absent or unparseable HideExtremityValues leaves ShowFirstMarker as
            // read.
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.HideExtremityValues, out hideExtremityValues))
            {
                if (hideExtremityValues && showFirstMarker)
                {
                    showFirstMarker = false;
                }
            }
            // Marker lengths default to 0 when absent or unparseable.
            double shortMarker = GetNumericAttribute(xmlReader, XmlTemplateAttribute.ShortMarker, 0);
            double middleMarker = GetNumericAttribute(xmlReader, XmlTemplateAttribute.MiddleMarker, 0);
            double longMarker = GetNumericAttribute(xmlReader, XmlTemplateAttribute.LongMarker, 0);

            // The NoSumMarks attribute feeds NoSubMarkers, and HideNumbers is inverted into
            // ShowNumbers, so a scale with no HideNumbers attribute shows its numbers.
            return new ScaleOptions(textPresentation) { NoSubMarkers = noSumMarks, ShowFirstMarker = showFirstMarker, AlignRight = alignRight, ShortMarker = shortMarker, MiddleMarker = middleMarker, LongMarker = longMarker, ShowNumbers = !hideNumbers, HideExtremityValues = hideExtremityValues };
        }

        /// <summary>
        /// Gets the custom vertical scale.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <returns>The custom vertical scale.</returns>
        private CustomVerticalScale GetCustomVerticalScaleOptions(XmlReader xmlReader)
        {

            // Every attribute of the CustomVerticalScale element must be read here, before
            // ReadStartElement moves the reader past its start tag and those attributes are no
            // longer reachable.
            bool groundLevel = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.GroundLevelScale, out groundLevel);
            // Holds the ShowFirstNumber attribute alone and feeds ShowFirstNumber; ShowLastNumber
            // is read on its own below.
            bool showFirstLastNumbers = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.ShowFirstNumber, out showFirstLastNumbers);
            bool showLastNumber = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.ShowLastNumber, out showLastNumber);
            bool alignRight = false;
            TextAlignment scaleBarAlignment;
            bool usedLegacy = false;

            // Alignment comes from HorizontalAlignment when that attribute exists. Otherwise the
            // AlignRight boolean decides, e.g. AlignRight="true" gives Right and a missing
            // AlignRight gives Left. usedLegacy records which path ran so the alignment can be
            // copied into the text presentation later.
            if (xmlReader[XmlTemplateAttribute.HorizontalAlignment.ToString()] == null)
            {
                usedLegacy = true;
                GetBooleanAttribute(xmlReader, XmlTemplateAttribute.AlignRight, out alignRight);
                scaleBarAlignment = alignRight ? TextAlignment.Right : TextAlignment.Left;
            }
            else
            {
                // Values such as "Right", or the legacy spelling "Centre", are mapped by
                // GetHorizontalTextAlignment.
                scaleBarAlignment = GetHorizontalTextAlignment(xmlReader, XmlTemplateAttribute.HorizontalAlignment);
            }

            bool hideNumbers = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.HideNumbers, out hideNumbers);

            // Consumes the opening tag, so the attributes read next belong to the first child
            // element.
            xmlReader.ReadStartElement(XmlTag.CustomVerticalScale.ToString());

            // DisplayFormat and Increment come from the attributes of the child that follows,
            // which is consumed as the Text element below. Increment stays 1 when absent or
            // unparseable.
            string displayFormat = xmlReader[XmlTemplateAttribute.DisplayFormat.ToString()];
            double increment = 1;
            increment = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Increment, increment);

            // In the legacy path, the AlignRight-derived alignment overrides whatever horizontal
            // alignment the Text element's own attributes gave.
            TextPresentation textPresentation = GetTextPresentation(xmlReader);
            if (usedLegacy)
            {
                textPresentation.HorizontalTextAlignment = scaleBarAlignment;
            }

            // The Text element carries its data only in attributes, so it is opened and closed
            // with nothing read in between.
            xmlReader.ReadStartElement(XmlTag.Text.ToString());
            xmlReader.ReadEndElement();

            // Each marker element is optional, but they are checked in the order Short, Middle,
            // Long, and a missing one leaves its style null. Each line style is read from the
            // marker's attributes before the element is consumed.
            LineStyle shortLine = null;
            if (xmlReader.IsStartElement(XmlTag.ShortMarker.ToString()))
            {
                shortLine = GetLineStyle(xmlReader);
                xmlReader.ReadStartElement(XmlTag.ShortMarker.ToString());
                xmlReader.ReadEndElement();
            }
            LineStyle middleLine = null;
            if (xmlReader.IsStartElement(XmlTag.MiddleMarker.ToString()))
            {
                middleLine = GetLineStyle(xmlReader);
                xmlReader.ReadStartElement(XmlTag.MiddleMarker.ToString());
                xmlReader.ReadEndElement();
            }
            LineStyle longLine = null;
            if (xmlReader.IsStartElement(XmlTag.LongMarker.ToString()))
            {
                longLine = GetLineStyle(xmlReader);
                xmlReader.ReadStartElement(XmlTag.LongMarker.ToString());
                xmlReader.ReadEndElement();
            }

            // Properties are assigned only after every child has been read, so an exception while
            // parsing leaves no partly built scale behind.
            var customVerticalScale = new CustomVerticalScale();

            customVerticalScale.TextPresentation = textPresentation;
            customVerticalScale.ShowFirstNumber = showFirstLastNumbers;
            customVerticalScale.ShowLastNumber = showLastNumber;
            customVerticalScale.HorizontalScaleBarAlignment = scaleBarAlignment;
            customVerticalScale.ShortMarker = shortLine;
            customVerticalScale.MiddleMarker = middleLine;
            customVerticalScale.LongMarker = longLine;
            customVerticalScale.ShowNumbers = !hideNumbers;
            customVerticalScale.DisplayFormat = displayFormat;
            customVerticalScale.Increment = increment;
            customVerticalScale.GroundLevelAware = groundLevel;
            // Closes CustomVerticalScale. An unexpected child after the markers makes this throw,
            // since ReadEndElement requires the reader to be on an end tag.
            xmlReader.ReadEndElement();

            return customVerticalScale;
        }

        /// <summary>
        /// Gets the horizontal scale.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <returns>The horizontal scale.</returns>
        private HorizontalScale GetHorizontalScale(XmlReader xmlReader)
        {
            // The overall height comes from the HorizontalScales container, and each
            // HorizontalScale child becomes one HorizontalScaleData in ValueSets, in document
            // order.
            var horizontalScale = new HorizontalScale();
            horizontalScale.Height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height, 0);

            xmlReader.ReadStartElement(XmlTag.HorizontalScales.ToString());

            // The loop stops at the first node that is not a HorizontalScale start element,
            // normally the container's end tag, so an empty container yields a scale with no value
            // sets.
            while (xmlReader.IsStartElement(XmlTag.HorizontalScale.ToString()))
            {
                var horizontalScaleData = new HorizontalScaleData();
                // Height and the header text presentation are taken from the HorizontalScale
                // element's attributes before its start tag is consumed.
                horizontalScaleData.Height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height, 0);

                horizontalScaleData.HeaderTextPresentation = GetTextPresentation(xmlReader);

                xmlReader.ReadStartElement(XmlTag.HorizontalScale.ToString());

                // Header is optional; when present, its text content becomes the header.
                if (xmlReader.IsStartElement(XmlTag.Header.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Header.ToString());
                    horizontalScaleData.Header = xmlReader.ReadString();
                    xmlReader.ReadEndElement();
                }

                // The data text presentation is read from the attributes of the Data element,
                // which must follow and is opened next.
                horizontalScaleData.DataTextPresentation = GetTextPresentation(xmlReader);

                xmlReader.ReadStartElement(XmlTag.Data.ToString());

                // Chainage, Offset and Reference are checked in that order, and each one assigns
                // TemplateItem. If more than one is present, the last one read wins; if none is,
                // TemplateItem keeps whatever HorizontalScaleData starts with.
                if (xmlReader.IsStartElement(XmlTag.Chainage.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Chainage.ToString());
                    horizontalScaleData.TemplateItem = new TemplateExternalItem() { Type = ExternalItem.Chainage };
                    xmlReader.ReadEndElement();
                }

                if (xmlReader.IsStartElement(XmlTag.Offset.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Offset.ToString());
                    horizontalScaleData.TemplateItem = new TemplateExternalItem() { Type = ExternalItem.Offset };
                    xmlReader.ReadEndElement();
                }

                if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
                {
                    // GetReferenceTemplateItem consumes the Reference element itself and registers
                    // its field against its reference object.
                    horizontalScaleData.TemplateItem = GetReferenceTemplateItem(xmlReader);
                }
                // The first call closes Data and the second closes HorizontalScale.
                xmlReader.ReadEndElement();
                xmlReader.ReadEndElement();

                horizontalScale.ValueSets.Add(horizontalScaleData);
            }

            xmlReader.ReadEndElement();

            return horizontalScale;
        }

        /// <summary>
        /// Gets the content depth level.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="depthLevel">The depth level.</param>
        /// <param name="fallbackValue">The optional fallback value.</param>
        /// <returns>The content depth level.</returns>
        private ITemplateListItem GetContentDepthLevel(XmlReader xmlReader, string depthLevel, TemplateSingleDepthRelatedItem fallbackValue = null)
        {
            // When the element named depthLevel is not current, nothing is consumed and the
            // fallback, null by default, is returned unchanged.
            TemplateSingleDepthRelatedItem item = fallbackValue;
            if (xmlReader.IsStartElement(depthLevel))
            {
                item = new TemplateSingleDepthRelatedItem() { DataReader = _template.DataReader };
                // ReferenceObject and DrawingAlignment are read from the element's attributes
                // before its start tag is consumed.
                string referenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
                item.ReferenceObject = referenceObject;
                item.DrawingAlignment = GetDrawingAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);

                // Each reference object gets one EntityLookup in _distinctReferences; later calls
                // for the same object reuse it and only add properties.
                if (!_distinctReferences.ContainsKey(referenceObject))
                {
                    _distinctReferences.Add(referenceObject, new EntityLookup());
                }

                xmlReader.ReadStartElement(depthLevel);

                // The element's text is the name of the depth property on the reference object,
                // e.g. ReferenceObject="Sample" with text DepthTop gives a LogProperty for
                // DepthTop on Sample.
                string depth = xmlReader.ReadString();

                xmlReader.ReadEndElement();

                item.Depth = new LogProperty(referenceObject, depth);
                // The depth property is added to the lookup of its reference object, so it is
                // collected together with the other properties the template names for that object.
                _distinctReferences[referenceObject].AddProperty(item.Depth);
            }

            return item;
        }

        /// <summary>
        /// Gets the inclination.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <returns>The inclination.</returns>
        private ITemplateListItem GetInclination(XmlReader xmlReader)
        {
            TemplateSingleDepthRelatedItem item;
            // An Inclination element must contain a Depth child followed by a Reference child, in
            // that order and with nothing else; otherwise ReadStartElement or ReadEndElement
            // throws.
            if (xmlReader.IsStartElement(XmlTag.Inclination.ToString()))
            {
                item = new TemplateSingleDepthRelatedItem() { DataReader = _template.DataReader };
                string referenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
                item.ReferenceObject = referenceObject;

                if (!_distinctReferences.ContainsKey(referenceObject))
                {
                    _distinctReferences.Add(referenceObject, new EntityLookup());
                }

                xmlReader.ReadStartElement(XmlTag.Inclination.ToString());
                xmlReader.ReadStartElement(XmlTag.Depth.ToString());
                string depth = xmlReader.ReadString();
                xmlReader.ReadEndElement();

                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                item.ReferenceProperty = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                xmlReader.ReadEndElement();

                // Both the depth property and the inclination value property are registered on the
                // same reference object.
                item.Depth = new LogProperty(referenceObject, depth);
                _distinctReferences[referenceObject].AddProperty(item.Depth);
                _distinctReferences[referenceObject].AddProperty(referenceObject, item.ReferenceProperty);
            }
            else
            {
                // Without an Inclination element, nothing is consumed and a fixed default is used,
                // so this method never returns null.
                item = GetFallbackInclination();
            }

            return item;
        }

        /// <summary>
        /// Builds the inclination item used when the template has none: the
        /// OrientationAndInclination object, with DepthBase as its depth and Inclination as its
        /// value property. Both properties are registered in _distinctReferences just as they would
        /// be for a parsed element.
        /// </summary>
        private TemplateSingleDepthRelatedItem GetFallbackInclination()
        {
            TemplateSingleDepthRelatedItem item = new TemplateSingleDepthRelatedItem() { DataReader = _template.DataReader };
            const string FALLBACK_ORIENTATION_AND_INCLINATION = "OrientationAndInclination";
            item.ReferenceObject = FALLBACK_ORIENTATION_AND_INCLINATION;

            if (!_distinctReferences.ContainsKey(item.ReferenceObject))
            {
                _distinctReferences.Add(item.ReferenceObject, new EntityLookup());
            }

            item.Depth = new LogProperty(item.ReferenceObject, "DepthBase");

            item.ReferenceProperty = "Inclination";

            _distinctReferences[item.ReferenceObject].AddProperty(item.Depth);
            _distinctReferences[item.ReferenceObject].AddProperty(item.ReferenceObject, item.ReferenceProperty);

            return item;
        }

        /// <summary>
        /// Gets the pattern of the hatch.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <returns>The pattern of the hatch.</returns>
        private HatchPattern? GetHatchPattern(XmlReader xmlReader, XmlTemplateAttribute attribute)
        {
            // Returns null when the attribute is missing, blank or not a HatchPattern name.
            // Enum.TryParse is case-sensitive in this overload and also accepts numeric strings.
            var outcome = default(HatchPattern?);

            string value = xmlReader.GetAttribute(attribute.ToString());

            HatchPattern pattern;
            if (!string.IsNullOrWhiteSpace(value) && Enum.TryParse(value, out pattern))
            {
                outcome = pattern;
            }

            return outcome;
        }

        /// <summary>
        /// Gets the columns footer mode.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <returns>The footer mode.</returns>
        private FooterMode GetColumnsFooterMode(XmlReader xmlReader, XmlTemplateAttribute attribute)
        {
            string value = xmlReader.GetAttribute(attribute.ToString());

            FooterMode headerMode = FooterMode.Hide;

            // Hide applies only when the attribute is absent. Once the attribute exists,
            // headerMode holds what Enum.TryParse writes, which is default(FooterMode) when the
            // text does not parse.
            if (value != null)
            {
                Enum.TryParse<FooterMode>(value, out headerMode);
            }

            return headerMode;
        }

        /// <summary>
        /// Gets the horizontal text alignment.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <returns>The horizontal text alignment value.</returns>
        private TextAlignment GetHorizontalTextAlignment(XmlReader xmlReader, XmlTemplateAttribute attribute)
        {
            string value = xmlReader.GetAttribute(attribute.ToString());

            TextAlignment alignment = TextAlignment.Left;

            if (value != null)
            {
                // On failure, Enum.TryParse resets alignment to default(TextAlignment), which is
                // Left. The legacy spelling is checked afterwards, so "Centre" maps to Center
                // while any other unknown text ends as Left.
                if (!Enum.TryParse<TextAlignment>(value, out alignment))
                {
                    //legacy
                    if (value.Equals("Centre"))
                    {
                        alignment = TextAlignment.Center;
                    }
                }
            }

            return alignment;
        }

        /// <summary>
        /// Gets the drawing alignment.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <returns>The drawing alignment value.</returns>
        private DrawingAlignment GetDrawingAlignment(XmlReader xmlReader, XmlTemplateAttribute attribute)
        {
            string value = xmlReader.GetAttribute(attribute.ToString());

            DrawingAlignment alignment = DrawingAlignment.None;

            // None applies only when the attribute is absent; a present but unparseable value
            // becomes default(DrawingAlignment).
            if (value != null)
            {
                Enum.TryParse<DrawingAlignment>(value, out alignment);
            }

            return alignment;
        }

        /// <summary>
        /// Gets the vertical content alignment.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <returns>The vertical content alignment.</returns>
        private VerticalContentAlignment GetVerticalContentAlignment(XmlReader xmlReader, XmlTemplateAttribute attribute)
        {
            string verticalAlignment = xmlReader.GetAttribute(XmlTemplateAttribute.VerticalAlignment.ToString());

            VerticalContentAlignment alignment = VerticalContentAlignment.Centre;

            // Centre is returned only when VerticalAlignment is absent; a present but unparseable
            // value yields default(VerticalContentAlignment).
            if (verticalAlignment != null)
            {
                Enum.TryParse<VerticalContentAlignment>(verticalAlignment, out alignment);
                return alignment;
            }

            return alignment;
        }

        /// <summary>
        /// Gets the single value of an attribute.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <param name="output">The output.</param>
        /// <returns>True if successful, else false.</returns>
        private bool GetBooleanAttribute(XmlReader xmlReader, XmlTemplateAttribute attribute, out bool output)
        {
            output = false;
            // bool.TryParse accepts "true" or "false" in any letter case, with surrounding
            // whitespace. A missing attribute gives null, so both output and the result are false,
            // and callers that must know whether the attribute was given check the return value,
            // as is done for Merge.
            return bool.TryParse(xmlReader[attribute.ToString()], out output);
        }

        /// <summary>
        /// Gets the integer attribute.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <returns>The value of the attribute, if success; otherwise 0.</returns>
        private int GetIntegerAttribute(XmlReader xmlReader, XmlTemplateAttribute attribute)
        {
            int value = 0;

            // A missing or non-integer attribute leaves 0, so callers cannot tell an absent
            // attribute from an explicit 0.
            int.TryParse(xmlReader[attribute.ToString()], out value);

            return value;
        }

        /// <summary>
        /// Gets the numeric value in the specified attribute.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="attribute">The XML template attribute.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>If the attribute is found, the value of the attribute; otherwise the default value.</returns>
        private double GetNumericAttribute(XmlReader xmlReader, XmlTemplateAttribute attribute, double defaultValue = 0)
        {
            double value = defaultValue;
            string attributeText = xmlReader[attribute.ToString()];
            if (attributeText != null)
            {
                double newValue;
                // Parsing goes through GBCultureDoubleConverter rather than double.TryParse. The
                // default survives both a missing attribute and unparseable text, e.g.
                // Increment="abc" with a default of 1 returns 1.
                if (GBCultureDoubleConverter.TryParse(attributeText, out newValue))
                {
                    value = newValue;
                }
            }

            return value;
        }

        /// <summary>
        /// Gets the reference template item.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <returns>The reference template item.</returns>
        private TemplateReferenceItem GetReferenceTemplateItem(XmlReader xmlReader)
        {
            // The ReferenceObject attribute is read before the element is consumed, and the object
            // is registered once in _distinctReferences.
            string referenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            // ReadStartElement without a name accepts whatever element is current, so any element
            // whose text content is the field name can be read this way.
            xmlReader.ReadStartElement();
            string referenceField = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            // The field is registered through the class's AddProperty helper, whereas
            // GetShiftReferenceTemplateItem adds its field straight to the object's EntityLookup.
            AddProperty(referenceObject, referenceField);

            return new TemplateReferenceItem()
            {
                DataReader = _template.DataReader,
                ReferenceObject = referenceObject,
                ReferenceField = referenceField
            };
        }

        /// <summary>
        /// Gets the shift reference template item.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <returns>The shift reference template item.</returns>
        private TemplateShiftReferenceItem GetShiftReferenceTemplateItem(XmlReader xmlReader)
        {
            // Uses the same element layout as GetReferenceTemplateItem: the ReferenceObject
            // attribute plus the field name as text content.
            string referenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            xmlReader.ReadStartElement();
            string referenceField = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            _distinctReferences[referenceObject].AddProperty(referenceObject, referenceField);

            return new TemplateShiftReferenceItem()
            {
                DataReader = _template.DataReader,
                ReferenceObject = referenceObject,
                ReferenceField = referenceField
            };
        }

        /// <summary>
        /// Gets the depth related template item.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="order">The order.</param>
        /// <returns>The depth related template item.</returns>
        private TemplateDepthRelatedItem GetDepthRelatedTemplateItem(XmlReader xmlReader, int order)
        {
            TemplateDepthRelatedItem item = new TemplateDepthRelatedItem { Order = order };
            string referenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            item.ReferenceObject = referenceObject;

            string objectType = xmlReader[XmlTemplateAttribute.Type.ToString()];
            // Type is required, since Enum.Parse throws when it is missing or not a
            // PresentationType name.
            item.PresentationType = (PresentationType)Enum.Parse(typeof(PresentationType), objectType);

            item.TextPresentation = GetTextPresentation(xmlReader);
            item.DrawingAlignment = GetDrawingAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);

            bool merge = false;
            // Merge is assigned only when the attribute parses as a boolean; otherwise the item's
            // own default stands.
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Merge, out merge))
            {
                item.Merge = merge;
            }

            // Consumed but not processed
            GetHorizontalTextAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);

            // The reference object must be registered before GetDepthProperty below, which indexes
            // _distinctReferences with it directly.
            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            // After the start tag, children must follow in this order: LinkedInnerItems,
            // DepthRelatedItemStyle, Top, Base, Reference, Evaluate, AggregateEvaluate, Overlay.
            // Only Top and Base are required.
            xmlReader.ReadStartElement();

            // InnerList stays null, not empty, when LinkedInnerItems is absent.
            List<ITemplateListItem> linkedItems = null;

            if (xmlReader.IsStartElement(XmlTag.LinkedInnerItems.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.LinkedInnerItems.ToString());
                linkedItems = GetLinkedTemplateItems(xmlReader, referenceObject);
                xmlReader.ReadEndElement();
            }

            item.InnerList = linkedItems;

            if (xmlReader.IsStartElement(XmlTag.DepthRelatedItemStyle.ToString()))
            {
                item.Style = GetDepthRelatedItemsStyle(xmlReader, referenceObject);
            }

            // GetDepthProperty calls ReadStartElement with the tag name, so it throws when Top or
            // Base is missing or out of order.
            item.TopDepth = GetDepthProperty(xmlReader, XmlTag.Top, referenceObject);
            item.BaseDepth = GetDepthProperty(xmlReader, XmlTag.Base, referenceObject);

            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                item.LegendCode = xmlReader.ReadString();
                xmlReader.ReadEndElement();

                //Whilst the standard behavior is to always synch a property from the top object, consider the Legend a special case 
                //where in code breaks are supported. So the property only exists within certain events of the TOP object, hence the 
                //definition  without a recognized object reference. Its effectively an orphan property for SI in terms of the property
                //finding logic,
                AddProperty(referenceObject, item.LegendCode);
            }

            // Evaluate and AggregateEvaluate are both parsed by GetExpression against the same
            // reference object, and either may appear without the other.
            if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
            {
                item.Expression = GetExpression(xmlReader, referenceObject);
            }
            if (xmlReader.IsStartElement(XmlTag.AggregateEvaluate.ToString()))
            {
                item.AggregateExpression = GetExpression(xmlReader, referenceObject);
            }

            if (xmlReader.IsStartElement(XmlTag.Overlay.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Overlay.ToString());
                item.Overlay = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                // The overlay text is registered as a property of the reference object, in the
                // same way as the legend code.
                AddProperty(referenceObject, item.Overlay);
            }


            xmlReader.ReadEndElement();

            return item;
        }

        /// <summary>
        /// Gets the depth.
        /// </summary>
        /// <param name="xmlReader">The XML reader.</param>
        /// <param name="xmlTag">The XML tag.</param>
        /// <param name="referenceObject">The reference object.</param>
        /// <returns>The depth property value.</returns>
        private LogProperty GetDepthProperty(XmlReader xmlReader, XmlTag xmlTag, string referenceObject)
        {
            // The Top or Base element may name its own ReferenceObject. When it does not, the name
            // comes from the EntityLookup of the item's reference object, so that object must
            // already be in _distinctReferences.
            string name = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            string nameValue = referenceObject;
            if (string.IsNullOrWhiteSpace(name))
            {
                name = _distinctReferences[nameValue].GetEntityName(referenceObject);
            }
            xmlReader.ReadStartElement(xmlTag.ToString());
            string depthProperty = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            // The property carries both the resolved name and the item's reference object. It is
            // always stored under the item's reference object, even when the element named another
            // one.
            LogProperty property = new LogProperty(name, depthProperty, referenceObject);
            _distinctReferences[referenceObject].AddProperty(property);

            return property;
        }
    }
}
