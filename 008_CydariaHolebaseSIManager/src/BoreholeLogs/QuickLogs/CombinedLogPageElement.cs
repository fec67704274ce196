/*
 * Lays out one printed sheet that stacks several ranged templates vertically, each drawn by its
 * own child page element over a slice of this page's depth range. The constructor builds the
 * children once through SetContext and AddContext, giving each a LogMeasurableAreaForCombinedLogs
 * whose start depth is the previous template's base. WPF then measures them, and ArrangeOverride
 * calls PositionContext, which stacks them downward from the page header, copies minimum values on
 * to the next ranged template through TransferItems, and may raise NeedAdditionalPage. OnRender
 * draws the sheet frame, header rows, separator lines at template bases and footer rows, while the
 * children paint the scaled content.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Templates;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.PageSettings;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLog;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.QuickLogs
{
    public class CombinedLogPageElement : BasePageElement
    {
        /// <summary>
        /// Handed unchanged to every child element's GraphGap.
        /// </summary>
        private readonly decimal? _graphGap;
        /// <summary>
        /// Supplies the templates on this page, the page's depth bounds (PreviousDistance to
        /// Distance) and the full RangedTemplates list used for transfers.
        /// </summary>
        private CombinedTemplate _combinedTemplate;
        /// <summary>
        /// One child per entry of RangedTemplatesForThisPage, in the same order, so PositionContext
        /// can pair child index with template index.
        /// </summary>
        private UIElementCollection _internalChildren;

        /// <summary>
        /// The base is built from the first ranged template on the page, so
        /// RangedTemplatesForThisPage must hold at least one entry. SetContext runs last because
        /// AddContext reads _combinedTemplate and _graphGap.
        /// </summary>
        public CombinedLogPageElement(PageSetup pageSetup, LogMeasurableArea logSettings, ScaleVisual scaleVisual, CombinedTemplate template, double widthOnePrecentInLocalUnits, double heightOnePrecentInLocalUnits, decimal? graphGap)
            : base(pageSetup, logSettings, scaleVisual, template.RangedTemplatesForThisPage[0].Template, template.RangedTemplatesForThisPage[0].Template.Content, widthOnePrecentInLocalUnits, heightOnePrecentInLocalUnits, heightOnePrecentInLocalUnits)
        {
            UseLayoutRounding = true;
            _combinedTemplate = template;
            _graphGap = graphGap;
            SetContext();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Each child is measured against the full available size. The returned size is the
            // desired size of the last child, or zero when there are no children.
            var size = new Size(0, 0);
            foreach (UIElement child in _internalChildren)
            {
                child.Measure(availableSize);
                size = child.DesiredSize;
            }
            return size;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The children are placed by PositionContext, and finalSize is returned unchanged.
            PositionContext();
            return finalSize;
        }

        /// <summary>
        /// Exposing _internalChildren here and in GetVisualChild lets WPF render and walk the child
        /// elements.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return _internalChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= _internalChildren.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            return _internalChildren[index];
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Log.Debug("[Borehole Logs, Page] Preparing sheet {0}", _logSetup.SheetIndex);
            DrawLog(drawingContext);
            Log.Debug("[Borehole Logs, Page] Sheet {0} is ready", _logSetup.SheetIndex);
        }

        #region Custom Methods

        private void AddContext()
        {
            ScaleVisual scaleVisual = null;
            RangedTemplate templateToCopy = _combinedTemplate.RangedTemplatesForThisPage[0];
            // startingValue starts at the page's top depth and moves down to each template's base
            // after every iteration.
            double startingValue = Convert.ToDouble(_combinedTemplate.PreviousDistance);
            double endingValue = Convert.ToDouble(_combinedTemplate.Distance);
            double baseValue;
            double footerCellHeight = 0;
            for (int index = 0; index < _combinedTemplate.RangedTemplatesForThisPage.Count; index++)
            {
                RangedTemplate rangedTemplate = _combinedTemplate.RangedTemplatesForThisPage[index];
                // The base is clamped to the page end. With PreviousDistance 10 and Distance 20, a
                // Base of 15 gives 15, a Base of 25 gives 20, and no Base gives 20.
                baseValue = rangedTemplate.Base.HasValue ? Math.Min(endingValue, Convert.ToDouble(rangedTemplate.Base)) : endingValue;
                // The section's end position is its depth span in local units plus the scale area
                // that lies outside the measured area. pageMeasurableArea is found the same way for the full page
                // span.
                double sectionMeasurableArea = templateToCopy.LogSetup.VerticalScale.MetersToLocalUnits(baseValue - startingValue) + templateToCopy.LogSetup.TOTAL_SCALE_AREA_AVAILABLE - templateToCopy.LogSetup.VerticalMeasureAreaInLocalUnits;
                double pageMeasurableArea = templateToCopy.LogSetup.VerticalScale.MetersToLocalUnits(endingValue - startingValue) + templateToCopy.LogSetup.TOTAL_SCALE_AREA_AVAILABLE - templateToCopy.LogSetup.VerticalMeasureAreaInLocalUnits;
                LogMeasurableAreaForCombinedLogs combinedLogSetup = new LogMeasurableAreaForCombinedLogs(rangedTemplate.LogSetup, sectionMeasurableArea, startingValue, pageMeasurableArea);
                // The sheet index comes from the first template, so every child reports this
                // page's sheet, while SheetsNumber stays per template.
                combinedLogSetup.SheetIndex = templateToCopy.LogSetup.SheetIndex;
                combinedLogSetup.SheetsNumber = rangedTemplate.LogSetup.SheetsNumber;
                combinedLogSetup.OverWriteStartingValue = startingValue;
                // Stored on the ranged template so PositionContext can later read its
                // VerticalMeasureAreaInLocalUnits to stack the next child.
                rangedTemplate.CombinedLogSetup = combinedLogSetup;

                BasePageElement element = null;
                // The first section gets a ContextPageElement and every later one a
                // ScaledAreaPageElement; all receive a null scale visual.
                if (index == 0)
                {
                    element = new ContextPageElement(_pageSetup, combinedLogSetup, scaleVisual, rangedTemplate.Template, rangedTemplate.Template.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits) { GraphGap = _graphGap };
                }
                else
                {
                    element = new ScaledAreaPageElement(_pageSetup, combinedLogSetup, scaleVisual, rangedTemplate.Template, rangedTemplate.Template.Content, _widthOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits, _heightOnePrecentInLocalUnits) { GraphGap = _graphGap };
                }

                // With several templates, every child's footer is zeroed except the last. The last
                // receives the first template's FooterHeight plus the scale area outside its
                // measured area, as a percentage. A single-template page keeps its child's own
                // footer settings.
                if (_combinedTemplate.RangedTemplatesForThisPage.Count > 1)
                {
                    element.FooterCellHeight = 0;

                    element.FinalTemplateForCombinedPage = false;
                    if (index == 0)
                    {
                        footerCellHeight = rangedTemplate.Template.Content.FooterHeight + element.HeightAsPrecentage(rangedTemplate.LogSetup.TOTAL_SCALE_AREA_AVAILABLE - rangedTemplate.LogSetup.VerticalMeasureAreaInLocalUnits);
                    }
                    if (index == _combinedTemplate.RangedTemplatesForThisPage.Count - 1)
                    {
                        element.FinalTemplateForCombinedPage = true;
                        element.FooterCellHeight = footerCellHeight;
                    }
                }

                _internalChildren.Add(element);
                // The next section starts at this template's unclamped base, or at the page end
                // when it has none.
                startingValue = rangedTemplate.Base.HasValue ? Convert.ToDouble(rangedTemplate.Base) : endingValue;
            }
        }

        private void SetContext()
        {
            // This element is both visual and logical parent of the collection, so added elements
            // become its children.
            _internalChildren = new UIElementCollection(this, this);
            AddContext();
        }

        private void DrawLog(DrawingContext dc)
        {
            // The full-paper rectangle is drawn under zero opacity, so it does not show. The clip
            // pushed just before it stays active until the final Pop.
            Pen blackPen = new Pen(Brushes.White, 1);
            blackPen.Freeze();
            double paperHeight = _pageSetup.PaperSize.Height;
            double paperWidth = _pageSetup.PaperSize.Width;
            Point margins = new Point(0.0, 0.0);

            dc.PushClip(new RectangleGeometry(new Rect(margins, new Size(paperWidth, paperHeight))));
            dc.PushOpacity(0.0);
            dc.DrawRectangle(null, blackPen, new Rect(margins, new Size(paperWidth, paperHeight)));
            dc.Pop();


            // Moves the origin to the top-left margin for the border, header, separators and
            // footer.
            dc.PushTransform(new TranslateTransform(_pageSetup.Margin.Left, _pageSetup.Margin.Top));
            double measurableAreaHeight = _pageSetup.LogPrintingArea.Height;
            double measurableAreaWidth = _pageSetup.LogPrintingArea.Width;

            AddOuterBorder(dc, measurableAreaWidth, measurableAreaHeight);
            AddFramedHeaderRows(dc, measurableAreaWidth);

            //Add scale seperators
            if (_combinedTemplate.RangedTemplatesForThisPage.Count > 1)
            {
                double scaleHeight = 0;
                // Separator offsets are measured from the top of the content area, below the page
                // header and the content header.
                dc.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_baseTemplate.Header.Height + _baseTemplate.Content.HeaderHeight)));
                for (int index = 0; index < _combinedTemplate.RangedTemplatesForThisPage.Count - 1; index++)
                {
                    if (!_combinedTemplate.RangedTemplatesForThisPage[index].Template.Content.HideBorder)
                    {
                        if (_combinedTemplate.RangedTemplatesForThisPage[index].Base.HasValue)
                        {
                            // The offset is the base minus the page's top depth, in local units.
                            // With PreviousDistance 10 and Base 15, the line sits 5 m down. The
                            // last template, and any with HideBorder or no Base, get no line.
                            scaleHeight = _logSetup.VerticalScale.MetersToLocalUnits(Convert.ToDouble(_combinedTemplate.RangedTemplatesForThisPage[index].Base.Value - _combinedTemplate.PreviousDistance));
                            dc.PushTransform(new TranslateTransform(0, scaleHeight));
                            dc.DrawLine(_halfBlackPen, new Point(0, 0), new Point(measurableAreaWidth, 0));

                            dc.Pop();
                        }
                    }
                }
                dc.Pop();
            }

            // Footer rows start below the page header and content heights.
            dc.PushTransform(new TranslateTransform(0, HeightInLocalUnits(_baseTemplate.Header.Height) + HeightInLocalUnits(_baseTemplate.Content.Height)));

            AddFramedFooterRows(dc, measurableAreaWidth);

            // These three pops undo the footer translation, the margin translation and the paper
            // clip.
            dc.Pop();
            dc.Pop();
            dc.Pop();
        }

        private void PositionContext()
        {
            // The first child starts below the top margin and the page header.
            double measurableAreaHeightOffset = _pageSetup.Margin.Top + HeightInLocalUnits(_baseTemplate.Header.Height);
            double measurableAreaWidthOffset = _pageSetup.Margin.Left;
            for (int index = 0; index < _combinedTemplate.RangedTemplatesForThisPage.Count; index++)
            {
                // This is true only for the last child on the page when it is also the last ranged
                // template overall. Only then does a child's NeedAdditionalPage pass up to this
                // page.
                bool isLastTemplateForThisSheet = ((_combinedTemplate.RangedTemplatesForThisPage.Count - 1) == index) && (_combinedTemplate.RangedTemplatesForThisPage.Last().Equals(_combinedTemplate.RangedTemplates.Last()));
                // Arranged at its desired size, which relies on MeasureOverride having measured
                // every child.
                _internalChildren[index].Arrange(new Rect(new Point(measurableAreaWidthOffset, measurableAreaHeightOffset), _internalChildren[index].DesiredSize));

                if (isLastTemplateForThisSheet && (_internalChildren[index] as BasePageElement).NeedAdditionalPage)
                {
                    NeedAdditionalPage = true;
                }

                // The position is looked up in the full RangedTemplates list. The last template
                // overall has no successor and is skipped, and the transfer runs after this child
                // is arranged and before the next.
                int templateIndex = _combinedTemplate.RangedTemplates.IndexOf(_combinedTemplate.RangedTemplatesForThisPage[index]);
                if (_combinedTemplate.RangedTemplates.Count - 1 > templateIndex)
                {
                    if (_combinedTemplate.RangedTemplates[templateIndex].TransferColumnMap.Count > 0)
                    {
                        TransferItems(_combinedTemplate.RangedTemplates[templateIndex], _combinedTemplate.RangedTemplates[templateIndex + 1]);
                    }
                }
                if (index == 0)
                {
                    // After the first child only, the offset also moves past that template's
                    // content header height.
                    measurableAreaHeightOffset += HeightInLocalUnits(_combinedTemplate.RangedTemplatesForThisPage[index].Template.Content.HeaderHeight);
                }
                // Advances by this section's measured height, as set in AddContext.
                measurableAreaHeightOffset += _combinedTemplate.RangedTemplatesForThisPage[index].CombinedLogSetup.VerticalMeasureAreaInLocalUnits;
            }
        }

        /// <summary>
        /// TransferColumnMap keys index the current template's flattened cells and its values index
        /// the next template's. TransferGroupMap does the same for Groups, and each destination
        /// takes the source's minimum values.
        /// </summary>
        private void TransferItems(RangedTemplate currentTemplate, RangedTemplate nextTemplate)
        {
            foreach (var item in currentTemplate.TransferColumnMap)
            {
                TemplateContentCell destination = nextTemplate.Template.Content.FlattenedContentCells[item.Value];
                TemplateContentCell source = currentTemplate.Template.Content.FlattenedContentCells[item.Key];
                destination.SetMinValues(source);
            }
            foreach (var item in currentTemplate.TransferGroupMap)
            {
                TemplateContentGroup destination = nextTemplate.Template.Content.Groups[item.Value];
                TemplateContentGroup source = currentTemplate.Template.Content.Groups[item.Key];
                destination.SetMinValues(source);
            }
        }

        #endregion
    }
}
