/*
 * Reads log template parts from a forward-only XmlReader into cell objects: photo grid cells,
 * column cells with their inner data rows, and legend item settings. Each reader method expects
 * the XmlReader to be positioned on its own start element. It reads that element's attributes
 * before ReadStartElement moves past them, then consumes the optional children it knows, in a
 * fixed order, using IsStartElement checks. It finishes with matching ReadEndElement calls, so the
 * reader is left just after the element it read. Items built here receive _template.DataReader,
 * ordering entities are collected in _distinctReferences, and content cells that hold items or
 * scales are gathered in _content.FlattenedContentCells; GetTemplateContent passes a running
 * horizontal offset down to the row readers.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class TemplateReader
	{
        /// <summary>
        /// Expects the reader on an ImageGrid start element. The expected layout is ImageGrid, an
        /// optional Header, then ImageItem holding optional Filters, optional Orderings, a required
        /// Image with an optional BordersStyle, and an optional ImageText. Children must appear in
        /// this order, because each ReadStartElement and ReadEndElement call throws an XmlException
        /// when the next node is something else.
        /// </summary>
        private PhotoGridCell GetPhotoCell(XmlReader xmlReader)
        {
            PhotoGridCell cell = new PhotoGridCell(_template.DataReader);
            // Padding is read from the ImageGrid start tag, so it must come before
            // ReadStartElement moves the reader past that tag's attributes.
            cell.VerticalPadding = GetNumericAttribute(xmlReader, XmlTemplateAttribute.VerticalPadding);
            cell.HorizontalPadding = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HorizontalPadding);

            xmlReader.ReadStartElement(XmlTag.ImageGrid.ToString());
            if (xmlReader.IsStartElement(XmlTag.Header.ToString()))
            {
                // The text presentation comes from the Header element's attributes, so it is read
                // before the Header tags are consumed.
                cell.HeaderTextPresentation = GetTextPresentation(xmlReader);
                xmlReader.ReadStartElement(XmlTag.Header.ToString());
                xmlReader.ReadEndElement();
            }

            // After the optional Header, the current element should be ImageItem, and its Margins
            // attribute is read here while the reader still sits on its start tag.
            cell.ItemMargins = new Margins(xmlReader.GetAttribute(XmlTemplateAttribute.Margins.ToString()));
            xmlReader.ReadStartElement(XmlTag.ImageItem.ToString());
            //Set Image Filtering - Read our the filters xml from te XML and pass to the photo cell filter system
            if (xmlReader.IsStartElement(XmlTag.Filters.ToString()))
            {
                xmlReader.ReadStartElement(XmlTag.Filters.ToString());
                // Filter texts are collected in document order. A Filter that is empty or only
                // whitespace is dropped, but its tags are still consumed.
                List<string> filters = new List<string>();
                while (xmlReader.IsStartElement(XmlTag.Filter.ToString()))
                {
                    xmlReader.ReadStartElement(XmlTag.Filter.ToString());
                    string filterString = xmlReader.ReadString();
                    if (!string.IsNullOrWhiteSpace(filterString))
                    {
                        filters.Add(filterString);
                    }
                    xmlReader.ReadEndElement();
                }
                xmlReader.ReadEndElement();

                // An empty Filters element, or one with only blank filters, leaves cell.Filters as
                // it was, instead of setting it to an empty list.
                if (filters.Count > 0)
                {
                    cell.Filters = filters;
                }
            }

            if(xmlReader.IsStartElement(XmlTag.Orderings.ToString()))
            {
                // The ReferenceObject attribute must be read before GetOrderings moves the reader
                // off the Orderings start tag.
                cell.FilterEntity = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());
                cell.Orderings = GetOrderings(xmlReader);
                // Registration has to run after FilterEntity and Orderings are set, because it
                // reads both from the cell.
                AddPhotoCellToValidationCollections(xmlReader, cell);
            }

            // Image size comes from the Image start tag, so it must be read before the
            // ReadStartElement on the next line.
            cell.ImageWidth = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);
            cell.ImageHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);
            xmlReader.ReadStartElement(XmlTag.Image.ToString());
            if (xmlReader.IsStartElement(XmlTag.BordersStyle.ToString()))
            {
                cell.ImageBorders = GetBordersPresentation(xmlReader);
                xmlReader.ReadStartElement(XmlTag.BordersStyle.ToString());
                xmlReader.ReadEndElement();
            }
            // Closes Image, whether or not a BordersStyle child was present.
            xmlReader.ReadEndElement();

            if (xmlReader.IsStartElement(XmlTag.ImageText.ToString()))
            {
                cell.PhotoItemTextPresentation = GetTextPresentation(xmlReader);

                // When no Display attribute is given, the display mode defaults to Description.
                ImageTextDisplay display = ImageTextDisplay.Description;
                string displayText = xmlReader[XmlTemplateAttribute.Display.ToString()];
                if (displayText != null)
                {
                    // The attribute value is parsed case-sensitively into display, and the success
                    // flag is not checked.
                    Enum.TryParse(displayText, out display);
                }

                xmlReader.ReadStartElement(XmlTag.ImageText.ToString());
                if (xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
                {
                    // An Evaluate child sets the mode to Expression, whatever the Display
                    // attribute said.
                    display = ImageTextDisplay.Expression;
                    xmlReader.ReadStartElement(XmlTag.Evaluate.ToString());
                    // When no Orderings element set FilterEntity, the expression is built against
                    // an empty entity name.
                    cell.Expression = GetExpression(xmlReader.ReadString(), cell.FilterEntity ?? string.Empty);

                    xmlReader.ReadEndElement();
                }
                cell.Display = display;

                xmlReader.ReadEndElement();
            }
            // These two calls close ImageItem and then ImageGrid, leaving the reader after the
            // whole photo cell.
            xmlReader.ReadEndElement();
            xmlReader.ReadEndElement();
            return cell;
        }

        /// <summary>
        /// Records every entity a photo cell refers to in _distinctReferences. The ContainsKey
        /// checks stop the same entity from being added twice, for example when two orderings use
        /// one entity.
        /// </summary>
        private void AddPhotoCellToValidationCollections(XmlReader xmlReader, PhotoGridCell photoCell)
        {
            if (!string.IsNullOrEmpty(photoCell.FilterEntity) && !_distinctReferences.ContainsKey(photoCell.FilterEntity))
            {
                _distinctReferences.Add(photoCell.FilterEntity, new EntityLookup());
            }

            // When Orderings is null, the null-conditional comparison gives false, so nothing is
            // registered.
            if (photoCell.Orderings?.Count > 0)
            {
                foreach (CollectionOrder order in photoCell.Orderings)
                {
                    // The ordering's entity is registered before its property, so that the entity
                    // is already in _distinctReferences when AddProperty is called.
                    if (!_distinctReferences.ContainsKey(order.Entity))
                    {
                        _distinctReferences.Add(order.Entity, new EntityLookup());
                    }

                    AddProperty(order.Entity, order.Property);
                }
            }
        }

        /// <summary>
        /// Method to read the inner content of a grid cell.
        /// This comprises of a mini grid inside each cell.
        /// </summary>
        /// <param name="xmlReader"></param>
        /// <returns></returns>
        private List<TemplateCell> GetTemplateContent(XmlReader xmlReader)
        {
            // Reads consecutive Column elements, and each becomes one TemplateCell. cellStartsAt
            // is the horizontal offset of the column, found by summing the widths before it. For
            // widths 30, 50 and 20, the offsets are 0, 30 and 80.
            var cells = new List<TemplateCell>();
            double cellStartsAt = 0;

            while (xmlReader.IsStartElement(XmlTag.Column.ToString()))
            {
                List<TemplateDataRow> contentRows = new List<TemplateDataRow>();
                List<TemplateRow> rows = new List<TemplateRow>();
                TemplateCell cell = new TemplateCell();
                // Borders, height and width all come from the Column start tag, so they are read
                // before the parameterless ReadStartElement consumes that tag.
                cell.Borders = GetBordersPresentation(xmlReader);
                cell.CellHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);
                cell.Width = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);

                xmlReader.ReadStartElement();
                // Only the first child decides what kind of column this is: data rows, plain rows,
                // a vertical scale, or a dynamic area. The two lists start empty, so a column of
                // any other kind gets empty DataRows and InnerRows.
                if (xmlReader.IsStartElement(XmlTag.DataRow.ToString()))
                {
                    contentRows = GetTemplateContentRows(xmlReader, cellStartsAt);
                }
                else if (xmlReader.IsStartElement(XmlTag.Row.ToString()))
                {
                    rows = GetTemplateRows(xmlReader, cellStartsAt);
                }
                else if (xmlReader.IsStartElement(XmlTag.CellContent.ToString()))
                {
                    // CellContent must hold VerticalScale as its first child. Nothing is read from
                    // the scale; the cell is only flagged as a scale column.
                    xmlReader.ReadStartElement(XmlTag.CellContent.ToString());
                    xmlReader.ReadStartElement(XmlTag.VerticalScale.ToString());
                    cell.IsScale = true;
                    xmlReader.ReadEndElement();
                    xmlReader.ReadEndElement();
                }
                else if (xmlReader.IsStartElement(XmlTag.DynamicArea.ToString()))
                {
                    // A dynamic area keeps the column's horizontal offset as its starting
                    // position.
                    cell.IsDynamic = true;
                    cell.DynamicAreaStartingPosition = cellStartsAt;

                    TemplateContentCell contentCell = new TemplateContentCell();
                    contentCell.Width = cell.Width;
                    contentCell.TemplateItems = new List<ITemplateListItem>();
                    xmlReader.ReadStartElement(XmlTag.DynamicArea.ToString());
                    xmlReader.ReadEndElement();

                }

                // Closes Column.
                xmlReader.ReadEndElement();

                cell.DataRows = contentRows;
                cell.InnerRows = rows;
                cells.Add(cell);
                // The width is added after the cell is stored, so the next column starts where
                // this one ends.
                cellStartsAt += cell.Width;
            }

            return cells;
        }

        /// <summary>
        /// Each DataRow holds DataColumn elements, and each DataColumn becomes one
        /// TemplateContentCell. innerCellsStartAt restarts at the column offset for every row.
        /// itemIndex restarts at -1 for every row and is shared by reference among the list and
        /// shift items of that row.
        /// </summary>
        private List<TemplateDataRow> GetTemplateContentRows(XmlReader xmlReader, double cellStartsAt)
        {
            List<TemplateDataRow> rows = new List<TemplateDataRow>();
            while (xmlReader.IsStartElement(XmlTag.DataRow.ToString()))
            {
                double innerCellsStartAt = cellStartsAt;

                var dataRow = new TemplateDataRow();
                // The row is added to the result before it is filled, and ContentCells points at
                // innerCells, so the cells added later show up in the row.
                rows.Add(dataRow);

                xmlReader.ReadStartElement(XmlTag.DataRow.ToString());

                var innerCells = new List<TemplateContentCell>();
                dataRow.ContentCells = innerCells;
                int itemIndex = -1;

                while (xmlReader.IsStartElement(XmlTag.DataColumn.ToString()))
                {
                    TemplateContentCell contentCell = new TemplateContentCell();

                    // GetContentCellAttributes reads the DataColumn attributes and returns the
                    // offset for the next inner cell, so it must run before the start tag is
                    // consumed.
                    innerCellsStartAt = GetContentCellAttributes(xmlReader, contentCell, innerCellsStartAt);

                    xmlReader.ReadStartElement(XmlTag.DataColumn.ToString());

                    /*
                        * Distinguish between columns which have a style, e.g. Block or Arrow, and those which have text and templated data
                        */
                    if (xmlReader.IsStartElement(XmlTag.DataColumnStyle.ToString()))
                    {
                        this.GetDataColumnStyle(xmlReader, ref contentCell);
                    }

                    // A DataColumnName header and a LegendToScale header rule each other out.
                    // Header rows are given the outer column offset cellStartsAt, not the inner
                    // cell's own offset.
                    if (xmlReader.IsStartElement(XmlTag.DataColumnName.ToString()))
                    {
                        /* Read the main header text for the data column (if any) */
                        xmlReader.ReadStartElement(XmlTag.DataColumnName.ToString());

                        /* Read the Rows that make up this header */
                        contentCell.HeaderRows = GetTemplateRows(xmlReader, cellStartsAt);

                        if (xmlReader.IsStartElement(XmlTag.ColumnFooter.ToString()))
                        {
                            contentCell.ColumnFooter = GetColumnFooter(xmlReader, contentCell.Width);
                        }

                        xmlReader.ReadEndElement();
                    }
                    else if (xmlReader.IsStartElement(XmlTag.LegendToScale.ToString()))
                    {
                        /* legend key only */
                        if (xmlReader[XmlTemplateAttribute.VerticalAlignment.ToString()] != null)
                        {
                            // When the VerticalAlignment attribute is missing, legend-to-scale
                            // text is aligned to the top.
                            contentCell.TextPresentation.VerticalTextAlignment = GetVerticalContentAlignment(xmlReader, XmlTemplateAttribute.VerticalAlignment);
                        }
                        else
                        {
                            contentCell.TextPresentation.VerticalTextAlignment = VerticalContentAlignment.Top;
                        }

                        xmlReader.ReadStartElement(XmlTag.LegendToScale.ToString());

                        if (xmlReader.IsStartElement(XmlTag.CellStyle.ToString()))
                        {
                            xmlReader.ReadStartElement(XmlTag.CellStyle.ToString());
                            // frames
                            contentCell.ScaleToLegendCellBorders = GetSectionFrame(xmlReader);
                            xmlReader.ReadEndElement();
                        }

                        if (xmlReader.IsStartElement(XmlTag.ColumnFooter.ToString()))
                        {
                            contentCell.ColumnFooter = GetColumnFooter(xmlReader, contentCell.Width);
                        }

                        xmlReader.ReadEndElement();

                        // The flag is set only after the whole LegendToScale element has been
                        // read.
                        contentCell.ScaleToLegendHeader = true;
                    }

                    // Items gather across all Data elements of this column. A Reference or
                    // Evaluate child replaces any earlier one, so only the last table item is
                    // kept.
                    List<ITemplateListItem> items = new List<ITemplateListItem>();
                    TemplateListReferenceItem tableDataTypeItem = null;
                    while (xmlReader.IsStartElement(XmlTag.Data.ToString()))
                    {
                        xmlReader.ReadStartElement(XmlTag.Data.ToString());

                        if (xmlReader.IsStartElement(XmlTag.VerticalScale.ToString()))
                        {
                            // The scale options come from the VerticalScale attributes before the
                            // element is consumed. A VerticalScale in a later Data element
                            // replaces this one.
                            var scaleOptions = GetVerticalScaleOptions(xmlReader);
                            contentCell.VerticalScale = new VerticalScale(scaleOptions);
                            xmlReader.ReadStartElement(XmlTag.VerticalScale.ToString());

                            xmlReader.ReadEndElement();
                        }

                        if (xmlReader.IsStartElement(XmlTag.HorizontalScale.ToString()))
                        {
                            IFixedScale scale = null;
                            scale = GetFixedScale(xmlReader);
                            // A HorizontalScale placed directly under Data is stored in the legacy
                            // list with an empty LegendKey.
                            contentCell.ScaleToLegendsLegacy.Add(
                            new KeyValuePair<IFixedScale, LegendKey>(scale, new LegendKey()));

                        }

                        // currentLegend is reset for each Data element. The loop below handles
                        // every child element until Data's end tag, where the parameterless
                        // IsStartElement returns false.
                        LegendKey currentLegend = null;

                        while (xmlReader.IsStartElement())
                        {
                            if (xmlReader.IsStartElement(XmlTag.GraphItems.ToString()))
                            {
                                xmlReader.ReadStartElement(XmlTag.GraphItems.ToString());

                                IFixedScale fixedScale = null;
                                if (xmlReader.IsStartElement(XmlTag.HorizontalScale.ToString()))
                                {
                                    fixedScale = GetFixedScale(xmlReader);
                                    // Each GraphItems element with a HorizontalScale gets its own
                                    // LegendKey. Keys that have LegendSettings go to
                                    // ScaleToLegends, and keys without them go to the legacy list.
                                    currentLegend = new LegendKey();

                                    if (xmlReader.IsStartElement(XmlTag.LegendSettings.ToString()))
                                    {
                                        currentLegend.Settings = GetLegendSettings(xmlReader);
                                    }

                                    if (currentLegend.Settings != null)
                                    {
                                        contentCell.ScaleToLegends.Add(new KeyValuePair<IFixedScale, LegendKey>(fixedScale, currentLegend));
                                    }
                                    else
                                    {
                                        contentCell.ScaleToLegendsLegacy.Add(new KeyValuePair<IFixedScale, LegendKey>(fixedScale, currentLegend));
                                    }
                                }

                                // fixedScale is set only when this GraphItems element began with a
                                // HorizontalScale. Without one, items get no fixed scale and add
                                // nothing to any legend.
                                while (xmlReader.IsStartElement(XmlTag.GraphItem.ToString())
                                    || xmlReader.IsStartElement(XmlTag.ScatterPlotItem.ToString())
                                    || xmlReader.IsStartElement(XmlTag.ConnectorBarItem.ToString()))
                                {
                                    if (xmlReader.IsStartElement(XmlTag.GraphItem.ToString()))
                                    {
                                        TemplateGraphLinearItem item = this.GetGraphItem(xmlReader);
                                        item.DataReader = _template.DataReader;
                                        items.Add(item);

                                        if (fixedScale != null)
                                        {
                                            item.FixedScale = fixedScale;

                                            if (currentLegend != null)
                                            {
                                                // A linear item's Legend is added without a null
                                                // check, while scatter items add theirs only when it
                                                // is not null.
                                                currentLegend.LegendItems.Add(item.Legend);
                                            }
                                        }
                                    }
                                    else if (xmlReader.IsStartElement(XmlTag.ScatterPlotItem.ToString()))
                                    {
                                        TemplateGraphScatterItem item = this.GetScatterGraphItem(xmlReader);
                                        item.DataReader = _template.DataReader;
                                        items.Add(item);

                                        if (fixedScale != null)
                                        {
                                            item.FixedScale = fixedScale;
                                            if (item.Legend != null)
                                            {
                                                // currentLegend is checked for null here as well,
                                                // although a non-null fixedScale in this block
                                                // always comes with a LegendKey.
                                                currentLegend?.LegendItems.Add(item.Legend);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        TemplateConnectorBarItem item = this.GetGraphConnectorBarItem(xmlReader);
                                        item.DataReader = _template.DataReader;
                                        items.Add(item);

                                        if (fixedScale != null)
                                        {
                                            item.FixedScale = fixedScale;
                                            currentLegend?.LegendItems.Add(item.Legend);
                                        }
                                    }
                                }

                                // Closes GraphItems.
                                xmlReader.ReadEndElement();
                            }
                            else if (xmlReader.IsStartElement(XmlTag.DepthRelatedBarChart.ToString()))
                            {
                                List<FixedLegendBarChart> chartLegends = null;
                                TemplateDepthRelatedBarChartItem item = GetDepthRelatedBarChartItem(xmlReader, out chartLegends);
                                item.DataReader = _template.DataReader;
                                items.Add(item);

                                if (chartLegends != null)
                                {
                                    // Bar chart legends join the LegendKey of the most recent
                                    // GraphItems scale in the same Data element. When there is
                                    // none, they are discarded.
                                    currentLegend?.LegendItems.AddRange(chartLegends);
                                }
                            }
                            else if (xmlReader.IsStartElement(XmlTag.CustomVerticalScale.ToString()))
                            {
                                //This is a special scale type that allows us to have a vertical scale that uses custom information from another table instead of the rows in the borehole
                                CustomVerticalScale customVerticalScale = GetCustomVerticalScaleOptions(xmlReader);

                                // The list of custom scales is created on first use, so it stays
                                // null for cells that have none. The flattening check further down
                                // relies on that null.
                                if (customVerticalScale != null)
                                {
                                    if (contentCell.CustomVerticalScales == null)
                                    {
                                        contentCell.CustomVerticalScales = new List<CustomVerticalScale>();
                                    }
                                    contentCell.CustomVerticalScales.Add(customVerticalScale);
                                }
                            }
                            else if (xmlReader.IsStartElement(XmlTag.Reference.ToString()) || xmlReader.IsStartElement(XmlTag.Evaluate.ToString()))
                            {
                                // A Reference or Evaluate child becomes the column's table-type
                                // item and is not added to items.
                                tableDataTypeItem = GetNonDepthRelatedItem(xmlReader);
                            }
                            else
                            {
                                if (items == null)
                                {
                                    items = new List<ITemplateListItem>();
                                }

                                if (xmlReader.IsStartElement(XmlTag.ShiftItem.ToString()))
                                {
                                    // itemIndex is passed by reference, so shift items and plain
                                    // list items share one running index across the whole row.
                                    TemplateShiftItem item = GetShiftItem(xmlReader, ref itemIndex);
                                    item.DataReader = _template.DataReader;
                                    items.Add(item);
                                }
                                else
                                {
                                    // Any other child element is read as a generic template list
                                    // item.
                                    var item = GetTemplateListItem(xmlReader, ref itemIndex);
                                    item.DataReader = _template.DataReader;
                                    items.Add(item);
                                }
                            }
                        }
                        // Closes Data.
                        xmlReader.ReadEndElement();
                    }

                    xmlReader.ReadEndElement();      // </DataColumn>

                    contentCell.TemplateItems = items;
                    contentCell.TableTypeDataItem = tableDataTypeItem;
                    innerCells.Add(contentCell);

                    // A cell is flattened only when _content is set and the cell has items, a
                    // vertical scale or custom vertical scales. HaveLineStylesOverwrites is true
                    // when any item implements IDepthRelatedItemStyle with a non-null Style whose
                    // LineStyles is not null.
                    if (this._content != null)
                    {
                        if (items.Count > 0 || contentCell.VerticalScale != null || contentCell.CustomVerticalScales != null)
                        {
                            this._content.FlattenedContentCells.Add(contentCell);
                            contentCell.HaveLineStylesOverwrites = items.Any(x => x is IDepthRelatedItemStyle && (x as IDepthRelatedItemStyle).Style != null && (x as IDepthRelatedItemStyle).Style.LineStyles != null);
                        }
                    }
                }

                // Closes DataRow, after all of its DataColumn elements have been read.
                xmlReader.ReadEndElement(); // end of row
            }

            return rows;
        }

        /// <summary>
        /// Always returns a settings object. When the reader is not on a LegendItemsSettings
        /// element, the object keeps its default values and the reader is not moved; otherwise
        /// margins and height come from the attributes and the element is consumed.
        /// </summary>
        private LegendItemSettings GetLegendItemsSettings(XmlReader xmlReader)
        {
            LegendItemSettings legendSettings = new LegendItemSettings();

            if (xmlReader.IsStartElement(XmlTag.LegendItemsSettings.ToString()))
            {
                legendSettings.KeyDescriptionHorizontalMargin = GetNumericAttribute(xmlReader, XmlTemplateAttribute.KeyDescriptionHorizontalMargin);
                legendSettings.LegendItemHorizontalMargin = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HorizontalMargin);
                legendSettings.LegendItemVerticalMargin = GetNumericAttribute(xmlReader, XmlTemplateAttribute.VerticalMargin);
                legendSettings.LegendItemHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);

                xmlReader.ReadStartElement(XmlTag.LegendItemsSettings.ToString());
                xmlReader.ReadEndElement();
            }

            return legendSettings;
        }
    }
}
