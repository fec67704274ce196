/*
 * Builds template item objects for centred depth, single depth, shift, line graph, connector-bar
 * and scatter entries from a forward-only XmlReader. Each item reader starts on its element's
 * start tag and leaves the reader past its end tag. It takes its attributes first and registers
 * the item's ReferenceObject in the shared _distinctReferences map. It then reads child elements
 * in a fixed order, passing the reference name on to AddProperty, GetDepthProperty and the
 * expression readers. The style, legend, position, vector and scale helpers are sub-readers called
 * partway through an item's element. GetGraphItem also flags the template as a graph template, and
 * GetVectorSymbol records every symbol value in the template's data reader.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Splitters;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class TemplateReader
    {
        /// <summary>
        /// Expects the reader on the item's start tag. Type is mandatory: Enum.Parse throws
        /// ArgumentNullException when the attribute is absent and ArgumentException for a name that
        /// is not a PresentationType member, and matching is case-sensitive.
        /// </summary>
        private TemplateCentredDepthItem GetCentredDepthRelatedTemplateItem(XmlReader xmlReader, int order)
        {
            TemplateCentredDepthItem templateItem = new TemplateCentredDepthItem { Order = order };

            // All attributes are read before ReadStartElement, because once the reader moves past
            // the start tag its attributes are no longer available.
            string referenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            templateItem.ReferenceObject = referenceObject;


            var type = xmlReader[XmlTemplateAttribute.Type.ToString()];
            templateItem.PresentationType = (PresentationType)Enum.Parse(typeof(PresentationType), type);


            templateItem.TextPresentation = this.GetTextPresentation(xmlReader);
            templateItem.DrawingAlignment = this.GetDrawingAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);
            this.GetHorizontalTextAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);

            // Merge is assigned only when GetBooleanAttribute reports success, so a missing or
            // unparseable attribute leaves the item's own initial value.
            bool merge = false;
            if (this.GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Merge, out merge))
            {
                templateItem.Merge = merge;
            }

            // Keeps one EntityLookup per reference name, shared by every item that names it; the
            // guard stops a second item with the same ReferenceObject from adding it again.
            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            // Children are read in a fixed order: optional style, Top, Base, then optional
            // Reference, Evaluate and AggregateEvaluate. The reader is forward-only, so an
            // optional element out of this order is not matched, and the closing ReadEndElement
            // then throws an XmlException on it.
            xmlReader.ReadStartElement();

            if (xmlReader.IsStartElement(XmlTag.DepthRelatedItemStyle.ToString()))
            {
                templateItem.Style = this.GetDepthRelatedItemsStyle(xmlReader, referenceObject);
            }

            templateItem.TopDepth = this.GetDepthProperty(xmlReader, XmlTag.Top, referenceObject);
            templateItem.BaseDepth = this.GetDepthProperty(xmlReader, XmlTag.Base, referenceObject);

            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                // The text of Reference is the legend code, and it is also registered as a
                // property of the item's reference object.
                templateItem.LegendCode = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                this.AddProperty(referenceObject, templateItem.LegendCode);
            }

            if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
            {
                templateItem.Expression = this.GetExpression(xmlReader, referenceObject);
            }

            if (xmlReader.IsStartElement(XmlTag.AggregateEvaluate.ToString()))
            {
                templateItem.AggregateExpression = this.GetElementExpression(xmlReader, XmlTag.AggregateEvaluate.ToString(),
                    referenceObject);
            }

            xmlReader.ReadEndElement();

            return templateItem;
        }

        /// <summary>
        /// Unlike the item readers, this loop accepts children in any order and runs until
        /// IsStartElement reaches the closing tag. Unknown elements are skipped whole, and a
        /// repeated LineStyles or BordersStyle replaces the earlier value.
        /// </summary>
        private DepthRelatedItemStyle GetDepthRelatedItemsStyle(XmlReader xmlReader, string referenceObject)
        {
            DepthRelatedItemStyle depthRelatedItemsStyle = new DepthRelatedItemStyle();

            xmlReader.ReadStartElement(XmlTag.DepthRelatedItemStyle.ToString());

            //linestyles
            while (xmlReader.IsStartElement())
            {
                if (xmlReader.IsStartElement(XmlTag.LineStyles.ToString()))
                {
                    depthRelatedItemsStyle.LineStyles = new TemplateItemStyles.LineStyles();
                    xmlReader.ReadStartElement(XmlTag.LineStyles.ToString());

                    // Within LineStyles the order is fixed: top, base, then boundary, each
                    // optional.
                    if (xmlReader.IsStartElement(XmlTag.LineStyleTop.ToString()))
                    {
                        // GetLineStyle reads the attributes while the reader still sits on the
                        // start tag; the two following calls then step over the element's open and
                        // close tags.
                        depthRelatedItemsStyle.LineStyles.TopLineStyle = this.GetLineStyle(xmlReader);
                        xmlReader.ReadStartElement(XmlTag.LineStyleTop.ToString());
                        xmlReader.ReadEndElement();
                    }

                    if (xmlReader.IsStartElement(XmlTag.LineStyleBase.ToString()))
                    {
                        depthRelatedItemsStyle.LineStyles.BaseLineStyle = this.GetLineStyle(xmlReader);
                        xmlReader.ReadStartElement(XmlTag.LineStyleBase.ToString());
                        xmlReader.ReadEndElement();
                    }

                    if (xmlReader.IsStartElement(XmlTag.Boundary.ToString()))
                    {
                        xmlReader.ReadStartElement(XmlTag.Boundary.ToString());
                        depthRelatedItemsStyle.Boundary = xmlReader.ReadString();
                        xmlReader.ReadEndElement();
                        // The boundary text is registered as a property of the item's reference
                        // object, in the same way as the Reference text in the item readers.
                        this.AddProperty(referenceObject, depthRelatedItemsStyle.Boundary);
                    }

                    xmlReader.ReadEndElement();
                }

                else if (xmlReader.IsStartElement(XmlTag.BordersStyle.ToString()))
                {
                    // Borders are read from the attributes of the start tag before the element is
                    // stepped over, the same pattern as the line styles.
                    depthRelatedItemsStyle.Borders = this.GetBordersPresentation(xmlReader);
                    xmlReader.ReadStartElement(XmlTag.BordersStyle.ToString());
                    xmlReader.ReadEndElement();
                }
                else
                {
                    xmlReader.Skip();
                }
            }

            xmlReader.ReadEndElement();

            return depthRelatedItemsStyle;
        }

        /// <summary>
        /// Never returns null. Without a Legend element at the current position, the reader is not
        /// moved and a default line legend is returned, which callers store as the item's legend.
        /// </summary>
        private FixedLegendLine GetLineLegend(XmlReader xmlReader)
        {
            FixedLegendLine fixedLegendLine = new FixedLegendLine();

            if (xmlReader.IsStartElement(XmlTag.Legend.ToString()))
            {
                fixedLegendLine.LineLength = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.LineLength, 0);
                fixedLegendLine.TextPresentation = this.GetTextPresentation(xmlReader);
                // ShowLegend defaults to true and is replaced only when bool.TryParse accepts the
                // attribute (true or false in any case); a missing or other value keeps true.
                bool showLegend = true;
                fixedLegendLine.ShowLegend = showLegend;
                if (bool.TryParse(xmlReader[XmlTemplateAttribute.ShowLegend.ToString()], out showLegend))
                {
                    fixedLegendLine.ShowLegend = showLegend;
                }

                // Settings may be null; see GetLegendItemSettings.
                fixedLegendLine.Settings = this.GetLegendItemSettings(xmlReader);

                // LineStyle and Text are both optional but must appear in that order.
                xmlReader.ReadStartElement(XmlTag.Legend.ToString());

                if (xmlReader.IsStartElement(XmlTag.LineStyle.ToString()))
                {
                    fixedLegendLine.Line = this.GetPen(xmlReader);
                    xmlReader.ReadStartElement(XmlTag.LineStyle.ToString());
                    xmlReader.ReadEndElement();
                }

                if (xmlReader.IsStartElement(XmlTag.Text.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Text.ToString());
                    fixedLegendLine.Text = xmlReader.ReadString();
                    xmlReader.ReadEndElement();
                }

                xmlReader.ReadEndElement();
            }

            return fixedLegendLine;
        }

        /// <summary>
        /// Reads only attributes and leaves the reader where it is. Any margin below zero,
        /// including the -1 fallback, gives null. For example, a margin of 2.5 gives settings
        /// holding 2.5, a margin of 0 gives settings holding 0, and -3 gives null.
        /// </summary>
        private LegendRecordSettings GetLegendItemSettings(XmlReader xmlReader)
        {
            LegendRecordSettings returnVal = null;

            var keyDescriptionHorizontalMargin = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.KeyDescriptionHorizontalMargin, -1);

            if (keyDescriptionHorizontalMargin >= 0)
            {
                returnVal = new LegendRecordSettings
                {
                    KeyDescriptionHorizontalMargin = keyDescriptionHorizontalMargin
                };
            }

            return returnVal;
        }

        /// <summary>
        /// Reads one position element whose Evaluate attribute chooses the form. If Evaluate is
        /// true, the element is parsed by GetElementExpression, the out value holds it, and null is
        /// returned. Otherwise the element's text is returned as a property name, registered on the
        /// reference object, and the out value stays null.
        /// </summary>
        private string GetXPosition(XmlReader xmlReader, XmlTag element, string referenceObject, out ExpressionContainer expression)
        {
            string returnValue = null;
            expression = null;

            bool evaluate = false;
            // The return value is ignored, so evaluate is whatever GetBooleanAttribute writes to
            // it.
            this.GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Evaluate, out evaluate);

            if (evaluate)
            {
                expression = this.GetElementExpression(xmlReader, element.ToString(), referenceObject);
            }
            else
            {
                // In the literal branch the named element must be at the current position;
                // ReadStartElement throws an XmlException if another element is found there.
                xmlReader.ReadStartElement(element.ToString());
                returnValue = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                this.AddProperty(referenceObject, returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// The presentation type is fixed and no Order is set. Children must follow as Legend
        /// (optional), YPos, X1Pos, X2Pos. Each X position is read independently, so one can be
        /// literal and the other an expression.
        /// </summary>
        private TemplateConnectorBarItem GetGraphConnectorBarItem(XmlReader xmlReader)
        {
            PresentationType presentationType = PresentationType.ConnectorBarGraph;


            string referenceObject = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());

            DrawingAlignment drawingAlignment = this.GetDrawingAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);

            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            xmlReader.ReadStartElement(XmlTag.ConnectorBarItem.ToString());

            FixedLegendLine legend = this.GetLineLegend(xmlReader);

            LogProperty depth = this.GetDepthProperty(xmlReader, XmlTag.YPos, referenceObject);

            ExpressionContainer expression;
            string XPos = this.GetXPosition(xmlReader, XmlTag.X1Pos, referenceObject, out expression);

            ExpressionContainer expressionX2;
            string XPos2 = this.GetXPosition(xmlReader, XmlTag.X2Pos, referenceObject, out expressionX2);

            xmlReader.ReadEndElement();

            TemplateConnectorBarItem templateItem = new TemplateConnectorBarItem
            {
                ReferenceObject = referenceObject,
                PresentationType = presentationType,
                Expression = expression,
                Expression2 = expressionX2,
                XPos = XPos,
                X2Pos = XPos2,
                YPos = depth,
                Legend = legend,
                DrawingAlignment = drawingAlignment
            };

            return templateItem;
        }

        private TemplateGraphLinearItem GetGraphItem(XmlReader xmlReader)
        {
            // Reading a graph item marks the whole template as a graph template. The flag is set
            // before anything is parsed, so it stays set even if reading this item then throws.
            _template.GraphTemplate = true;

            PresentationType presentationType = PresentationType.Graph;

            string referenceObject = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());
            // VerticalBreak is converted to decimal, with 0.0 passed as the fallback.
            decimal verticalBreak = Convert.ToDecimal(this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.VerticalBreak, 0.0));
            DrawingAlignment drawingAlignment = this.GetDrawingAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);

            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            xmlReader.ReadStartElement(XmlTag.GraphItem.ToString());

            // Child order is Legend (optional), YPos, XPos, then an optional GroupBy.
            FixedLegendLine legend = this.GetLineLegend(xmlReader);

            LogProperty depth = this.GetDepthProperty(xmlReader, XmlTag.YPos, referenceObject);

            ExpressionContainer expression;
            string XPos = this.GetXPosition(xmlReader, XmlTag.XPos, referenceObject, out expression);

            string groupBy = null;
            if (xmlReader.IsStartElement(XmlTag.GroupBy.ToString()))
            {
                // GroupBy may name a different reference object in its own attribute, which must
                // be read before ReadStartElement moves off the tag.
                string groupByRef = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());

                xmlReader.ReadStartElement(XmlTag.GroupBy.ToString());
                groupBy = xmlReader.ReadString();
                xmlReader.ReadEndElement();

                // Without that attribute, the group-by property belongs to the item's own
                // reference. With it, the property is filed under the other reference inside this
                // item's EntityLookup, which the indexer can reach because of the registration
                // above.
                if (string.IsNullOrWhiteSpace(groupByRef))
                {
                    this.AddProperty(referenceObject, groupBy);
                }
                else
                {
                    _distinctReferences[referenceObject].AddProperty(groupByRef, groupBy, null); ;
                }
            }

            xmlReader.ReadEndElement();

            TemplateGraphLinearItem templateItem = new TemplateGraphLinearItem
            {
                ReferenceObject = referenceObject,
                PresentationType = presentationType,
                Expression = expression,
                XPos = XPos,
                YPos = depth,
                Legend = legend,
                GroupBy = groupBy,
                DrawingAlignment = drawingAlignment,
                VerticalBreak = verticalBreak
            };

            return templateItem;
        }

        /// <summary>
        /// Unlike the line graph, the legend is optional and stays null when absent, ShowLegend
        /// takes whatever GetBooleanAttribute writes, and the template is not flagged as a graph
        /// template.
        /// </summary>
        private TemplateGraphScatterItem GetScatterGraphItem(XmlReader xmlReader)
        {
            PresentationType presentationType = PresentationType.ScatterGraph;

            string referenceObject = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());

            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            xmlReader.ReadStartElement(XmlTag.ScatterPlotItem.ToString());

            ScalingParameter scale = null;
            string pointVectorValue = null;

            FixedLegendSymbol legend = null;
            if (xmlReader.IsStartElement(XmlTag.Legend.ToString()))
            {
                legend = new FixedLegendSymbol();
                // The symbol legend gets the template's DataReader, the same object whose
                // PointVectorReader collects vector keys in GetVectorSymbol.
                legend.DataReader = _template.DataReader;
                legend.TextPresentation = this.GetTextPresentation(xmlReader);

                bool showLegend = false;
                this.GetBooleanAttribute(xmlReader, XmlTemplateAttribute.ShowLegend, out showLegend);
                legend.ShowLegend = showLegend;
                legend.Settings = this.GetLegendItemSettings(xmlReader);

                xmlReader.ReadStartElement(XmlTag.Legend.ToString());

                // Within Legend, Text comes before PointVector, and both are optional.
                if (xmlReader.IsStartElement(XmlTag.Text.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Text.ToString());
                    legend.Text = xmlReader.ReadString();
                    xmlReader.ReadEndElement();
                }

                if (xmlReader.IsStartElement(XmlTag.PointVector.ToString()))
                {
                    // scale and pointVectorValue are locals shared across the method, so a
                    // legend-level PointVector also becomes the item's value unless an item-level
                    // one follows.
                    this.GetVectorSymbol(xmlReader, out scale, out pointVectorValue);
                    legend.PointVectorValue = pointVectorValue;
                    legend.Scale = scale;

                }

                xmlReader.ReadEndElement();
            }

            //depth entry
            LogProperty depth = this.GetDepthProperty(xmlReader, XmlTag.YPos, referenceObject);

            //xpos expression
            string XPos = null;

            //expression on x position 
            ExpressionContainer expression = null;
            bool evaluate = false;
            // Makes the same choice as GetXPosition, written out inline. An Evaluate attribute set
            // to true makes XPos an expression; otherwise its text is a property name registered
            // on the reference.
            this.GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Evaluate, out evaluate);
            if (evaluate)
            {
                expression = this.GetElementExpression(xmlReader, XmlTag.XPos.ToString(), referenceObject);
            }
            else
            {
                xmlReader.ReadStartElement(XmlTag.XPos.ToString());
                XPos = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                this.AddProperty(referenceObject, XPos);
            }

            //every tag can have it own way to inform data for pointvector 
            if (xmlReader.IsStartElement(XmlTag.PointVector.ToString()))
            {
                this.GetVectorSymbol(xmlReader, out scale, out pointVectorValue);

                if (legend != null)
                {
                    if (legend?.PointVectorValue == null)
                    {
                        legend.PointVectorValue = pointVectorValue;
                        legend.Scale = scale;
                    }
                }
            }

            xmlReader.ReadEndElement();

            TemplateGraphScatterItem templateItem = new TemplateGraphScatterItem
            {
                ReferenceObject = referenceObject,
                PresentationType = presentationType,
                XPos = XPos,
                YPos = depth,
                Scale = scale,
                Legend = legend,
                PointVectorValue = pointVectorValue,
                Expression = expression
            };

            return templateItem;
        }

        /// <summary>
        /// Expects the reader on a PointVector start tag. ScaleX and ScaleY come from its
        /// attributes, ReadString takes its text, and ReadEndElement consumes the closing tag.
        /// Every value read is added to PointVectorConstantKeys, even one that a later PointVector
        /// replaces on the item.
        /// </summary>
        private void GetVectorSymbol(XmlReader xmlReader, out ScalingParameter scale, out string value)
        {
            scale = this.GetScale(xmlReader);
            value = xmlReader.ReadString();
            xmlReader.ReadEndElement();
            _template.DataReader.PointVectorReader.PointVectorConstantKeys.Add(value);
        }

        /// <summary>
        /// Returns null when neither scale is above zero. When at least one is, a zero on the other
        /// axis becomes 1. For example, ScaleX 2 with ScaleY 0 gives (2, 1), ScaleX 0 with ScaleY
        /// 0.5 gives (1, 0.5), and 0 with 0 gives null.
        /// </summary>
        private ScalingParameter GetScale(XmlReader xmlReader)
        {
            ScalingParameter returnValue = null;
            double x = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.ScaleX, 0);

            double y = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.ScaleY, 0);

            if (x > 0 || y > 0)
            {

                if (x == 0)
                {
                    x = 1;
                }

                if (y == 0)
                {
                    y = 1;
                }

                returnValue = new ScalingParameter(x, y);
            }

            return returnValue;
        }

        /// <summary>
        /// The order argument is passed by reference but is only copied into the item here.
        /// Attributes are matched by walking them with MoveToNextAttribute, so they may appear in
        /// any order; names are compared exactly.
        /// </summary>
        private TemplateShiftItem GetShiftItem(XmlReader xmlReader, ref int order)
        {
            PresentationType presentationType = PresentationType.Text;
            // A missing ReferenceObject leaves the empty string, which is then registered and used
            // as a key like any other name.
            string referenceObject = String.Empty;

            //read the attributes of the tag
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.Name == XmlTemplateAttribute.ReferenceObject.ToString())
                {
                    referenceObject = xmlReader.Value;
                }
                else if (xmlReader.Name == XmlTemplateAttribute.Type.ToString())
                {
                    presentationType = (PresentationType)Enum.Parse(typeof(PresentationType), xmlReader.Value);
                }
            }

            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            // The attribute loop leaves the reader on an attribute node. ReadStartElement first
            // moves back to the owning element through MoveToContent, so the start tag is still
            // consumed.
            xmlReader.ReadStartElement();

            LogProperty depth = null;
            // Children are Depth, Evaluate and Reference, each optional but in that order; a
            // missing Depth leaves the item's Depth null.
            if (xmlReader.IsStartElement(XmlTag.Depth.ToString()))
            {
                depth = this.GetDepthProperty(xmlReader, XmlTag.Depth, referenceObject);
            }

            ExpressionContainer expression = null;

            //id expression
            if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
            {
                expression = this.GetExpression(xmlReader, referenceObject);
            }

            string referenceProperty = null;
            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                referenceProperty = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                this.AddProperty(referenceObject, referenceProperty);
            }
            xmlReader.ReadEndElement();

            TemplateShiftItem templateItem = new TemplateShiftItem
            {
                ReferenceObject = referenceObject,
                Depth = depth,
                Order = order,
                ReferenceProperty = referenceProperty,
                PresentationType = presentationType,
                Expression = expression
            };

            return templateItem;
        }

        /// <summary>
        /// Reads attributes the same way as GetShiftItem, with two more. AddLine is parsed by
        /// Boolean.Parse, which throws on anything other than true or false in any case.
        /// VerticalAlignment defaults to Exact and goes through a case-sensitive Enum.Parse.
        /// </summary>
        private ITemplateListItem GetSingleDepthRelatedItem(XmlReader xmlReader, int order)
        {
            bool addLine = false;
            PresentationType presentationType = PresentationType.Text;
            DataVerticalAlignment verticalAlignment = DataVerticalAlignment.Exact;
            string referenceObject = String.Empty;
            //read the attributes of the tag
            while (xmlReader.MoveToNextAttribute())
            {
                if (xmlReader.Name == XmlTemplateAttribute.ReferenceObject.ToString())
                {
                    referenceObject = xmlReader.Value;
                }
                else if (xmlReader.Name == XmlTemplateAttribute.Type.ToString())
                {
                    presentationType = (PresentationType)Enum.Parse(typeof(PresentationType), xmlReader.Value);
                }
                else if (xmlReader.Name == XmlTemplateAttribute.AddLine.ToString())
                {
                    addLine = Boolean.Parse(xmlReader.Value);
                }
                else if (xmlReader.Name == XmlTemplateAttribute.VerticalAlignment.ToString())
                {
                    verticalAlignment = (DataVerticalAlignment)Enum.Parse(typeof(DataVerticalAlignment), xmlReader.Value);
                }
            }

            if (!_distinctReferences.ContainsKey(referenceObject))
            {
                _distinctReferences.Add(referenceObject, new EntityLookup());
            }

            xmlReader.ReadStartElement();

            // Child order is Splitters and LinkedInnerItems (both optional), Depth, then optional
            // Evaluate, Reference and AggregateEvaluate.
            List<ISplitter> splitters = null;
            if (xmlReader.IsStartElement(XmlTag.Splitters.ToString()))
            {
                splitters = this.GetSplitters(xmlReader);
            }

            List<ITemplateListItem> innerItems = null;
            if (xmlReader.IsStartElement(XmlTag.LinkedInnerItems.ToString()))
            {
                // Inner items are read between the wrapper's tags with this item's reference name
                // passed down; an absent wrapper leaves InnerList null rather than empty.
                xmlReader.ReadStartElement(XmlTag.LinkedInnerItems.ToString());
                innerItems = this.GetLinkedTemplateItems(xmlReader, referenceObject);
                xmlReader.ReadEndElement();
            }

            // GetDepthProperty is called unconditionally here, whereas GetShiftItem first checks
            // for a Depth element.
            LogProperty depth = this.GetDepthProperty(xmlReader, XmlTag.Depth, referenceObject);

            ExpressionContainer expression = null;
            if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
            {
                expression = this.GetExpression(xmlReader, referenceObject);
            }

            string referenceProperty = null;
            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                referenceProperty = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                this.AddProperty(referenceObject, referenceProperty);
            }

            ExpressionContainer aggregateExpression = null;
            if (xmlReader.IsStartElement(XmlTag.AggregateEvaluate.ToString()))
            {
                aggregateExpression = this.GetElementExpression(xmlReader, XmlTag.AggregateEvaluate.ToString(),
                    referenceObject);
            }

            xmlReader.ReadEndElement();

            // Returned through the ITemplateListItem interface so it can sit in the same lists as
            // the items from GetLinkedTemplateItems.
            TemplateSingleDepthRelatedItem templateItem = new TemplateSingleDepthRelatedItem
            {
                ReferenceObject = referenceObject,
                Depth = depth,
                Order = order,
                ReferenceProperty = referenceProperty,
                AddLine = addLine,
                VerticalAligment = verticalAlignment,
                PresentationType = presentationType,
                Splitters = splitters,
                InnerList = innerItems,
                Expression = expression,
                AggregateExpression = aggregateExpression
            };

            return templateItem;
        }

    }
}
