/*
 * Parses the section parts of a borehole log template from a forward-only XmlReader: the name, the
 * watermark and header, the dynamic content block with its depth metadata, scales and legend, the
 * footer, nested row and column layouts, and three kinds of table sections. Each reader method
 * expects the reader to be on the element it handles. It reads that element's attributes first,
 * then steps inside and consumes children in a fixed order, so the XML must follow that order.
 * Table readers give each table an index from a counter and register every entity and property
 * their cells need, either in a per-index TableLookup or, for shift tables, in a shared shift
 * reference map. ReadContent stores its result in _content, which GetLegend then reads for ground
 * level and depth properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.XmlEnums;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class TemplateReader
    {
        /// <summary>
        /// Reads an Orderings element into a list of collection orders, one per Order child, in
        /// document order. The list is created lazily, so null rather than an empty list comes back
        /// when no Order child is present, and callers must check for null.
        /// </summary>
        private List<FilteredCollections.CollectionOrder> GetOrderings(XmlReader xmlReader)

        {
            List<FilteredCollections.CollectionOrder> collectionOrderings = null;
            xmlReader.ReadStartElement(XmlTag.Orderings.ToString());

            while (xmlReader.IsStartElement(XmlTag.Order.ToString()))
            {
                if (collectionOrderings == null)
                {
                    collectionOrderings = new List<FilteredCollections.CollectionOrder>();
                }
                var collectionOrder = new FilteredCollections.CollectionOrder();

                bool ascending = true;
                // Ascending is assigned only when GetBooleanAttribute reports the attribute, so
                // otherwise the CollectionOrder keeps its own default.
                if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.Ascending, out ascending))
                {
                    collectionOrder.Ascending = ascending;
                }

                // Attributes are read while the reader is still on the Order start tag, because
                // after ReadStartElement below they are no longer reachable.
                collectionOrder.Entity = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());
                collectionOrder.Property = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceField.ToString());

                collectionOrderings.Add(collectionOrder);

                // Order is expected to carry no child content, so its end tag is read directly
                // after the start tag.
                xmlReader.ReadStartElement(XmlTag.Order.ToString());

                xmlReader.ReadEndElement();
            }

            xmlReader.ReadEndElement();

            return collectionOrderings;
        }

        /// <summary>
        /// Reads the required Name element into the template, then an optional Watermark and an
        /// optional Header. The built header is stored on _template and also returned. When no
        /// Header element follows, null comes back and _template.Header is left unchanged.
        /// </summary>
        private FixedSection ReadHeader(XmlReader xmlReader)
        {
            FixedSection sectionHeader = null;

            xmlReader.ReadStartElement(XmlTag.Name.ToString());

            _template.Name = xmlReader.ReadString();

            xmlReader.ReadEndElement();

            if (xmlReader.IsStartElement(XmlTag.Watermark.ToString()))
            {
                _template.Watermark = GetWatermark(xmlReader);
            }

            if (xmlReader.IsStartElement(XmlTag.Header.ToString()))
            {
                // Height belongs to the Header start tag, so it is read before the reader steps
                // inside; inside, the frame comes before the rows.
                var headerHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);

                xmlReader.ReadStartElement(XmlTag.Header.ToString());

                sectionHeader = new FixedSection();

                sectionHeader.Borders = GetSectionFrame(xmlReader);
                sectionHeader.Rows = GetTemplateRows(xmlReader, 0);
                sectionHeader.Height = headerHeight;

                _template.Header = sectionHeader;

                xmlReader.ReadEndElement();
            }

            return sectionHeader;
        }

        /// <summary>
        /// Builds a fresh DynamicSection and stores it in _content first, so a later GetLegend call
        /// sees this section even when no Content element is present. HorizontalScales and Legend
        /// are checked after the Content block whether or not that block existed. Legend must come
        /// last because it reads the ground level and flattened cells filled in above.
        /// </summary>
        private DynamicSection ReadContent(XmlReader xmlReader)
        {
            _content = new DynamicSection();

            if (xmlReader.IsStartElement(XmlTag.Content.ToString()))
            {
                bool hideBorder = false;
                // HideBorder is only assigned when the attribute is found, so otherwise the
                // section keeps its default.
                if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.HideBorder, out hideBorder))
                {
                    _content.HideBorder = hideBorder;
                }

                _content.Height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);
                _content.DataHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.DataHeight);
                _content.HeaderHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HeaderHeight);
                // The footer height is what remains of the total after header and data: Height
                // 200, HeaderHeight 20 and DataHeight 150 give 30. Nothing clamps it, so header
                // plus data larger than the total gives a negative value.
                _content.FooterHeight = _content.Height - _content.HeaderHeight - _content.DataHeight;

                xmlReader.ReadStartElement(XmlTag.Content.ToString());

                // Children are read in this exact order: frame, divider line, final depth, ground
                // level, inclination, optional vertical scale configuration, then data columns.
                _content.Borders = GetSectionFrame(xmlReader);

                _content.DividerLine = GetDividerLine(xmlReader);

                //sub content
                _content.FinalDepthMetadaData = GetContentDepthLevel(xmlReader, XmlTag.FinalDepth.ToString());
                // GetLegend later casts this ground level item to TemplateSingleDepthRelatedItem.
                _content.GroundLevelMetadaData = GetContentDepthLevel(xmlReader, XmlTag.GroundLevel.ToString());
                _content.InclinationDepthMetadaData = GetInclination(xmlReader);

                // Vertical scale configuration
                if (xmlReader.IsStartElement(XmlTag.VerticalScaleConfiguration.ToString()))
                {
                    // The options come from the element's attributes, so they are read before
                    // ReadStartElement. The element is then expected to have no child elements.
                    _content.VerticalScaleOptions = GetVerticalScaleOptions(xmlReader);

                    xmlReader.ReadStartElement(XmlTag.VerticalScaleConfiguration.ToString());
                    xmlReader.ReadEndElement();
                }

                _content.DataColumns = GetTemplateContent(xmlReader);

                xmlReader.ReadEndElement();

                // Each group is finalised with GroupData only after the whole Content element, and
                // so every column, has been read.
                if (_content.Groups != null && _content.Groups.Count > 0)
                {
                    foreach (TemplateContentGroup group in _content.Groups.Values)
                    {
                        group.GroupData();
                    }
                }
            }

            if (xmlReader.IsStartElement(XmlTag.HorizontalScales.ToString()))
            {
                _content.HorizontalScale = GetHorizontalScale(xmlReader);
            }

            if (xmlReader.IsStartElement(XmlTag.Legend.ToString()))
            {
                _content.Legend = GetLegend(xmlReader);
            }

            return _content;
        }

        /// <summary>
        /// Returns a DividerLineStyle in every case; without a LineStyleDivider element it is a
        /// default style with no pen read. The pen comes from the element's attributes, and the
        /// element must have no child elements.
        /// </summary>
        private TemplateItemStyles.DividerLineStyle GetDividerLine(XmlReader xmlReader)
        {
            var dividerLine = new TemplateItemStyles.DividerLineStyle();

            if (xmlReader.IsStartElement(XmlTag.LineStyleDivider.ToString()))
            {
                dividerLine.Pen = GetPen(xmlReader);
                xmlReader.ReadStartElement(XmlTag.LineStyleDivider.ToString());
                xmlReader.ReadEndElement();
            }

            return dividerLine;
        }

        /// <summary>
        /// Reads a DepthTable element. The table takes the next value of _tableIndex, a counter it
        /// shares with plain and simple shift tables. A new TableLookup is placed at that index
        /// before SetTable runs, because SetTable writes the table's entity into it. Order children
        /// fill the lookup's sort list. Then the depth item is read and both its top and base depth
        /// properties are registered on the lookup. ResolveDataTable runs last, after the end tag,
        /// to register every property the columns use.
        /// </summary>
        private DepthAwareTableSection ReadDepthAwareTable(XmlReader xmlReader)
        {
            var content = new DepthAwareTableSection();
            content.DataReader = _template.DataReader;
            content.TableIndex = _tableIndex;

            _tableReferences[content.TableIndex] = new TableLookup();

            _tableIndex += 1;

            SetTable(xmlReader, content);

            xmlReader.ReadStartElement(XmlTag.DepthTable.ToString());

            content.Borders = GetSectionFrame(xmlReader);

            content.InnerGrid = GetInnerGrid(xmlReader);

            while (xmlReader.IsStartElement(XmlTag.Order.ToString()))
            {
                GetTableOrder(xmlReader, this._tableReferences[content.TableIndex]);
            }

            content.DepthTemplateItem = GetDepthRelatedTemplateItem(xmlReader, 0);
            _tableReferences[content.TableIndex].AddTableEntity(content.DepthTemplateItem.ReferenceObject, content.DepthTemplateItem.TopDepth);
            _tableReferences[content.TableIndex].AddTableEntity(content.DepthTemplateItem.ReferenceObject, content.DepthTemplateItem.BaseDepth);

            content.DataColumns = GetTemplateContent(xmlReader);

            xmlReader.ReadEndElement();

            ResolveDataTable(content, content.DataColumns);

            return content;
        }

        /// <summary>
        /// Reads a ShiftTable element. Unlike the other tables it has no Order children and no
        /// depth item. Its columns are flattened by ResolveShiftDataTable into FlattenedCells, and
        /// their properties go into _shiftDistinctReferences, which is keyed by entity and shared
        /// by all shift tables rather than held per table.
        /// </summary>
        private ShiftAwareTableSection ReadShiftAwareTable(XmlReader xmlReader)
        {
            var content = new ShiftAwareTableSection();
            content.DataReader = this._template.DataReader;
            // Shift tables number themselves from a separate counter and never create a lookup at
            // that index. SetTable does not write into any table lookup for a shift table.
            content.TableIndex = _shiftTableIndex;

            _shiftTableIndex += 1;

            SetTable(xmlReader, content);

            xmlReader.ReadStartElement(XmlTag.ShiftTable.ToString());

            content.Borders = GetSectionFrame(xmlReader);

            content.InnerGrid = GetInnerGrid(xmlReader);

            content.DataColumns = GetTemplateContent(xmlReader);

            xmlReader.ReadEndElement();

            ResolveShiftDataTable(content, content.DataColumns);

            return content;
        }
        /// <summary>
        /// Reads a SimpleShiftTable element the same way as a plain table: it uses the shared
        /// _tableIndex, gets its own TableLookup and reads optional Order children, then its
        /// columns are resolved through ResolveDataTable. It has no depth item, legacy grid or
        /// repeat flag.
        /// </summary>
        private SimpleShiftAwareTableSection ReadSimpleShiftAwareTable(XmlReader xmlReader)
        {
            var content = new SimpleShiftAwareTableSection();
            content.DataReader = _template.DataReader;
            content.TableIndex = _tableIndex;

            _tableReferences[content.TableIndex] = new TableLookup();

            _tableIndex += 1;

            SetTable(xmlReader, content);

            xmlReader.ReadStartElement(XmlTag.SimpleShiftTable.ToString());

            content.Borders = GetSectionFrame(xmlReader);

            content.InnerGrid = GetInnerGrid(xmlReader);

            while (xmlReader.IsStartElement(XmlTag.Order.ToString()))
            {
                GetTableOrder(xmlReader, this._tableReferences[content.TableIndex]);
            }

            content.DataColumns = GetTemplateContent(xmlReader);

            xmlReader.ReadEndElement();

            ResolveDataTable(content, content.DataColumns);

            return content;
        }

        /// <summary>
        /// Copies the size attributes and ReferenceObject from the current start tag onto any table
        /// section, so callers must invoke it before ReadStartElement. For every table type except
        /// ShiftAwareTableSection it also sets the entity of the TableLookup at the table's index,
        /// so that lookup must already exist.
        /// </summary>
        private void SetTable(XmlReader xmlReader, ITableSection content)
        {
            content.Height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);
            content.DataHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.DataHeight);
            content.HeaderHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.HeaderHeight);
            content.ReferenceObject = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());

            if (!(content is ShiftAwareTableSection))
            {
                this._tableReferences[content.TableIndex].Entity = content.ReferenceObject;
            }
        }

        /// <summary>
        /// Reads a Table element. Besides the shared setup, it reads a legacy inner grid and the
        /// RepeatDataOnEachSheet flag from the start tag, both before entering the element, and the
        /// flag is assigned only when present. Inside, the order is frame, inner grid, any Order
        /// children, then data columns.
        /// </summary>
        private TableSection ReadTable(XmlReader xmlReader)
        {
            var content = new TableSection();
            content.DataReader = _template.DataReader;
            content.TableIndex = _tableIndex;

            _tableReferences[content.TableIndex] = new TableLookup();

            _tableIndex += 1;

            SetTable(xmlReader, content);

            content.LegacyInnerGrid = GetLegacyInnerGrid(xmlReader);

            bool repeatDataOnEachSheet = false;
            if (GetBooleanAttribute(xmlReader, XmlTemplateAttribute.RepeatDataOnEachSheet, out repeatDataOnEachSheet))
            {
                content.RepeatDataOnEachSheet = repeatDataOnEachSheet;
            }

            xmlReader.ReadStartElement(XmlTag.Table.ToString());

            content.Borders = GetSectionFrame(xmlReader);

            content.InnerGrid = GetInnerGrid(xmlReader);

            while (xmlReader.IsStartElement(XmlTag.Order.ToString()))
            {
                GetTableOrder(xmlReader, this._tableReferences[content.TableIndex]);
            }

            content.DataColumns = GetTemplateContent(xmlReader);

            xmlReader.ReadEndElement();

            ResolveDataTable(content, content.DataColumns);

            return content;
        }

        /// <summary>
        /// Consumes one Order element and adds it to the lookup. The entity comes from
        /// ReferenceObject, the direction from OrderAscending, and the property name from the
        /// element's text. The sort property is also registered as a table entity property so that
        /// it is loaded with the data. Sort entries are appended in document order, and the list is
        /// created on first use.
        /// </summary>
        private void GetTableOrder(XmlReader xmlReader, TableLookup tableLookup)
        {
            var sortBy = new TableSortBy();
            sortBy.SortByEntity = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());

            var sortAcending = true;
            // A missing attribute means ascending, so the value is reset to true instead of
            // relying on the out value.
            if (!GetBooleanAttribute(xmlReader, XmlTemplateAttribute.OrderAscending, out sortAcending))
            {
                sortAcending = true;
            }

            sortBy.SortAcsending = sortAcending;

            xmlReader.ReadStartElement(XmlTag.Order.ToString());

            sortBy.SortByProperty = xmlReader.ReadString();

            xmlReader.ReadEndElement();

            tableLookup.AddTableEntity(sortBy.SortByEntity, new LogProperty(sortBy.SortByEntity, sortBy.SortByProperty));

            if (tableLookup.SortBy == null)
            {
                tableLookup.SortBy = new List<TableSortBy>();
            }
            tableLookup.SortBy.Add(sortBy);
        }

        /// <summary>
        /// Reads an optional Footer element and returns null when there is none. HideBorder and
        /// Height come from the start tag and are assigned to the section whatever
        /// GetBooleanAttribute reports. The frame is read before the rows, as in the header. Unlike
        /// ReadHeader, this does not store the footer on _template.
        /// </summary>
        private FixedSection ReadFooter(XmlReader xmlReader)
        {
            FixedSection sectionFooter = null;

            if (xmlReader.IsStartElement(XmlTag.Footer.ToString()))
            {
                bool hideBorder = false;
                GetBooleanAttribute(xmlReader, XmlTemplateAttribute.HideBorder, out hideBorder);
                GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);

                double height = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);

                xmlReader.ReadStartElement(XmlTag.Footer.ToString());

                sectionFooter = new FixedSection();

                sectionFooter.Borders = GetSectionFrame(xmlReader);
                sectionFooter.Rows = GetTemplateRows(xmlReader, 0);
                sectionFooter.Height = height;
                sectionFooter.HideBorder = hideBorder;

                xmlReader.ReadEndElement();
            }

            return sectionFooter;
        }

        /// <summary>
        /// Reads one Row element of a nested layout. Each Column child holds one of three things: a
        /// Content block, a Table, or zero or more nested Rows read by recursion, so layouts can
        /// nest to any depth. Because ReadContent replaces _content, a layout with several Content
        /// blocks leaves _content on the last one read.
        /// </summary>
        private TemplateContentRow ReadContext(XmlReader xmlReader)
        {
            var row = new TemplateContentRow();
            row.Height = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height); ;

            xmlReader.ReadStartElement(XmlTag.Row.ToString());

            while (xmlReader.IsStartElement(XmlTag.Column.ToString()))
            {
                var column = new TemplateContentColumn();
                // Width is an attribute of the Column start tag, so it is read before stepping
                // inside.
                column.Width = this.GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);

                xmlReader.ReadStartElement(XmlTag.Column.ToString());

                if (xmlReader.IsStartElement(XmlTag.Content.ToString()))
                {
                    column.Content = this.ReadContent(xmlReader);
                }
                else if (xmlReader.IsStartElement(XmlTag.Table.ToString()))
                {
                    column.Table = this.ReadTable(xmlReader);
                }
                else
                {
                    while (xmlReader.IsStartElement(XmlTag.Row.ToString()))
                    {
                        column.ContentRows.Add(this.ReadContext(xmlReader));
                    }
                }

                row.ContentColumns.Add(column);

                xmlReader.ReadEndElement();
            }

            xmlReader.ReadEndElement();

            return row;
        }

        /// <summary>
        /// Walks the template cells recursively and flattens every content cell of every data row
        /// into table.TableTypeDataItems, copying presentation, data item and width. For each data
        /// item it registers the needed entity and property on the table's TableLookup. Without an
        /// expression, that is the item's own ReferenceObject and ReferenceField; with one, it is
        /// every key of the expression's ConstantMap and PropertyMap. A cell that has data rows is
        /// not searched for inner rows.
        /// </summary>
        private void ResolveDataTable(ITableSection table, IEnumerable<TemplateCell> rows)
        {
            foreach (var cell in rows)
            {
                if (cell.HasDataRows)
                {
                    foreach (var dataRow in cell.DataRows)
                    {
                        foreach (var c in dataRow.ContentCells)
                        {
                            table.TableTypeDataItems.Add(new TemplateTableCell
                            {
                                TextPresentation = c.TextPresentation,
                                TableTypeDataItem = c.TableTypeDataItem,
                                Width = c.Width
                            });

                            if (c.TableTypeDataItem != null)
                            {
                                if (c.TableTypeDataItem.Expression == null)
                                {
                                    this._tableReferences[table.TableIndex].AddTableEntity(c.TableTypeDataItem.ReferenceObject, new LogProperty(c.TableTypeDataItem.ReferenceObject, c.TableTypeDataItem.ReferenceField, null));
                                }
                                else
                                {
                                    foreach (string p in c.TableTypeDataItem.Expression.ConstantMap.Keys)
                                    {
                                        // Keys are Entity.Property paths: a key such as
                                        // Sample.Depth registers property Depth on entity Sample.
                                        // Only the first two parts are used, and a key without a
                                        // dot fails at splitted[1].
                                        var splitted = p.Split('.');

                                        this._tableReferences[table.TableIndex].AddTableEntity(splitted[0], new LogProperty(splitted[0], splitted[1], null));
                                    }

                                    foreach (string p in c.TableTypeDataItem.Expression.PropertyMap.Keys)
                                    {
                                        var splitted = p.Split('.');

                                        this._tableReferences[table.TableIndex].AddTableEntity(splitted[0], new LogProperty(splitted[0], splitted[1], null));
                                    }
                                }
                            }
                        }
                    }
                }
                else if (cell.HasInnerRows)
                {
                    foreach (var innerRow in cell.InnerRows)
                    {
                        ResolveDataTable(table, innerRow.Cells);
                    }
                }
            }
        }

        /// <summary>
        /// Shift-table counterpart of ResolveDataTable. Content cells are copied into
        /// table.FlattenedCells as TemplateContentCells that keep only the non-null template items.
        /// The foreach casts every item to TemplateShiftItem, so any other item type throws
        /// InvalidCastException. Required properties go into _shiftDistinctReferences, one
        /// EntityLookup per entity created on first use, with expression keys split into entity and
        /// property as in ResolveDataTable.
        /// </summary>
        private void ResolveShiftDataTable(ShiftAwareTableSection table, IEnumerable<TemplateCell> rows)
        {
            foreach (var cell in rows)
            {
                if (cell.HasDataRows)
                {
                    foreach (var dataRow in cell.DataRows)
                    {
                        foreach (var c in dataRow.ContentCells)
                        {
                            var newCell = new TemplateContentCell
                            {
                                TextPresentation = c.TextPresentation,
                                TableTypeDataItem = c.TableTypeDataItem,
                                Width = c.Width,
                                TemplateItems = new List<ITemplateListItem>()
                            };

                            table.FlattenedCells.Add(newCell);

                            foreach (TemplateShiftItem shiftItem in c.TemplateItems)
                            {
                                if (shiftItem != null)
                                {
                                    newCell.TemplateItems.Add(shiftItem);

                                    if (shiftItem.Expression == null)
                                    {
                                        // The entry is created on first use, so AddProperty below
                                        // always finds one.
                                        if (!this._shiftDistinctReferences.ContainsKey(shiftItem.ReferenceObject))
                                        {
                                            this._shiftDistinctReferences[shiftItem.ReferenceObject] = new EntityLookup();
                                        }

                                        this._shiftDistinctReferences[shiftItem.ReferenceObject].AddProperty(new LogProperty(shiftItem.ReferenceObject, shiftItem.ReferenceProperty));
                                    }
                                    else
                                    {
                                        foreach (string p in shiftItem.Expression.ConstantMap.Keys)
                                        {
                                            var splitted = p.Split('.');

                                            if (!this._shiftDistinctReferences.ContainsKey(splitted[0]))
                                            {
                                                this._shiftDistinctReferences[splitted[0]] = new EntityLookup();
                                            }

                                            this._shiftDistinctReferences[splitted[0]].AddProperty(new LogProperty(splitted[0], splitted[1]));
                                        }

                                        foreach (string p in shiftItem.Expression.PropertyMap.Keys)
                                        {
                                            var splitted = p.Split('.');

                                            if (!this._shiftDistinctReferences.ContainsKey(splitted[0]))
                                            {
                                                this._shiftDistinctReferences[splitted[0]] = new EntityLookup();
                                            }

                                            this._shiftDistinctReferences[splitted[0]].AddProperty(new LogProperty(splitted[0], splitted[1]));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (cell.HasInnerRows)
                {
                    foreach (var innerRow in cell.InnerRows)
                    {
                        ResolveShiftDataTable(table, innerRow.Cells);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a Legend element for the stratigraphic legend. Inside are a Header element, an
        /// Image element whose attributes size the icon and whose text is the icon code, and a Text
        /// element naming the property to show. A text presentation is read before the Header and
        /// before the Text element. The legend's entity gets an EntityLookup in _distinctReferences
        /// if it has none, and the text field is added to it. This must run after ReadContent has
        /// filled _content.
        /// </summary>
        private TemplateStratigraphicLegendItem GetLegend(XmlReader xmlReader)
        {
            var referenceObject = xmlReader.GetAttribute(XmlTemplateAttribute.ReferenceObject.ToString());
            double width = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);

            var templateLegendItem = new TemplateStratigraphicLegendItem
            {
                ReferenceObject = referenceObject,
                DataReader = _template.DataReader,
                Width = width
            };

            if (!this._distinctReferences.ContainsKey(referenceObject))
            {
                this._distinctReferences.Add(referenceObject, new EntityLookup());
            }

            xmlReader.ReadStartElement(XmlTag.Legend.ToString());

            templateLegendItem.HeaderPresentation = GetTextPresentation(xmlReader);

            xmlReader.ReadStartElement(XmlTag.Header.ToString());
            templateLegendItem.Header = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            // These attributes belong to the Image start tag, so they are read before
            // ReadStartElement for Image.
            templateLegendItem.IconHeight = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Height);
            templateLegendItem.IconWidth = GetNumericAttribute(xmlReader, XmlTemplateAttribute.Width);

            xmlReader.ReadStartElement(XmlTag.Image.ToString());
            templateLegendItem.IconText = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            templateLegendItem.TextPresentation = GetTextPresentation(xmlReader);

            xmlReader.ReadStartElement(XmlTag.Text.ToString());
            templateLegendItem.TextField = xmlReader.ReadString();
            xmlReader.ReadEndElement();

            this._distinctReferences[referenceObject].AddProperty(referenceObject, templateLegendItem.TextField);

            xmlReader.ReadEndElement();

            templateLegendItem.GroundLevelEntity = _content.GroundLevelMetadaData.ReferenceObject;
            // The ground level metadata must be a TemplateSingleDepthRelatedItem; with any other
            // type the as-cast yields null and reading Depth throws.
            templateLegendItem.GroundLevelProperty = (_content.GroundLevelMetadaData as TemplateSingleDepthRelatedItem).Depth.Property;

            // Takes the first image item on the legend's entity whose LegendCode equals IconText
            // across the flattened content cells, and copies its top and base depth properties.
            // wasMatch stops the outer loop at that first match, and with no match the depths stay
            // unset. Matching items are cast to TemplateDepthRelatedItem, which throws for any
            // other type.
            foreach (var contentCell in _content.FlattenedContentCells)
            {
                var wasMatch = false;

                foreach (var x in contentCell.TemplateItems.Where(x => (x.PresentationType == PresentationType.Image && x.ReferenceObject == templateLegendItem.ReferenceObject)).Cast<TemplateDepthRelatedItem>())
                {
                    if (x.LegendCode == templateLegendItem.IconText)
                    {
                        templateLegendItem.TopDepth = x.TopDepth.Property;
                        templateLegendItem.BaseDepth = x.BaseDepth.Property;
                        wasMatch = true;
                        break;
                    }
                }

                if (wasMatch)
                {
                    break;
                }
            }

            return templateLegendItem;
        }
    }
}
