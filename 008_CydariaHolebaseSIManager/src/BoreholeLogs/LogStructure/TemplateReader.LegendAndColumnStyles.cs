/*
 * Reads parts of a borehole log template from a forward-only XmlReader into model objects: legend
 * settings and padding, bar chart classifications with their range or text themes, data column
 * styles, column footers and fixed horizontal scales. The methods read an element's attributes
 * while the reader sits on its start tag, step inside with ReadStartElement, read children in the
 * order the code expects, and leave with ReadEndElement, so the caller resumes after the element.
 * Attribute parsing is lenient: a missing or unparsable value keeps a default rather than failing.
 * Nested content goes to shared helpers such as GetPen, GetTextPresentation,
 * GetBordersPresentation, GetCellGraphics and GetTemplateItemForHeaders, and bar chart reference
 * properties are recorded through AddProperty.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class TemplateReader
    {
        /// <summary>
        /// Builds LegendSettings from the current LegendSettings element. Orientation, alignment
        /// and padding come from its attributes and must be read before the reader steps inside;
        /// item settings come from its children. An attribute that is missing or does not name an
        /// enum member exactly (generic Enum.TryParse is case-sensitive, though numeric strings
        /// also parse) leaves the LegendSettings default in place.
        /// </summary>
        private LegendSettings GetLegendSettings(XmlReader xmlReader)
        {
            LegendSettings legendSettings = new LegendSettings();

            // legend orientation
            string xmlValue = xmlReader[XmlTemplateAttribute.Orientation.ToString()];
            // TryParse overwrites this initial value even when it fails, so only a successful
            // parse is copied into the settings.
            LegendOrientation orientation = LegendOrientation.Vertical;
            if (Enum.TryParse(xmlValue, out orientation))
            {
                legendSettings.Orientation = orientation;
            }

            // vertical align
            xmlValue = xmlReader[XmlTemplateAttribute.VerticalAlignment.ToString()];
            VerticalContentAlignment vAlign = VerticalContentAlignment.Centre;
            if (Enum.TryParse(xmlValue, out vAlign))
            {
                legendSettings.VerticalAlignment = vAlign;
            }

            // horizontal align
            xmlValue = xmlReader[XmlTemplateAttribute.HorizontalAlignment.ToString()];
            HorizontalContentAlignment hAlign = HorizontalContentAlignment.Centre;
            if (Enum.TryParse(xmlValue, out hAlign))
            {
                legendSettings.HorizontalAlignment = hAlign;
            }

            // Padding is null when the attribute is absent, and it has to be read here because
            // ReadStartElement below moves off the tag that holds it.
            legendSettings.Padding = this.GetPadding(xmlReader);

            xmlReader.ReadStartElement(XmlTag.LegendSettings.ToString());
            legendSettings.ItemSettings = this.GetLegendItemsSettings(xmlReader);
            xmlReader.ReadEndElement();

            return legendSettings;
        }

        /// <summary>
        /// Parses the comma-separated Padding attribute and returns null when it is missing or
        /// blank. One value sets all four sides. Two values set Left and Right from the first and
        /// Top and Bottom from the second. Four values set Left, Top, Right and Bottom. Any other
        /// count gives a Padding with its defaults untouched. For example, "3,5" gives Left = Right
        /// = 3 and Top = Bottom = 5.
        /// </summary>
        private Padding GetPadding(XmlReader xmlReader)
        {
            Padding padding = null;
            string paddingValue = xmlReader.GetAttribute(XmlTemplateAttribute.Padding.ToString());
            if (!string.IsNullOrWhiteSpace(paddingValue))
            {
                string[] paddingSplit = paddingValue.Split(',');

                padding = new Padding();
                double paddingNum = 0;
                switch (paddingSplit.Length)
                {
                    case 1:
                        // Each entry must parse and be greater than zero. A zero, negative or
                        // unreadable entry leaves that side at its default, so "0" changes
                        // nothing.
                        if (GBCultureDoubleConverter.TryParse(paddingSplit[0], out paddingNum) && paddingNum > 0)
                        {
                            padding.Left = paddingNum;
                            padding.Top = paddingNum;
                            padding.Right = paddingNum;
                            padding.Bottom = paddingNum;
                        }
                        break;
                    case 2:
                        if (GBCultureDoubleConverter.TryParse(paddingSplit[0], out paddingNum) && paddingNum > 0)
                        {
                            padding.Left = paddingNum;
                            padding.Right = paddingNum;
                        }

                        if (GBCultureDoubleConverter.TryParse(paddingSplit[1], out paddingNum) && paddingNum > 0)
                        {
                            padding.Top = paddingNum;
                            padding.Bottom = paddingNum;
                        }

                        break;
                    // Order is Left, Top, Right, Bottom. For example, "1,2,-3,4" sets Left 1, Top
                    // 2 and Bottom 4, and leaves Right at its default.
                    case 4:
                        if (GBCultureDoubleConverter.TryParse(paddingSplit[0], out paddingNum) && paddingNum > 0)
                        {
                            padding.Left = paddingNum;
                        }

                        if (GBCultureDoubleConverter.TryParse(paddingSplit[1], out paddingNum) && paddingNum > 0)
                        {
                            padding.Top = paddingNum;
                        }

                        if (GBCultureDoubleConverter.TryParse(paddingSplit[2], out paddingNum) && paddingNum > 0)
                        {
                            padding.Right = paddingNum;
                        }

                        if (GBCultureDoubleConverter.TryParse(paddingSplit[3], out paddingNum) && paddingNum > 0)
                        {
                            padding.Bottom = paddingNum;
                        }

                        break;
                }
            }

            return padding;
        }

        /// <summary>
        /// Reads an optional Classification element and returns null, without moving the reader,
        /// when the current element is anything else. Inside, an optional Reference child names the
        /// themed property, followed by Class children. The ThemeBy attribute chooses how the
        /// classes are read: TextProperty reads each one as a text-value theme, and any other value
        /// reads it as a numeric range.
        /// </summary>
        private TemplateItems.BarChartClassification GetBarchartClassification(XmlReader xmlReader, string referenceObject)
        {
            TemplateItems.BarChartClassification barchartClassification = null;
            if (xmlReader.IsStartElement(XmlTag.Classification.ToString()))
            {
                barchartClassification = null;
                barchartClassification = new TemplateItems.BarChartClassification();
                List<IBarChartTheme> themeClasses = new List<IBarChartTheme>();
                // The list is attached before it is filled, so the themes added below are visible
                // through Themes.
                barchartClassification.Themes = themeClasses;

                string themeType = xmlReader[XmlTemplateAttribute.ThemeBy.ToString()];
                ThemeBy themeBy = ThemeBy.Value;
                // On failure TryParse writes the enum's zero value rather than leaving Value, so
                // Value is restored explicitly.
                if (!Enum.TryParse(themeType, out themeBy))
                {
                    themeBy = ThemeBy.Value;
                }

                // ThemeBy has to be read before this call leaves the Classification tag.
                xmlReader.ReadStartElement(XmlTag.Classification.ToString());

                //if no reference is set, even if the class is by text value, we will make it ThemeBy.Value by default.
                if (xmlReader.IsStartElement(XmlTag.Reference.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Reference.ToString());
                    barchartClassification.ThemeProperty = xmlReader.ReadContentAsString();
                    xmlReader.ReadEndElement();

                    this.AddProperty(referenceObject, barchartClassification.ThemeProperty);
                }
                else
                {
                    themeBy = ThemeBy.Value;
                }

                barchartClassification.ThemeBy = themeBy;

                // Each helper consumes one whole Class element, so the loop stops at the first
                // node that is not a Class, normally the Classification end tag.
                if (themeBy == ThemeBy.TextProperty)
                {
                    while (xmlReader.IsStartElement(XmlTag.Class.ToString()))
                    {
                        themeClasses.Add(this.GetBarChartThemeByTextValue(xmlReader));
                    }
                }
                else
                {
                    while (xmlReader.IsStartElement(XmlTag.Class.ToString()))
                    {
                        themeClasses.Add(this.GetBarChartThemeByRange(xmlReader));
                    }
                }

                xmlReader.ReadEndElement();
            }

            return barchartClassification;
        }

        /// <summary>
        /// Reads one Class element as a numeric range theme. A missing Min or Max defaults to
        /// negative or positive infinity, leaving that end open; for example, Max="10" alone covers
        /// every value up to 10. Inside the Class, cell graphics content must come first, then a
        /// Theme element whose optional Text child becomes the legend.
        /// </summary>
        private TemplateItems.BarChartTheme GetBarChartThemeByRange(XmlReader xmlReader)
        {
            TemplateItems.BarChartTheme templateBarChartTheme = new TemplateItems.BarChartTheme();
            templateBarChartTheme.Min = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.Min, Double.NegativeInfinity);
            templateBarChartTheme.Max = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.Max, Double.PositiveInfinity);

            xmlReader.ReadStartElement(XmlTag.Class.ToString());
            templateBarChartTheme.CellGraphics = this.GetCellGraphics(xmlReader);

            xmlReader.ReadStartElement(XmlTag.Theme.ToString());
            if (xmlReader.IsStartElement(XmlTag.Text.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Text.ToString());
                templateBarChartTheme.Legend = xmlReader.ReadContentAsString();
                xmlReader.ReadEndElement();
            }

            // This closes Theme and the next call closes Class. Min and Max were read earlier
            // because these calls move past the Class tag.
            xmlReader.ReadEndElement();

            xmlReader.ReadEndElement();

            return templateBarChartTheme;
        }

        /// <summary>
        /// Follows the same element layout as GetBarChartThemeByRange, but the class is matched by
        /// its Value attribute instead of a range. ThemeValue is null when that attribute is
        /// missing.
        /// </summary>
        private TemplateItems.BarChartThemeByText GetBarChartThemeByTextValue(XmlReader xmlReader)
        {
            TemplateItems.BarChartThemeByText templateBarChartTheme = new TemplateItems.BarChartThemeByText();
            templateBarChartTheme.ThemeValue = xmlReader.GetAttribute(XmlTemplateAttribute.Value.ToString());

            xmlReader.ReadStartElement(XmlTag.Class.ToString());
            templateBarChartTheme.CellGraphics = this.GetCellGraphics(xmlReader);

            xmlReader.ReadStartElement(XmlTag.Theme.ToString());
            if (xmlReader.IsStartElement(XmlTag.Text.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Text.ToString());
                templateBarChartTheme.Legend = xmlReader.ReadContentAsString();
                xmlReader.ReadEndElement();
            }

            xmlReader.ReadEndElement();

            xmlReader.ReadEndElement();

            return templateBarChartTheme;
        }

        /// <summary>
        /// Reads the children of DataColumnStyle in any order until its end tag and updates
        /// contentCell in place. Recognised children are BorderStyle, BoxStyle, LineStyles,
        /// EndOfBoreholeText and ContinueOnNextSheet; any other child is logged and stepped over.
        /// Settings the template does not mention keep whatever contentCell already held.
        /// </summary>
        private void GetDataColumnStyle(XmlReader xmlReader, ref TemplateContentCell contentCell)
        {
            xmlReader.ReadStartElement(XmlTag.DataColumnStyle.ToString());
            while (xmlReader.IsStartElement())
            {
                if (xmlReader.IsStartElement(XmlTag.BorderStyle.ToString()))
                {
                    // The pen comes from this element's attributes, so it is read before the start
                    // and end tags are stepped over.
                    contentCell.BorderPen = this.GetPen(xmlReader);
                    xmlReader.ReadStartElement(XmlTag.BorderStyle.ToString());
                    xmlReader.ReadEndElement();
                }
                else if (xmlReader.IsStartElement(XmlTag.BoxStyle.ToString()))
                {
                    contentCell.BoxBorders = this.GetBordersPresentation(xmlReader);

                    bool showDividerValue = false;
                    // ShowDividerBorderForCombinedLog changes only when the attribute is present
                    // and parses; otherwise its earlier value stays.
                    if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.ShowDividerBorderForCombinedPage, out showDividerValue))
                    {
                        contentCell.ShowDividerBorderForCombinedLog = showDividerValue;
                    }

                    xmlReader.ReadStartElement(XmlTag.BoxStyle.ToString());
                    xmlReader.ReadEndElement();
                }
                else if (xmlReader.IsStartElement(XmlTag.LineStyles.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.LineStyles.ToString());

                    // Only LineStyleNextSheet and LineStyleEndOfBorehole are recognised here. Each
                    // pass handles one element, and any other element is skipped.
                    while (xmlReader.IsStartElement())
                    {
                        if (xmlReader.IsStartElement(XmlTag.LineStyleNextSheet.ToString()))
                        {
                            // AdditionalColumnLines is created on first need and then shared by
                            // the line-style, end-of-borehole and continue-on-next-sheet children.
                            // Each child fills its own part of the same object, and it stays as it
                            // was if none appears.
                            if (contentCell.AdditionalColumnLines == null)
                            {
                                contentCell.AdditionalColumnLines = new AdditionalColumnLines();
                            }

                            contentCell.AdditionalColumnLines.ContinuedOnNextSheetLine = this.GetPen(xmlReader);
                            xmlReader.ReadStartElement(XmlTag.LineStyleNextSheet.ToString());
                            xmlReader.ReadEndElement();
                        }

                        else if (xmlReader.IsStartElement(XmlTag.LineStyleEndOfBorehole.ToString()))
                        {
                            if (contentCell.AdditionalColumnLines == null)
                            {
                                contentCell.AdditionalColumnLines = new AdditionalColumnLines();
                            }

                            contentCell.AdditionalColumnLines.EndOfBoreholeLine = this.GetPen(xmlReader);
                            xmlReader.ReadStartElement(XmlTag.LineStyleEndOfBorehole.ToString());
                            xmlReader.ReadEndElement();
                        }
                        else
                        {
                            // Skip passes over the whole unrecognised element, including any
                            // children, so the loop continues at its next sibling.
                            xmlReader.Skip();
                        }
                    }

                    xmlReader.ReadEndElement();
                }
                else if (xmlReader.IsStartElement(XmlTag.EndOfBoreholeText.ToString()))
                {
                    if (contentCell.AdditionalColumnLines == null)
                    {
                        contentCell.AdditionalColumnLines = new AdditionalColumnLines();
                    }

                    // The doNotCache flag from the header item is not used for column lines. The
                    // cast gives null if the item is not a TemplateReferenceItem.
                    bool doNotCache = false;
                    // The presentation comes from the EndOfBoreholeText attributes. The element is
                    // expected to hold exactly one header template item before its end tag.
                    contentCell.AdditionalColumnLines.EndOfBoreholeTextPresentation = this.GetTextPresentation(xmlReader);
                    xmlReader.ReadStartElement(XmlTag.EndOfBoreholeText.ToString());
                    contentCell.AdditionalColumnLines.EndOfBoreholeItem = this.GetTemplateItemForHeaders(xmlReader, out doNotCache) as TemplateReferenceItem;
                    xmlReader.ReadEndElement();
                }
                else if (xmlReader.IsStartElement(XmlTag.ContinueOnNextSheet.ToString()))
                {
                    if (contentCell.AdditionalColumnLines == null)
                    {
                        contentCell.AdditionalColumnLines = new AdditionalColumnLines();
                    }

                    bool doNotCache = false;
                    // Mirrors the EndOfBoreholeText branch for the label shown when a column
                    // continues on the next sheet.
                    contentCell.AdditionalColumnLines.ContinueOnNextSheetPresentation = this.GetTextPresentation(xmlReader);
                    xmlReader.ReadStartElement(XmlTag.ContinueOnNextSheet.ToString());
                    contentCell.AdditionalColumnLines.ContinueOnNextSheetItem = this.GetTemplateItemForHeaders(xmlReader, out doNotCache) as TemplateReferenceItem;
                    xmlReader.ReadEndElement();
                }
                else
                {
                    // Unrecognised children are passed with a start and end pair rather than Skip,
                    // so they are expected to have no child elements of their own.
                    Log.Error("[Template Reader] DataColumnStyle element skipped. Please review template for compatibility. Please enable debugging to find template name.");
                    xmlReader.ReadStartElement();
                    xmlReader.ReadEndElement();
                }
            }

            xmlReader.ReadEndElement();
        }

        /// <summary>
        /// Builds a footer cell for a column of the given width from the current ColumnFooter
        /// element. Mode and borders come from its attributes. The optional CellContent child
        /// supplies the text presentation and a list of header template items. Without it,
        /// TextPresentation, TextItems and DoNotCache keep their defaults.
        /// </summary>
        private TemplateColumnFooterCell GetColumnFooter(XmlReader xmlReader, double width)
        {
            TemplateColumnFooterCell footerCell = new TemplateColumnFooterCell();
            footerCell.Width = width;
            footerCell.Mode = this.GetColumnsFooterMode(xmlReader, XmlTemplateAttribute.FooterMode);
            footerCell.Borders = this.GetBordersPresentation(xmlReader);

            xmlReader.ReadStartElement(XmlTag.ColumnFooter.ToString());
            if (xmlReader.IsStartElement(XmlTag.CellContent.ToString()))
            {
                footerCell.TextPresentation = this.GetTextPresentation(xmlReader);
                // Footer text is shrunk to fit and given no vertical padding, whatever the
                // template's presentation attributes say.
                footerCell.TextPresentation.ShrinkToFit = true;
                footerCell.TextPresentation.VerticalPadding = 0;

                xmlReader.ReadStartElement(XmlTag.CellContent.ToString());
                List<ITemplateItem> templateItems = new List<ITemplateItem>();
                bool doNotCache = false;
                // Every child of CellContent is read as a template item until the CellContent end
                // tag.
                while (xmlReader.IsStartElement())
                {
                    bool itemDoNotCache;
                    templateItems.Add(this.GetTemplateItemForHeaders(xmlReader, out itemDoNotCache));
                    doNotCache = doNotCache || itemDoNotCache;
                }

                xmlReader.ReadEndElement();
                footerCell.TextItems = templateItems;
                // DoNotCache is set when any item read sets it. It stays false if CellContent is
                // empty.
                footerCell.DoNotCache = doNotCache;
            }

            xmlReader.ReadEndElement();

            return footerCell;
        }

        /// <summary>
        /// Reads a HorizontalScale element laid out as HorizontalScale, then Data, then Scale, then
        /// an optional GridStyle. The text presentation is read while the reader is on the Data
        /// tag. All numeric, boolean, pattern and alignment settings come from the Scale tag's
        /// attributes, each read before the reader steps into that element. A Logarithmic type
        /// builds a LogarithmicFixedScale; anything else builds a FixedScale.
        /// </summary>
        private IFixedScale GetFixedScale(XmlReader xmlReader)
        {
            xmlReader.ReadStartElement(XmlTag.HorizontalScale.ToString());

            TextPresentation textPresentation = this.GetTextPresentation(xmlReader);

            xmlReader.ReadStartElement(XmlTag.Data.ToString());

            double start = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.StartAt, 0.0);
            double increment = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.Increment, 0.0);
            int incrementCount = this.GetIntegerAttribute(xmlReader, XmlTemplateAttribute.IncrementCount);
            string displayFormat = xmlReader.GetAttribute(XmlTemplateAttribute.DisplayFormat.ToString());
            double markersHeight = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.MarkersHeight, 0.0);
            bool fixIncrement = false;
            GetBooleanAttribute(xmlReader, XmlTemplateAttribute.FixDynamicScaleIncrement, out fixIncrement);

            string typeString = xmlReader[XmlTemplateAttribute.Type.ToString()];
            FixedScaleType type = FixedScaleType.Linear;
            // On failure TryParse writes the enum's zero value, not Linear. Only a value that
            // parses to Logarithmic selects the logarithmic scale.
            Enum.TryParse(typeString, out type);

            IFixedScale fixedScale = null;
            if (type == FixedScaleType.Logarithmic)
            {
                // A logarithmic scale always gets a fixed increment, whatever
                // FixDynamicScaleIncrement says.
                fixIncrement = true;
                // The casts to decimal throw OverflowException if a value is NaN, infinite or
                // outside decimal's range.
                fixedScale = new LogarithmicFixedScale(new FixedScaleMetadata((decimal)start, (decimal)increment, incrementCount, fixIncrement), displayFormat);
            }
            else
            {
                fixedScale = new FixedScale(new FixedScaleMetadata((decimal)start, (decimal)increment, incrementCount, fixIncrement), displayFormat);
            }

            fixedScale.DataFormat = displayFormat;
            fixedScale.MarkersHeight = markersHeight;
            fixedScale.DataTextPresentation = textPresentation;

            // Each flag below overrides the scale's own default only when its attribute is present
            // and parses; the local initial values are not applied otherwise.
            bool showNumbers = true;
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.ShowNumbers, out showNumbers))
            {
                fixedScale.ShowNumbers = showNumbers;
            }

            bool showGrid = false;
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.ShowGrid, out showGrid))
            {
                fixedScale.ShowGrid = showGrid;
            }

            bool hideExtremityValues = false;
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.HideExtremityValues, out hideExtremityValues))
            {
                fixedScale.HideExtremityValues = hideExtremityValues;
            }

            bool isDynamic = false;
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.DynamicScale, out isDynamic))
            {
                fixedScale.IsDynamic = isDynamic;
            }

            // The pattern is a comma-separated list of integers. int.TryParse accepts surrounding
            // spaces, so "1, 2, 5" gives {1, 2, 5}. One bad or empty entry, as in "1,x,5",
            // discards the whole list, is logged, and gives {1, 2, 5}. Without the attribute,
            // DynamicPattern is not assigned.
            string dynamicPatternValue = xmlReader.GetAttribute(XmlTemplateAttribute.DynamicScalePattern.ToString());
            if (!string.IsNullOrWhiteSpace(dynamicPatternValue))
            {
                var patternSplit = dynamicPatternValue.Split(',');
                if (patternSplit != null)
                {
                    int[] pattern = new int[patternSplit.Length];
                    for (int i = 0; i < patternSplit.Length; i++)
                    {
                        int value = 0;
                        if (int.TryParse(patternSplit[i], out value))
                        {
                            pattern[i] = value;
                        }
                        else
                        {
                            Log.Error("Following pattern could not be resolved '{0}'. Default pattern of 1, 2, 5 will be used", dynamicPatternValue);
                            pattern = new int[] { 1, 2, 5 };
                            break;
                        }
                    }

                    fixedScale.DynamicPattern = pattern;
                }
            }

            string markersAlignment = xmlReader.GetAttribute(XmlTemplateAttribute.MarkersAlignment.ToString());
            // PermanentMarkersAlignment is set only when the attribute names a
            // VerticalContentAlignment member.
            if (markersAlignment != null)
            {
                VerticalContentAlignment alignment = VerticalContentAlignment.Centre;
                if (Enum.TryParse<VerticalContentAlignment>(markersAlignment, out alignment))
                {
                    fixedScale.PermanentMarkersAlignment = alignment;
                }
            }

            // The Scale start tag is consumed only after all of its attributes have been read
            // above.
            xmlReader.ReadStartElement(XmlTag.Scale.ToString());
            if (xmlReader.IsStartElement(XmlTag.GridStyle.ToString()))
            {
                // The inner line counts come from the GridStyle tag itself, before its children
                // are read.
                GraphGridSettings gridSettings = new GraphGridSettings();
                gridSettings.InnerVerticalLinesCount = this.GetIntegerAttribute(xmlReader, XmlTemplateAttribute.InnerVerticalLinesCount);
                gridSettings.InnerHorizontalLinesCount = this.GetIntegerAttribute(xmlReader, XmlTemplateAttribute.InnerHorizontalLinesCount);

                xmlReader.ReadStartElement(XmlTag.GridStyle.ToString());
                while (xmlReader.IsStartElement())
                {
                    if (xmlReader.IsStartElement(XmlTag.VerticalLineStyle.ToString()))
                    {
                        gridSettings.VerticalPen = this.GetPen(xmlReader);
                        // Interval defaults to 1.0 when the attribute is missing; the horizontal
                        // branch follows the same rule.
                        gridSettings.VerticalLinesInterval = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.Interval, 1.0);
                        xmlReader.ReadStartElement(XmlTag.VerticalLineStyle.ToString());
                        xmlReader.ReadEndElement();
                    }
                    else if (xmlReader.IsStartElement(XmlTag.InnerVerticalLineStyle.ToString()))
                    {
                        gridSettings.InnerVerticalPen = this.GetPen(xmlReader);
                        xmlReader.ReadStartElement(XmlTag.InnerVerticalLineStyle.ToString());
                        xmlReader.ReadEndElement();
                    }
                    else if (xmlReader.IsStartElement(XmlTag.HorizontalLineStyle.ToString()))
                    {
                        gridSettings.HorizontalPen = this.GetPen(xmlReader);
                        gridSettings.HorizontalLinesInterval = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.Interval, 1.0);
                        xmlReader.ReadStartElement(XmlTag.HorizontalLineStyle.ToString());
                        xmlReader.ReadEndElement();
                    }
                    else if (xmlReader.IsStartElement(XmlTag.InnerHorizontalLineStyle.ToString()))
                    {
                        gridSettings.InnerHorizontalPen = this.GetPen(xmlReader);
                        xmlReader.ReadStartElement(XmlTag.InnerHorizontalLineStyle.ToString());
                        xmlReader.ReadEndElement();
                    }
                    else
                    {
                        // Unrecognised grid children are skipped whole, children included.
                        xmlReader.Skip();
                    }
                }

                // Without a GridStyle element, GridSettings is never assigned and the scale keeps
                // its own default.
                fixedScale.GridSettings = gridSettings;
                xmlReader.ReadEndElement();
            }

            // These close Scale, Data and HorizontalScale in that order, leaving the reader after
            // the HorizontalScale element.
            xmlReader.ReadEndElement();
            xmlReader.ReadEndElement();
            xmlReader.ReadEndElement();

            return fixedScale;
        }
    }
}
