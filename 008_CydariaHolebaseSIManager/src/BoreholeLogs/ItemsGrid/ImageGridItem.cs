/*
 * A grid cell that draws an image and optional cell borders. Draw centres the image inside the
 * cell by pushing a translate transform for each dimension in which the cell exceeds the image by
 * more than 0.1. It then draws the image at the insertion point and pops those transforms. Borders
 * follow the full cell rectangle rather than the image, and they are drawn in untranslated
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.ItemsGrid
{
    public class ImageGridItem : IGridItem
    {
        private Point _insertionPoint;
        private ImageSource _imageSource;
        private Size _imageSize;
        private Size _cellSize;
        private CellBorders _borders;

        public Point InsertionPoint
        {
            get { return _insertionPoint; }
            set { _insertionPoint = value; }
        }

        public ImageSource ImageSource
        {
            get { return _imageSource; }
            set { _imageSource = value; }
        }

        public Size ImageSize
        {
            get { return _imageSize; }
            set { _imageSize = value; }
        }

        public Size CellSize
        {
            get { return _cellSize; }
            set { _cellSize = value; }
        }

        public CellBorders Borders
        {
            get { return _borders; }
        }

        public ImageGridItem(Point insertionPoint, ImageSource imageSource, Size imageSize, Size cellSize, CellBorders borders)
        {
            _insertionPoint = insertionPoint;
            _imageSource = imageSource;
            _imageSize = imageSize;
            _cellSize = cellSize;
            _borders = borders;
        }

        public void Draw(DrawingContext dc)
        {
            // Gathers one Pop per pushed transform so the pushes and pops on the DrawingContext
            // stay balanced.
            List<Action> drawingActions = new List<Action>();

            // Example: a cell 40 high with an image 30 high shifts the image down by (40 - 30) / 2
            // = 5; differences of 0.1 or less are ignored.
            if (CellSize.Height > ImageSize.Height + 0.1)
            {
                dc.PushTransform(new TranslateTransform(0 , (CellSize.Height - ImageSize.Height) / 2));
                drawingActions.Add(dc.Pop);
            }

            if (CellSize.Width > ImageSize.Width + 0.1)
            {
                dc.PushTransform(new TranslateTransform((CellSize.Width - ImageSize.Width) / 2, 0));
                drawingActions.Add(dc.Pop);
            }

            dc.DrawImage(ImageSource, new Rect(InsertionPoint, ImageSize));


            // The transforms are popped before the borders are drawn, so the borders line up with
            // the cell instead of the shifted image.
            if (drawingActions.Count > 0)
            {
                foreach (Action drawingAction in drawingActions)
                {
                    drawingAction();
                }
            }

            if (Borders != null && Borders.HasBorders)
            {
                DrawBorders(dc, Borders);
            }
        }

        /// <summary>
        /// When all borders match, a single rectangle is drawn with the left border's pen.
        /// Otherwise each side that is not null gets its own line.
        /// </summary>
        private void DrawBorders(DrawingContext dc, CellBorders borders)
        {
            if (borders.AreAllBordersTheSame)
            {
                dc.DrawRectangle(null, borders.LeftBorder.Pen, new Rect(InsertionPoint, CellSize));
            }
            else
            {
                // Example: insertion point (10, 20) and cell 100 by 40 give right 110 and bottom
                // 60.
                double right = InsertionPoint.X + CellSize.Width;
                double bottom = InsertionPoint.Y + CellSize.Height;

                if (borders.LeftBorder != null)
                {
                    dc.DrawLine(borders.LeftBorder.Pen, InsertionPoint, new Point(InsertionPoint.X, bottom));
                }
                if (borders.TopBorder != null)
                {
                    dc.DrawLine(borders.TopBorder.Pen, InsertionPoint, new Point(right, InsertionPoint.Y));
                }
                if (borders.RightBorder != null)
                {
                    dc.DrawLine(borders.RightBorder.Pen, new Point(right, InsertionPoint.Y), new Point(right, bottom));
                }
                if (borders.BottomBorder != null)
                {
                    dc.DrawLine(borders.BottomBorder.Pen, new Point(InsertionPoint.X, bottom), new Point(right, bottom));
                }
            }
        }
    }
}
