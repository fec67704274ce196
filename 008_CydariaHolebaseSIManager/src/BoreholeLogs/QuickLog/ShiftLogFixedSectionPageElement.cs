/*
 * Renders the framed header rows of a shift log sheet and hosts one table element per table
 * section of the shift template as child visuals. The constructor builds the tables, resetting a
 * section's data on the first sheet or when it repeats on each sheet. The arrange pass walks the
 * header rows, including nested inner rows, and places each table at the header cell that holds
 * one. Children are matched to table cells purely by order. Any child table that needs another
 * page raises this element's NeedAdditionalPage.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog
{
    public class ShiftLogFixedSectionPageElement : BasePageElement
    {
        /// <summary>
        /// The same template passed to the base. SetTables reads its table sections and
        /// PositionTables reads its header rows.
        /// </summary>
        private readonly SimpleShiftTemplate _shiftTemplate;
        /// <summary>
        /// Table children in TableSections order, backing the visual-tree overrides.
        /// </summary>
        private UIElementCollection _internalChildren;
        public ShiftLogFixedSectionPageElement(PageSetup pageSetup, LogMeasurableArea logSettings, SimpleShiftTemplate template,
            double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits)
            : base(pageSetup, logSettings, null, template, template.Content, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits)
        {
            _shiftTemplate = template;
            SetTables();
        }

        /// <summary>
        /// When called, it will draw the content   
        /// </summary>
        /// <param name="drawingContext">Drawing context to use for drawing</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Standard Log Page, Footer and Header] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Standard Log Page, Footer and Header] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        /// <summary>
        /// Measures every table against the full available size but returns only the last child's
        /// desired size, or a zero size when there are no tables.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var size = new Size();
            foreach (UIElement child in _internalChildren)
            {
                //QuerySize child to see how they partion the available space
                child.Measure(availableSize);
                size = child.DesiredSize;
            }
            return size;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            PositionTables();
            return finalSize;
        }

        /// <summary>
        /// The UIElement that represents the collection of objects 
        /// </summary>
        protected override int VisualChildrenCount => _internalChildren.Count;

        /// <summary>
        /// Retrieve Nth Child
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Nth Child</returns>
        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _internalChildren.Count)
                throw new ArgumentOutOfRangeException();
            return _internalChildren[index];
        }

        /// <summary>
        /// Method responsible with drawing the log sheets header content.
        /// </summary>
        /// <param name="dc">Drawing context.</param>
        private void DrawLog(DrawingContext dc)
        {
            // Get size of log content in centimeters
            double logHeight = _pageSetup.LogPrintingArea.Height;
            double logWidth = _pageSetup.LogPrintingArea.Width;


            //draw the header - this will add the header rectangle and groups rectangles as well as data & groups
            AddFramedHeaderRows(dc, logWidth);

        }

        /// <summary>
        /// Create table pages elements
        /// </summary>
        private void SetTables()
        {
            _internalChildren = new UIElementCollection(this, this);
            if (_shiftTemplate.TableSections != null)
            {
                foreach (var tableSection in _shiftTemplate.TableSections.Values)
                {
                    // Each table gets its own measurable area whose height is the section's data
                    // height in local units. The sheet index and sheet count are copied from this
                    // page.
                    var logSettings = new LogMeasurableArea(_logSetup, HeightInLocalUnits(tableSection.DataHeight));
                    logSettings.SheetIndex = _logSetup.SheetIndex;
                    logSettings.SheetsNumber = _logSetup.SheetsNumber;

                    // Reset runs on the first sheet for every section, and on later sheets only
                    // for a TableSection that repeats its data on each sheet. Other sections are
                    // not reset and keep their state from earlier sheets.
                    if (logSettings.SheetIndex == 0 || (tableSection is TableSection && tableSection.RepeatDataOnEachSheet))
                        tableSection.Reset();

                    // Section width is a percentage of the printing area. For example, a Width of
                    // 25 with 4 local units per percent gives a table 100 units wide.
                    var width = tableSection.Width * _widthOnePrecentInLocalUnits;
                    var tablePageElement = new DataTablePageElement(_pageSetup, logSettings, _logSetup, _shiftTemplate, tableSection, width, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits);
                    _internalChildren.Add(tablePageElement);
                }
            }
        }

        /// <summary>
        /// Position tables on rendering
        /// </summary>
        private void PositionTables()
        {
            double startX = 0;
            double startY = 0;
            // Children are consumed in order starting at index 0, and the walk begins at this
            // element's top-left corner.
            int childIndex = 0;

            PositionTables(startX, startY, _shiftTemplate.Header.Rows, ref childIndex);
        }

        /// <summary>
        /// Depth-first walk: rows go top to bottom, cells left to right, and a cell with inner rows
        /// is walked recursively from its own corner before the next cell. The index is passed by
        /// ref so nested walks keep counting, which means the Nth table cell found takes the Nth
        /// child added by SetTables.
        /// </summary>
        private void PositionTables(double x, double y, IEnumerable<TemplateRow> rows, ref int index)
        {
            var startX = x;
            foreach (var row in rows)
            {
                foreach (var cell in row.Cells)
                {
                    if (cell.HasInnerRows)
                    {
                        PositionTables(startX, y, cell.InnerRows, ref index);
                    }
                    else if (cell.Table != null)
                    {
                        // Only cells with a Table consume a child. The table is placed at the
                        // cell's corner with its measured size.
                        _internalChildren[index].Arrange(new Rect(new Point(startX, y), _internalChildren[index].DesiredSize));

                        // This flag is only ever set to true, so a single table that overflows
                        // marks the whole section as needing another page.
                        if ((_internalChildren[index] as BasePageElement).NeedAdditionalPage)
                        {
                            NeedAdditionalPage = true;
                        }

                        index++;
                    }

                    // Every cell advances x by its width, including a cell with inner rows. For
                    // example, with cell widths 30 and 70, the second cell starts at
                    // WidthInLocalUnits(30).
                    startX += WidthInLocalUnits(cell.Width);
                }
                // The next row starts again at the left edge of the enclosing cell and moves down
                // by this row's height. Because y is a value parameter, advances made inside inner
                // rows do not shift the outer rows.
                startX = x;
                y += HeightInLocalUnits(row.RowHeight);
            }
        }
    }
}
