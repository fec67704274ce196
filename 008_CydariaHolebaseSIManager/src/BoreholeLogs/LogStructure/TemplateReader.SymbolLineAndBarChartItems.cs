/*
 * Turns XML template segments for point symbols, linear point symbols, horizontal lines, angled
 * lines and depth-related bar charts into template item objects. Each item reader expects the
 * XmlReader on the item's start element. It reads that element's attributes first, because
 * ReadStartElement moves past them, then consumes optional children in a fixed order and ends on
 * the item's end tag so the caller resumes at the next sibling. The item readers register their
 * ReferenceObject in _distinctReferences, and AddProperty records every property name they meet
 * under that key. Bar chart reading also expands one Legend element into one legend per
 * classification theme.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    /// <summary>
    /// Parses and creates a borehole log template from an xml file
    /// </summary>
    public partial class TemplateReader
    {
        #region Symbol Items

        /// <summary>
        /// Reads a Point Symbol xml segment
        /// </summary>
        private ITemplateListItem GetPointSymbolItem(XmlReader xmlReader)
        {
            // Starts as a Point symbol; Type changes only if the Type attribute parses.
            var pointSymbol = new TemplatePointSymbolItem
            {
                PresentationType = PresentationType.PointSymbol,
                Type = SymbolType.Point
            };

            // Attributes must be read before ReadStartElement, because afterwards the reader sits
            // on child content.
            pointSymbol.ReferenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            // Registration must come before AddProperty, which indexes _distinctReferences by this
            // key directly; repeated keys reuse the first EntityLookup.
            if (!_distinctReferences.ContainsKey(pointSymbol.ReferenceObject))
            {
                _distinctReferences.Add(pointSymbol.ReferenceObject, new EntityLookup());
            }

            SymbolType type;
            // A missing attribute gives null, TryParse returns false and the Point default stays.
            if (Enum.TryParse(xmlReader[XmlTemplateAttribute.Type.ToString()], out type))
            {
                pointSymbol.Type = type;
            }

            // Throws XmlException if the current element is not PointSymbol.
            xmlReader.ReadStartElement(XmlTag.PointSymbol.ToString());

            // Children are matched in this order: BordersStyle, Style, Depth, Evaluate, Reference.
            // A child out of that order is not read here, and the final ReadEndElement then fails
            // on it.
            if (xmlReader.IsStartElement(XmlTag.BordersStyle.ToString()))
            {
                // Borders come from BordersStyle's attributes; the start/end pair that follows
                // then steps over the element.
                pointSymbol.Borders = GetBordersPresentation(xmlReader);
                xmlReader.ReadStartElement(XmlTag.BordersStyle.ToString());
                xmlReader.ReadEndElement();
            }

            if (xmlReader.IsStartElement(XmlTag.Style.ToString()))
            {
                // GetSymbolStyle consumes the Style element itself.
                pointSymbol.Style = GetSymbolStyle(xmlReader);
            }

            // Depth is resolved against the same ReferenceObject, so its fields belong to that
            // entity.
            pointSymbol.Depth = GetDepthProperty(xmlReader, XmlTag.Depth, pointSymbol.ReferenceObject);

            ExpressionContainer expression = null;
            if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
            {
                pointSymbol.Expression = expression = GetExpression(xmlReader, pointSymbol.ReferenceObject);
            }

            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                // The Reference text is a property name, registered under the ReferenceObject so
                // that field is requested for this item.
                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                pointSymbol.Property = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                AddProperty(pointSymbol.ReferenceObject, pointSymbol.Property);
            }

            // Consumes the PointSymbol end tag.
            xmlReader.ReadEndElement();
            return pointSymbol;
        }

        /// <summary>
        /// Reads a LinearPointSymbol xml segment
        /// </summary>
        private ITemplateListItem GetLinearPointSymbolItem(XmlReader xmlReader)
        {
            // Unlike the point symbol, no default Type is set here, so a missing or unparsable
            // Type attribute leaves the item's own initial value.
            var linearPointSymbol = new TemplateLinearPointSymbolItem
            {
                PresentationType = PresentationType.PointSymbol
            };

            linearPointSymbol.ReferenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            if (!_distinctReferences.ContainsKey(linearPointSymbol.ReferenceObject))
            {
                _distinctReferences.Add(linearPointSymbol.ReferenceObject, new EntityLookup());
            }

            SymbolType type;
            if (Enum.TryParse(xmlReader[XmlTemplateAttribute.Type.ToString()], out type))
            {
                linearPointSymbol.Type = type;
            }

            SymbolMode symbolMode;
            // The result is ignored; on failure TryParse leaves default(SymbolMode), the enum's
            // zero value, and that is still assigned to Mode.
            Enum.TryParse(xmlReader.GetAttribute(XmlTemplateAttribute.Mode.ToString()), out symbolMode);
            linearPointSymbol.Mode = symbolMode;

            // Throws XmlException unless the current element is LinearPointSymbol.
            xmlReader.ReadStartElement(XmlTag.LinearPointSymbol.ToString());

            if (xmlReader.IsStartElement(XmlTag.BordersStyle.ToString()))
            {
                linearPointSymbol.Borders = GetBordersPresentation(xmlReader);
                xmlReader.ReadStartElement(XmlTag.BordersStyle.ToString());
                xmlReader.ReadEndElement();
            }

            if (xmlReader.IsStartElement(XmlTag.Style.ToString()))
            {
                linearPointSymbol.Style = GetSymbolStyle(xmlReader);
            }

            // Top must come before Base; both are tied to the ReferenceObject.
            linearPointSymbol.TopDepth = GetDepthProperty(xmlReader, XmlTag.Top, linearPointSymbol.ReferenceObject);
            linearPointSymbol.BaseDepth = GetDepthProperty(xmlReader, XmlTag.Base, linearPointSymbol.ReferenceObject);

            ExpressionContainer expression = null;
            if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
            {
                linearPointSymbol.Expression = expression = GetExpression(xmlReader, linearPointSymbol.ReferenceObject);
            }

            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                linearPointSymbol.Property = xmlReader.ReadString();
                xmlReader.ReadEndElement();
                // Same registration as for the point symbol: the Reference text becomes a required
                // field of the entity.
                AddProperty(linearPointSymbol.ReferenceObject, linearPointSymbol.Property);
            }

            xmlReader.ReadEndElement();
            return linearPointSymbol;
        }

        /// <summary>
        /// Reads a Symbol Style xml segment
        /// </summary>
        private Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles.SymbolStyle GetSymbolStyle(XmlReader xmlReader)
        {
            // Built entirely from attributes of the Style element; Style has no child content of
            // its own.
            var symbolStyle = new SymbolStyle();

            Cells.HorizontalContentAlignment horizontalAlignment;
            // A missing or unknown value leaves the enum's zero value, assigned below anyway.
            Enum.TryParse
            (
                xmlReader.GetAttribute(XmlTemplateAttribute.HorizontalAlignment.ToString()),
                out horizontalAlignment
            );

            VerticalContentAlignment verticalAlignment;
            Enum.TryParse
            (
                xmlReader.GetAttribute(XmlTemplateAttribute.VerticalAlignment.ToString()),
                out verticalAlignment
            );

            // Missing padding attributes default to 0.
            double verticalPadding = GetNumericAttribute(xmlReader, XmlTemplateAttribute.VerticalPadding, 0);
            double horizontalPadding = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HorizontalPadding, 0);

            // Scale is read from the same Style attributes.
            var scale = GetScale(xmlReader);

            // DesiredWidth is set only for positive widths; for example Width="0" or Width="-5"
            // leaves it at the style's default.
            double width = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width, 0);
            if (width > 0d)
            {
                symbolStyle.DesiredWidth = width;
            }

            symbolStyle.VerticalAlignment = verticalAlignment;
            symbolStyle.HorizontalAlignment = horizontalAlignment;
            symbolStyle.HorizontalPadding = horizontalPadding;
            symbolStyle.VerticalPadding = verticalPadding;
            symbolStyle.Scale = scale;

            // With all values taken from attributes, the Style start and end tags are stepped over
            // so the reader lands on the next sibling.
            xmlReader.ReadStartElement(XmlTag.Style.ToString());
            xmlReader.ReadEndElement();
            return symbolStyle;
        }

        #endregion

        #region Line Items

        /// <summary>
        /// Reads a Horizontal Line xml segment
        /// </summary>
        private ITemplateListItem GetHorizontalLineItem(XmlReader xmlReader)
        {
            // Unlike the symbol readers, no PresentationType is set here.
            var horizontalLine = new TemplateHorizontalLineItem();

            horizontalLine.ReferenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            if (!_distinctReferences.ContainsKey(horizontalLine.ReferenceObject))
            {
                _distinctReferences.Add(horizontalLine.ReferenceObject, new EntityLookup());
            }

            // ReadStartElement without a name accepts whatever element the reader is on; the tag
            // is not checked here.
            xmlReader.ReadStartElement();

            // Children are matched in the order DepthRelatedItemStyle, LineStyle, Depth.
            if (xmlReader.IsStartElement(XmlTag.DepthRelatedItemStyle.ToString()))
            {
                // The style is resolved against the line's ReferenceObject, like the depth.
                horizontalLine.Style = GetDepthRelatedItemsStyle(xmlReader, horizontalLine.ReferenceObject);
            }

            if (xmlReader.IsStartElement(XmlTag.LineStyle.ToString()))
            {
                // The pen comes from LineStyle's attributes; the element is then stepped over.
                horizontalLine.Pen = GetPen(xmlReader);
                xmlReader.ReadStartElement(XmlTag.LineStyle.ToString());
                xmlReader.ReadEndElement();
            }

            horizontalLine.Depth = GetDepthProperty(xmlReader, XmlTag.Depth, horizontalLine.ReferenceObject);

            // Consumes the item's end tag.
            xmlReader.ReadEndElement();
            return horizontalLine;
        }

        /// <summary>
        /// Reads a Line By Angle xml segment
        /// </summary>
        private ITemplateListItem GetLineByAngleItem(XmlReader xmlReader)
        {
            var lineByAngle = new TemplateLineByAngleItem();

            lineByAngle.ReferenceObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            if (!_distinctReferences.ContainsKey(lineByAngle.ReferenceObject))
            {
                _distinctReferences.Add(lineByAngle.ReferenceObject, new EntityLookup());
            }

            // Like the horizontal line, no tag name is checked when entering the element.
            xmlReader.ReadStartElement();

            if (xmlReader.IsStartElement(XmlTag.LineStyle.ToString()))
            {
                lineByAngle.Pen = GetPen(xmlReader);
                xmlReader.ReadStartElement(XmlTag.LineStyle.ToString());
                xmlReader.ReadEndElement();
            }

            // Top and Base must appear in that order, after any LineStyle.
            lineByAngle.TopDepth = GetDepthProperty(xmlReader, XmlTag.Top, lineByAngle.ReferenceObject);
            lineByAngle.BaseDepth = GetDepthProperty(xmlReader, XmlTag.Base, lineByAngle.ReferenceObject);

            // Angle is required: ReadStartElement throws XmlException if the next element is not
            // Angle.
            xmlReader.ReadStartElement(XmlTag.Angle.ToString());
            // The Angle text is a property name, not a number, so it is registered with
            // AddProperty like a Reference.
            lineByAngle.Angle = xmlReader.ReadString();
            xmlReader.ReadEndElement();
            AddProperty(lineByAngle.ReferenceObject, lineByAngle.Angle);

            // Consumes the item's end tag.
            xmlReader.ReadEndElement();
            return lineByAngle;
        }

        #endregion

        /// <summary>
        /// Reads a barchart legend from an xml file
        /// </summary>
        private FixedLegendBarChart GetBarchartLegend(XmlReader xmlReader)
        {
            // Width and Height default to 0 when absent.
            var legend = new FixedLegendBarChart();
            legend.Width = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width, 0d);
            legend.Height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height, 0d);
            legend.TextPresentation = GetTextPresentation(xmlReader);

            // ShowLegend is assigned true up front because a failed TryParse sets the local to
            // false; legend.ShowLegend changes only when the attribute parses, e.g. "False".
            bool showLegend = true;
            legend.ShowLegend = showLegend;
            if (Boolean.TryParse(xmlReader[XmlTemplateAttribute.ShowLegend.ToString()], out showLegend))
            {
                legend.ShowLegend = showLegend;
            }

            // Settings, text presentation and size all come from attributes of the Legend element.
            legend.Settings = GetLegendItemSettings(xmlReader);

            // Throws unless the current element is Legend; its only recognised child is an
            // optional Text.
            xmlReader.ReadStartElement(XmlTag.Legend.ToString());
            if (xmlReader.IsStartElement(XmlTag.Text.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Text.ToString());
                legend.Text = xmlReader.ReadString();
                xmlReader.ReadEndElement();
            }
            // Consumes the Legend end tag.
            xmlReader.ReadEndElement();

            return legend;
        }

        /// <summary>
        /// Reads a depth related barchart from an xml file
        /// </summary>
        private TemplateDepthRelatedBarChartItem GetDepthRelatedBarChartItem(XmlReader xmlReader, out List<FixedLegendBarChart> barchartLegends)
        {
            // Stays null unless a Legend child is present.
            barchartLegends = null;

            var barchartItem = new TemplateDepthRelatedBarChartItem();

            barchartItem.PresentationType = PresentationType.BarChart;

            string refObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            barchartItem.ReferenceObject = refObject;

            // Invert changes only when the attribute is present and parses.
            bool invert = false;
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Invert, out invert))
            {
                barchartItem.Invert = invert;
            }

            // Graphics and drawing alignment come from attributes, so they must be read before the
            // start tag is consumed.
            barchartItem.CellGraphics = GetCellGraphics(xmlReader);
            barchartItem.DrawingAlignment = GetDrawingAlignment(xmlReader, XmlTemplateAttribute.DrawingAlignment);

            // Registered before any AddProperty call below that uses refObject.
            if (!_distinctReferences.ContainsKey(refObject))
            {
                _distinctReferences.Add(refObject, new EntityLookup());
            }

            // Legend, if present, must be the first child, ahead of the classification.
            xmlReader.ReadStartElement(XmlTag.DepthRelatedBarChart.ToString());
            FixedLegendBarChart legend = null;
            if (xmlReader.IsStartElement(XmlTag.Legend.ToString()))
            {
                legend = GetBarchartLegend(xmlReader);
                // The legend shares the bar's CellGraphics object.
                legend.Graphics = barchartItem.CellGraphics;
            }

            // Read whether or not a legend exists; a null result means no themes.
            barchartItem.Classification = GetBarchartClassification(xmlReader, refObject);

            if (legend != null)
            {
                // With a classification of three themes, the list gets three clones, each with
                // that theme's graphics and legend text, and the original legend is not added.
                // Zero themes give an empty list, not null. Without a classification the single
                // legend is used as is.
                barchartLegends = new List<FixedLegendBarChart>();

                if (barchartItem.Classification != null)
                {
                    foreach (var theme in barchartItem.Classification.Themes)
                    {
                        // Each clone starts from the legend's settings; only Graphics and Text are
                        // replaced per theme.
                        var newLegend = legend.LegendClone() as FixedLegendBarChart;
                        newLegend.Graphics = theme.CellGraphics;
                        newLegend.Text = theme.Legend;
                        barchartLegends.Add(newLegend);
                    }
                }
                else
                {
                    barchartLegends.Add(legend);
                }
            }

            // The remaining children are read until the end tag. Each pass tests the tags in a
            // fixed sequence, so children already in that order are consumed in one pass and
            // others in later passes. A repeated child overwrites the earlier value, e.g. with two
            // Min elements the second wins.
            while (xmlReader.IsStartElement())
            {
                if (xmlReader.IsStartElement(XmlTag.Top.ToString()))
                {
                    // Top and Base are resolved against the bar's ReferenceObject.
                    barchartItem.TopDepth = GetDepthProperty(xmlReader, XmlTag.Top, barchartItem.ReferenceObject);
                }

                if (xmlReader.IsStartElement(XmlTag.Base.ToString()))
                {
                    barchartItem.BaseDepth = GetDepthProperty(xmlReader, XmlTag.Base, barchartItem.ReferenceObject);
                }

                if (xmlReader.IsStartElement(XmlTag.FixedBarHeight.ToString()))
                {
                    // Only the text content is used; it is parsed through
                    // GBCultureDoubleConverter.
                    xmlReader.ReadStartElement(XmlTag.FixedBarHeight.ToString());
                    string barHeight = xmlReader.ReadString();
                    double fixedBarHeight = 0;
                    GBCultureDoubleConverter.TryParse(barHeight, out fixedBarHeight);
                    barchartItem.FixedBarHeight = fixedBarHeight;
                    xmlReader.ReadEndElement();
                }

                if (xmlReader.IsStartElement(XmlTag.LabelSource.ToString()))
                {
                    // One bucket per vertical alignment, indexed by the alignment's integer value.
                    // Only a run of consecutive LabelSource elements is collected into one array.
                    var labels = new[] { new LinkedList<BarChartLabel>(), new LinkedList<BarChartLabel>(), new LinkedList<BarChartLabel>() };// LabelLocations include middle

                    // A later, separate run of LabelSource elements builds a new array that
                    // replaces Labels.
                    while (xmlReader.IsStartElement(XmlTag.LabelSource.ToString()))
                    {
                        var barchartLabel = new BarChartLabel();
                        barchartLabel.TextPresentation = GetTextPresentation(xmlReader);
                        // The location is a horizontal alignment, while the bucket below is chosen
                        // by the vertical text alignment.
                        barchartLabel.LabelLocation = GetHorizontalTextAlignment(xmlReader, XmlTemplateAttribute.LabelLocation);

                        xmlReader.ReadStartElement(XmlTag.LabelSource.ToString());
                        // A label takes its text from either a Reference field or an Evaluate
                        // expression; with neither it keeps only its presentation.
                        if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
                        {
                            xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                            barchartLabel.Reference = xmlReader.ReadString();
                            AddProperty(refObject, barchartLabel.Reference);
                            xmlReader.ReadEndElement();
                        }
                        else if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
                        {
                            ExpressionContainer expression = null;
                            expression = GetExpression(xmlReader, refObject);
                            barchartLabel.Expression = expression;
                        }
                        // Consumes the LabelSource end tag.
                        xmlReader.ReadEndElement();
                        // AddLast keeps document order within each bucket; the buckets are then
                        // joined Top, Centre, Bottom.
                        labels[(int)barchartLabel.TextPresentation.VerticalTextAlignment].AddLast(barchartLabel);
                    }
                    // adds top first
                    barchartItem.Labels = labels[(int)VerticalContentAlignment.Top].Concat(
                                          labels[(int)VerticalContentAlignment.Centre].Concat(
                                             labels[(int)VerticalContentAlignment.Bottom])).ToArray();
                }

                // Value names the property the bar reads and is registered as a required field.
                if (xmlReader.IsStartElement(XmlTag.Value.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Value.ToString());
                    barchartItem.Value = xmlReader.ReadString();
                    AddProperty(refObject, barchartItem.Value);
                    xmlReader.ReadEndElement();
                }

                // This Evaluate belongs to the bar itself, apart from any Evaluate inside a
                // LabelSource.
                if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
                {
                    ExpressionContainer expression = null;
                    expression = GetExpression(xmlReader, refObject);
                    barchartItem.Expression = expression;
                }

                if (xmlReader.IsStartElement(XmlTag.XOffset.ToString()))
                {
                    // default to false to be backwards compatible
                    bool useExpression = false;
                    // With Evaluate set, the whole XOffset element is handed to
                    // GetElementExpression. Otherwise its text is a property name stored in
                    // xOffset and registered.
                    GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Evaluate, out useExpression);
                    if (useExpression)
                    {
                        ExpressionContainer xOffsetExpression = GetElementExpression(xmlReader, XmlTag.XOffset.ToString(), refObject);
                        barchartItem.XOffsetExpression = xOffsetExpression;
                    }
                    else
                    {
                        xmlReader.ReadStartElement(XmlTag.XOffset.ToString());
                        barchartItem.xOffset = xmlReader.ReadString();
                        AddProperty(refObject, barchartItem.xOffset);
                        xmlReader.ReadEndElement();
                    }
                }

                // Min and Max are set only when their text parses; otherwise the item's own values
                // stay.
                if (xmlReader.IsStartElement(XmlTag.Min.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Min.ToString());
                    double min;
                    if (GBCultureDoubleConverter.TryParse(xmlReader.ReadString(), out min))
                    {
                        barchartItem.Min = min;
                    }
                    xmlReader.ReadEndElement();
                }

                if (xmlReader.IsStartElement(XmlTag.Max.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Max.ToString());
                    double max;
                    if (GBCultureDoubleConverter.TryParse(xmlReader.ReadString(), out max))
                    {
                        barchartItem.Max = max;
                    }
                    xmlReader.ReadEndElement();
                }

                // Any unrecognised child is skipped. Without this, IsStartElement would stay true
                // with nothing consumed and the loop would never end.
                if (xmlReader.IsStartElement() &&
                    !new[] { XmlTag.Top, XmlTag.Base, XmlTag.FixedBarHeight, XmlTag.LabelSource, XmlTag.Value, XmlTag.Evaluate, XmlTag.XOffset, XmlTag.Min, XmlTag.Max }
                        .Any(tag => xmlReader.IsStartElement(tag.ToString())))
                {
                    xmlReader.Skip();
                }
            }

            // Consumes the DepthRelatedBarChart end tag.
            xmlReader.ReadEndElement();
            return barchartItem;
        }

        /// <summary>
        /// The key may be an alias or an entity: the EntityLookup first resolves it to an entity
        /// name, then records the property against that entity and the original key. The key must
        /// already be registered.
        /// </summary>
        private void AddProperty(string aliasOrEntity, string reference)
        {
            var entity = _distinctReferences[aliasOrEntity].GetEntityName(aliasOrEntity);
            _distinctReferences[aliasOrEntity].AddProperty(entity, reference, aliasOrEntity);
        }

        /// <summary>
        /// Reads CellGraphics from an xml file
        /// </summary>
        private CellGraphics GetCellGraphics(XmlReader xmlReader)
        {
            // Reads attributes only and leaves the reader where it is.
            string backgroundColour = xmlReader.GetAttribute(XmlTemplateAttribute.BackgroundColour.ToString());

            var cellGraphics =
            new CellGraphics
            {
                BackgroundBrush = PenBuilder.GetColour(backgroundColour),
                ForegroundHatch = GetHatchPattern(xmlReader, XmlTemplateAttribute.ForegroundHatch),
                Borders = GetBordersPresentation(xmlReader)
            };

            return cellGraphics;
        }

        /// <summary>
        /// Dispatches on the current element: a Reference element becomes a field item, an Evaluate
        /// element becomes an expression item, and anything else returns null without moving the
        /// reader.
        /// </summary>
        private TemplateListReferenceItem GetNonDepthRelatedItem(XmlReader xmlReader)
        {
            if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
            {
                return GetTemplateListReferenceItem(xmlReader);
            }
            else if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
            {
                // In this branch refObject is not added to _distinctReferences here, unlike the
                // Reference path.
                string refObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
                var expression = GetExpression(xmlReader, refObject);
                // The template's DataReader is attached so the item can fetch its own value.
                return new TemplateListReferenceItem()
                {
                    ReferenceObject = refObject,
                    Expression = expression,
                    DataReader = _template.DataReader
                };
            }
            return null;
        }

        /// <summary>
        /// Reads a nondepth related item's reference item
        /// </summary>
        private TemplateListReferenceItem GetTemplateListReferenceItem(XmlReader xmlReader)
        {
            // Registered before AddProperty uses the key.
            string refObject = xmlReader[XmlTemplateAttribute.ReferenceObject.ToString()];
            if (!_distinctReferences.ContainsKey(refObject))
            {
                _distinctReferences.Add(refObject, new EntityLookup());
            }
            // Enters the current element without a name check; its text content is the field name.
            xmlReader.ReadStartElement();
            string reference = xmlReader.ReadString();
            xmlReader.ReadEndElement();
            AddProperty(refObject, reference);
            // The item carries the field name and the template's DataReader.
            return new TemplateListReferenceItem { DataReader = _template.DataReader, ReferenceObject = refObject, ReferenceField = reference };
        }
    }
}
