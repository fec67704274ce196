/*
 * Lays out photo items, grouped by category, into fixed-size pages of an image grid. GetData loads
 * the items from the DataReader once and caches them. PrepareGridItems then converts percentage
 * sizes to local units through OnePrecent and flows each category as an optional header followed
 * by rows of images with optional captions, starting a new page whenever the next header or item
 * would reach the grid height. PageCount and GetGridForPage read the pages built by the last
 * PrepareGridItems call, and BoreholeLogException is raised when a grid, column, header or item
 * cannot fit.
 */
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DrawingHelpers;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells
{
    public sealed class PhotoGridCell : ISpecialCell
    {
        /// <summary>
        /// Pages from the last PrepareGridItems call; this is null until that call runs, and
        /// ClearContentCache does not reset it.
        /// </summary>
        private List<PagedGridData> _pagedGrid;
        /// <summary>
        /// Items keyed by category, where a non-blank key becomes the header text drawn above that
        /// category's images.
        /// </summary>
        private Dictionary<string, List<LegendItem>> _photoItems;
        private double _horizontalPadding;
        private double _verticalPadding;
        private ExpressionContainer _expression;

        public double HorizontalPadding { get { return _horizontalPadding; } set { _horizontalPadding = value; } }
        public double VerticalPadding { get { return _verticalPadding; } set { _verticalPadding = value; } }
        public double GridWidth { get; set; }
        public double GridHeight { get; set; }
        public List<string> Filters { get; set; }
        public string FilterEntity { get; set; }
        public List<CollectionOrder> Orderings { get; set; }
        public double ImageHeight { get; set; }
        public double ImageWidth { get; set; }
        public ImageTextDisplay Display { get; set; }
        public TextPresentation HeaderTextPresentation { get; set; }
        public TextPresentation PhotoItemTextPresentation { get; set; }
        public ExpressionContainer Expression { get { return _expression; } set { _expression = value; } }
        public DataReader DataReader { get; set; }
        public Margins ItemMargins { get; set; }
        public CellBorders ImageBorders { get; set; }
        public int PageCount
        {
            get
            {
                if (_pagedGrid != null)
                    return _pagedGrid.Count;
                return 0;
            }
        }

        public PhotoGridCell(DataReader dataReader)
        {
            this.DataReader = dataReader;
        }

        /// <summary>
        /// After ClearContentCache the next call asks the DataReader again; otherwise the same
        /// dictionary is returned each time.
        /// </summary>
        public Dictionary<string, List<LegendItem>> GetData()
        {
            if (_photoItems == null)
                _photoItems = this.DataReader.GetPhotoItems(this);
            return _photoItems;
        }

        /// <summary>
        /// An index at or beyond the page count, or a call made before paging, returns null instead
        /// of throwing.
        /// </summary>
        public PagedGridData GetGridForPage(int sheetIndex)
        {
            if (_pagedGrid != null && _pagedGrid.Count > sheetIndex)
                return _pagedGrid[sheetIndex];
            return null;
        }

        public void ClearContentCache()
        {
            _photoItems = null;
        }


        /// <summary>
        /// Must run before PageCount or GetGridForPage give results, and again after
        /// ClearContentCache for new data to be laid out.
        /// </summary>
        public void PrepareGridItems(OnePrecent onePrecent)
        {
            _pagedGrid = PageGridItems(onePrecent);
        }


        private List<PagedGridData> PageGridItems(OnePrecent onePrecent)
        {
            var pagedResult = new List<PagedGridData>();
            // Template sizes are percentages; for example, a GridWidth of 50 with one percent
            // equal to 6 local units gives a 300-unit grid.
            var oneWidth = onePrecent.WidthOnePrecentInLocalUnits;
            var oneHeight = onePrecent.HeightOnePrecentInLocalUnits;
            var gridWidth = this.GridWidth * oneWidth; 
            var gridHeight = this.GridHeight * oneHeight;
            var itemWidth = this.ImageWidth * oneWidth;
            var itemHeight = this.ImageHeight * oneHeight;
            // A missing header or caption presentation contributes zero height and zero padding.
            var headerTextHeight = this.HeaderTextPresentation == null ? 0 : onePrecent.TextHeightInLocalUnits(this.HeaderTextPresentation.CellFontSize);
            var imageTextHeight = this.PhotoItemTextPresentation == null ? 0 : onePrecent.TextHeightInLocalUnits(this.PhotoItemTextPresentation.CellFontSize);
            var headerBottomPadding = this.HeaderTextPresentation == null ? 0 : this.HeaderTextPresentation.VerticalPadding * oneHeight;
            var descriptionTopPadding = this.PhotoItemTextPresentation == null ? 0 : this.PhotoItemTextPresentation.VerticalPadding * oneHeight;
            var headerSidePadding = this.HeaderTextPresentation == null ? 0 : this.HeaderTextPresentation.HorizontalTextPadding * oneWidth;
            var imageSidePadding = this.PhotoItemTextPresentation == null ? 0 : this.PhotoItemTextPresentation.HorizontalTextPadding * oneWidth;
            // ItemMargins is read without a null check, so it must be set before paging.
            var itemMarginLeft = this.ItemMargins.Left * oneWidth;
            var itemMarginTop = this.ItemMargins.Top * oneHeight;
            var itemMarginRight = this.ItemMargins.Right * oneWidth;
            var itemMarginBottom = this.ItemMargins.Bottom * oneHeight;

            var xOffset = 0d;
            var yOffset = 0d;
            // The offset from an image's top to its caption is the image slot height plus the
            // caption's top padding.
            var distanceFromTheTopOfTheImageToDescription = itemHeight + descriptionTopPadding;
            var maxImageRowItemHeight = itemHeight;
            // Used only when placing a header: the header must leave room below it for one more
            // margin, image and caption.
            var totalVerticalSpacingForEachImage = (headerBottomPadding + itemMarginTop + distanceFromTheTopOfTheImageToDescription + descriptionTopPadding + imageTextHeight);
            var imageSize = new Size(itemWidth, itemHeight);
            // A zero or negative grid width is rejected with a "Cannot fit image grid" error.
            if (gridWidth > 0)
            {
                // The column count uses the image width plus both margins. For example, with a
                // grid width of 300, an image width of 60 and left and right margins of 15, this
                // gives 3 columns.
                var rowItemsCount = (int)Math.Floor((gridWidth / (itemWidth + itemMarginLeft + itemMarginRight)));
                // An image plus its margins that is wider than the grid gives zero columns and an
                // error.
                if (rowItemsCount > 0)
                {
                    var grid = new PagedGridData();
                    // Categories are laid out in the dictionary's enumeration order, and empty
                    // lists produce no header and take no space.
                    foreach (var set in GetData())
                    {
                        if (set.Value.Count > 0)
                        {
                            // Each category begins at the left edge, so its items always start a
                            // new row.
                            xOffset = 0;
                            if (!string.IsNullOrWhiteSpace(set.Key) && (HeaderTextPresentation != null))
                            {
                                //need to filter out empty or whitespace only categories - or type of item
                                if (grid.GridDataItems.Count == 0)
                                {
                                    yOffset = 0;
                                }
                                // The header padding is applied both above and below the header
                                // text.
                                yOffset += headerBottomPadding;
                                var formattedText = DrawingUtilities.GetText(set.Key, this.HeaderTextPresentation, headerTextHeight, gridWidth);

                                // The fit test is strict, so reaching exactly gridHeight counts as
                                // not fitting.
                                if ((yOffset + formattedText.Height + totalVerticalSpacingForEachImage) < gridHeight)
                                {
                                    grid.GridDataItems.Add(new TextGridItem(new Point(headerSidePadding, yOffset), formattedText));
                                    yOffset = yOffset + formattedText.Height + headerBottomPadding;
                                }
                                else
                                {
                                    // If the page is still empty, starting a new one cannot help,
                                    // so the layout fails.
                                    if (grid.GridDataItems.Count == 0)
                                    {
                                        throw new BoreholeLogException(BoreholeLogException.ErrorType.ImageGrid, "Cannot fit image category on the page");
                                    }
                                    // Otherwise the current page is closed and the header is
                                    // retried at the top of a fresh page.
                                    pagedResult.Add(grid);
                                    grid = new PagedGridData();
                                    xOffset = 0;
                                    yOffset = headerBottomPadding;
                                    if ((yOffset + formattedText.Height + totalVerticalSpacingForEachImage) < gridHeight)
                                    {
                                        grid.GridDataItems.Add(new TextGridItem(new Point(headerSidePadding, yOffset), formattedText));
                                        yOffset = yOffset + formattedText.Height + headerBottomPadding;
                                    }
                                    else
                                    {
                                        throw new BoreholeLogException(BoreholeLogException.ErrorType.ImageGrid, "Cannot fit image category on the page");
                                    }
                                }
                            }
                            // The current row's images and captions are held here and added to the
                            // page together when the row ends, the page breaks or the category
                            // ends, with images before captions in each batch.
                            var imageItems = new List<ImageGridItem>();
                            var textItems = new List<TextGridItem>();
                            // The category's first row starts one top margin and one left margin
                            // in from the current position.
                            yOffset += itemMarginTop;
                            xOffset += itemMarginLeft;
                            for (int i = 0; i < set.Value.Count; i++)
                            {
                                FormattedText descriptionText = null;
                                double distanceFromTheTopOfTheImageToDescriptionNew = 0;
                                if (this.PhotoItemTextPresentation != null)
                                {
                                    // With an Expression set, the caption is the item's
                                    // ExpressionResult and Display is ignored; a null result gives
                                    // no caption.
                                    if (this._expression != null)
                                    {
                                        var expressionText = set.Value[i].ExpressionResult;
                                        if (expressionText != null)
                                        {
                                            descriptionText = DrawingUtilities.GetStyledText(
                                                expressionText, this.PhotoItemTextPresentation, imageTextHeight, itemWidth);
                                        }
                                    }
                                    else
                                    {


                                        switch (Display)
                                        {
                                            case ImageTextDisplay.Name:
                                                descriptionText = DrawingUtilities.GetText(set.Value[i].Name, this.PhotoItemTextPresentation, imageTextHeight, itemWidth);
                                                break;
                                            case ImageTextDisplay.Description:
                                                descriptionText = DrawingUtilities.GetText(set.Value[i].Description, this.PhotoItemTextPresentation, imageTextHeight, itemWidth);
                                                break;
                                            case ImageTextDisplay.NameAndDescription:
                                                // With no name but a non-blank description, no
                                                // caption is drawn; otherwise Name "A" and
                                                // Description "Clay" give "A. Clay.".
                                                if (string.IsNullOrEmpty(set.Value[i].Name) && !string.IsNullOrWhiteSpace(set.Value[i].Description))
                                                    break;
                                                descriptionText = DrawingUtilities.GetText(String.Format("{0}. {1}.", set.Value[i].Name, set.Value[i].Description), this.PhotoItemTextPresentation, imageTextHeight, itemWidth);
                                                break;
                                            default:
                                                descriptionText = DrawingUtilities.GetText(set.Value[i].Description, this.PhotoItemTextPresentation, imageTextHeight, itemWidth);
                                                break;
                                        }
                                    }
                                    // The item's full height runs from the image top to the
                                    // caption's bottom; without caption text it ends after the
                                    // caption padding.
                                    distanceFromTheTopOfTheImageToDescriptionNew = distanceFromTheTopOfTheImageToDescription;
                                    if (descriptionText != null)
                                    {
                                        distanceFromTheTopOfTheImageToDescriptionNew += descriptionText.Height;
                                    }
                                }
                                else
                                {
                                    distanceFromTheTopOfTheImageToDescriptionNew = distanceFromTheTopOfTheImageToDescription;
                                }
                                var currentItem = set.Value[i];
                                // Columns are counted within the category, so with 3 columns the
                                // items at indexes 2, 5 and 8 end a row.
                                var lastColumn = (((i + 1) % rowItemsCount) == 0);
                                var lastItem = ((set.Value.Count - 1) == i);
                                // Only this item's height is tested against the page, measured
                                // from its top offset.
                                if ((distanceFromTheTopOfTheImageToDescriptionNew + yOffset) < gridHeight)
                                {
                                    AddImageItem(ref maxImageRowItemHeight, ref imageItems, ref textItems, ref xOffset, ref yOffset,
                                        distanceFromTheTopOfTheImageToDescriptionNew, imageSize, currentItem, lastColumn, lastItem, distanceFromTheTopOfTheImageToDescription,
                                        descriptionText, grid, descriptionTopPadding, itemHeight, itemWidth, itemMarginTop, itemMarginBottom, itemMarginLeft, itemMarginRight);
                                }
                                else
                                {
                                    // An item that cannot fit on an empty page makes the layout
                                    // fail.
                                    if (grid.GridDataItems.Count == 0)
                                    {
                                        throw new BoreholeLogException(BoreholeLogException.ErrorType.ImageGrid, "Cannot fit image on the page");
                                    }
                                    // Any row items still pending are added to the old page before
                                    // the lists are replaced below.
                                    grid.GridDataItems.AddRange(imageItems);
                                    grid.GridDataItems.AddRange(textItems);
                                    pagedResult.Add(grid);
                                    grid = new PagedGridData();
                                    // The item that did not fit becomes the first in a new row at
                                    // the top of the fresh page.
                                    xOffset = itemMarginLeft;
                                    yOffset = itemMarginTop;
                                    imageItems = new List<ImageGridItem>();
                                    textItems = new List<TextGridItem>();
                                    maxImageRowItemHeight = itemHeight;
                                    // The same test runs again on the empty page; failing it here
                                    // means the item is taller than the grid.
                                    if ((distanceFromTheTopOfTheImageToDescriptionNew + yOffset) < gridHeight)
                                    {
                                        AddImageItem(ref maxImageRowItemHeight, ref imageItems, ref textItems, ref xOffset, ref yOffset,
                                            distanceFromTheTopOfTheImageToDescriptionNew, imageSize, currentItem, lastColumn, lastItem, distanceFromTheTopOfTheImageToDescription,
                                            descriptionText, grid, descriptionTopPadding, itemHeight, itemWidth, itemMarginTop, itemMarginBottom, itemMarginLeft, itemMarginRight);
                                    }
                                    else
                                    {
                                        throw new BoreholeLogException(BoreholeLogException.ErrorType.ImageGrid, "Cannot fit image on the page");
                                    }
                                }
                            }
                            // Flushes a partial last row; the lists are empty if the category
                            // ended on a full row.
                            grid.GridDataItems.AddRange(imageItems);
                            grid.GridDataItems.AddRange(textItems);
                            imageItems = null;
                            textItems = null;
                            // Moves below the category's last row. AddImageItem skips this advance
                            // for a category's last item, so it happens exactly once here, whether
                            // or not the last row was full.
                            yOffset = yOffset + maxImageRowItemHeight + descriptionTopPadding + itemMarginTop + itemMarginBottom;
                            maxImageRowItemHeight = itemHeight;
                        }
                    }
                    // A trailing empty page is not added, so with no items at all the result is
                    // empty and PageCount is zero.
                    if (grid.GridDataItems.Count > 0)
                    {
                        pagedResult.Add(grid);
                        grid = null;
                    }
                }
                else
                {
                    throw new BoreholeLogException(BoreholeLogException.ErrorType.ImageGrid, "Cannot fit image column on the page");
                }
            }
            else
            {
                throw new BoreholeLogException(BoreholeLogException.ErrorType.ImageGrid, "Cannot fit image grid");
            }
            return pagedResult;
        }

        /// <summary>
        /// Places one item at the current offsets, then moves to the next column, or on a row's
        /// last column flushes the row and moves down. The imageTextHeight argument carries the
        /// item's full image-plus-caption height, and maxImageRowItemHeight tracks the tallest item
        /// in the row.
        /// </summary>
        private void AddImageItem(ref double maxImageRowItemHeight, ref List<ImageGridItem> imageItems, ref List<TextGridItem> textItems, ref double xOffset, ref double yOffset, double imageTextHeight, Size imageSize, LegendItem legendItem, bool lastColumn, bool lastItem, double distanceFromTheTopOfTheImageToDescription, FormattedText descriptionText, PagedGridData grid, double verticalPaddingForDescription, double imageHeight, double imageWidth, double top, double bottom, double left, double right)
        {
            if (maxImageRowItemHeight < imageTextHeight)
            {
                maxImageRowItemHeight = imageTextHeight;
            }

            Size outSize = imageSize;
            // GetResizedImage reports the size it produced through outSize, and both that size and
            // the slot size are passed to the grid item.
            var image = legendItem.GetResizedImage(imageSize, out outSize);

            imageItems.Add(new ImageGridItem(new Point(xOffset, yOffset), image, outSize, imageSize, this.ImageBorders));
            if (descriptionText != null)
                textItems.Add(new TextGridItem(new Point(xOffset, yOffset + distanceFromTheTopOfTheImageToDescription), descriptionText));
            if (lastColumn) 
            {
                grid.GridDataItems.AddRange(imageItems);
                grid.GridDataItems.AddRange(textItems);
                imageItems = new List<ImageGridItem>();
                textItems = new List<TextGridItem>();
                xOffset = left;
                if (!lastItem)
                {
                    // For example, yOffset 20, a tallest item of 110, caption padding of 5 and top
                    // and bottom margins of 10 each move the next row to 155.
                    yOffset = yOffset + maxImageRowItemHeight + verticalPaddingForDescription + top + bottom;
                    maxImageRowItemHeight = imageHeight;
                }
            }
            else
            {
                // With 60-unit images and 15-unit left and right margins, the columns start at 15,
                // 105 and 195.
                xOffset = xOffset + imageWidth + right + left;
            }
        }
    }
}
