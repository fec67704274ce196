/*
 * Lays out one standard-template sheet's framed header and footer, and places the data tables that
 * sit in their cells. The constructor builds one DataTablePageElement per table section.
 * MeasureOverride measures those children, ArrangeOverride walks the header rows and then the
 * footer rows to place them, and OnRender draws the framed rows around them. Arranging a table
 * that reports NeedAdditionalPage marks this page as needing another one too.
 */
using System;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.DataItems;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Legend;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Scales;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Tables;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItemStyles;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog {
    public class StandardLogFixedSectionPageElement : BasePageElement {
        private StandardTemplate _standardTemplate;
        /// <summary>
        /// Child table elements, in the order SetTables adds them. PositionTables arranges the n-th
        /// child at the n-th table cell it meets, so this order must match the cell walk.
        /// </summary>
        private UIElementCollection _internalChildren;

        public StandardLogFixedSectionPageElement(PageSetup pageSetup, LogMeasurableArea logSettings, StandardTemplate template, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits) : base(pageSetup, logSettings, null, template, template.Content, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits) {
            this._standardTemplate = template;
            this.SetTables();
        }

        protected override void OnRender(DrawingContext drawingContext) {
            Log.Debug($"[Borehole Logs, Standard Log Page, Footer and Header] Preparing sheet {this._logSetup.SheetIndex}");

            this.DrawLog(drawingContext);

            Log.Debug($"[Borehole Logs, Standard Log Page, Footer and Header] Sheet {this._logSetup.SheetIndex} is ready");

        }

        /// <summary>
        /// Measures every child with the full available size but keeps only the last child's
        /// desired size; with no tables it returns a zero size.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize) {
            Size res = new Size();

            foreach (UIElement elem in this._internalChildren) {
                elem.Measure(availableSize);
                res = elem.DesiredSize;
            }

            return res;
        }

        protected override Size ArrangeOverride(Size finalSize) {
            this.PositionTables();
            return finalSize;
        }

        protected override int VisualChildrenCount => this._internalChildren.Count;

        protected override Visual GetVisualChild(int index) {
            if (index < 0 || index >= this._internalChildren.Count) {
                throw new ArgumentOutOfRangeException();
            }

            return this._internalChildren[index];
        }

        private void DrawLog(DrawingContext dc) {
            double sheetWidth = _pageSetup.LogPrintingArea.Width;

            if (this._standardTemplate.Header != null) {
                this.AddFramedHeaderRows(dc, sheetWidth);
            }

            // The footer starts below the header and content bands. For example, Header.Height 10
            // and Content.Height 70 with 5 units per percent translates the footer down by 400;
            // with no header only the 350 from the content counts.
            dc.PushTransform(new TranslateTransform(0, (this._standardTemplate.Header != null ? this.HeightInLocalUnits(this._standardTemplate.Header.Height) : 0) + this.HeightInLocalUnits(this._standardTemplate.Content.Height)));
            this.AddFramedFooterRows(dc, sheetWidth);
            dc.Pop();
        }

        private void SetTables() {
            // This element is both the visual and logical parent, so the tables are exposed
            // through VisualChildrenCount and GetVisualChild.
            this._internalChildren = new UIElementCollection(this, this);

            if (this._standardTemplate.TableSections != null) {
                foreach (ITableSection tableSetup in this._standardTemplate.TableSections.Values) {
                    // Each table gets its own measurable area, sized from its DataHeight
                    // percentage, with the parent's sheet index and sheet count copied in.
                    LogMeasurableArea logSetup = new LogMeasurableArea(this._logSetup, this.HeightInLocalUnits(tableSetup.DataHeight));
                    logSetup.SheetIndex = this._logSetup.SheetIndex;
                    logSetup.SheetsNumber = this._logSetup.SheetsNumber;

                    // The table restarts its data on the first sheet, or on every sheet when it
                    // repeats data. Otherwise it keeps its state and continues from the previous
                    // sheet.
                    if (logSetup.SheetIndex == 0 || tableSetup.RepeatDataOnEachSheet) {
                        tableSetup.Reset();
                    }

                    // Derived from the section's Width percentage, e.g. Width 25 at 8 units per
                    // percent gives 200.
                    double tableHeightInLocalUnits = tableSetup.Width * this._widthOnePrecentInLocalUnits;
                    DataTablePageElement tablePageElem = new DataTablePageElement(this._pageSetup, logSetup, this._logSetup, this._standardTemplate, tableSetup, tableHeightInLocalUnits, this._widthOnePrecentInLocalUnits, this._heightOnePrecentInLocalUnits, this._heightOnePrecentInLocalUnits);
                    this._internalChildren.Add(tablePageElem);
                }
            }
        }

        private void PositionTables() {
            double x = 0;
            double y = 0;

            // One counter is shared by the header and footer walks, so footer tables take the
            // child indexes that follow the header tables.
            int i = 0;
            if (this._standardTemplate.Header != null) {
                this.PositionTables(x, y, this._standardTemplate.Header.Rows, ref i);
            }

            // This is the same offset DrawLog uses, so footer tables land on the footer rows drawn
            // there.
            y += (this._standardTemplate.Header != null ? this.HeightInLocalUnits(this._standardTemplate.Header.Height) : 0) + this.HeightInLocalUnits(this._standardTemplate.Content.Height);

            this.PositionTables(x, y, this._standardTemplate.Footer.Rows, ref i);
        }

        private void PositionTables(double x, double y, IEnumerable<TemplateRow> rows, ref int index) {
            double startingX = x;

            foreach (TemplateRow row in rows) {

                foreach (TemplateCell cell in row.Cells) {
                    // A cell with inner rows is laid out recursively from its own left edge and
                    // the current row top. It uses no child index itself.
                    if (cell.HasInnerRows) {
                        this.PositionTables(startingX, y, cell.InnerRows, ref index);
                    } else if (cell.Table != null) {
                        // The table is placed at the cell's top-left corner and keeps its measured
                        // size rather than the cell's size.
                        this._internalChildren[index].Arrange(new Rect(new Point(startingX, y), this._internalChildren[index].DesiredSize));
                        if ((this._internalChildren[index] as BasePageElement).NeedAdditionalPage) {
                            this.NeedAdditionalPage = true;
                        }
                        index++;
                    }

                    startingX += this.WidthInLocalUnits(cell.Width);
                }

                // Each row starts again at the left edge passed in, and the next row begins lower
                // by this row's height.
                startingX = x;
                y += this.HeightInLocalUnits(row.RowHeight);
            }
        }
    }
}
