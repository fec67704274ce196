/*
 * Builds AutoCAD entities for strip graphics: closed rectangles, water-strike symbols made of
 * three named blocks, and references to other named blocks. It also converts hex colour strings to
 * AutoCAD colours. Every block reference goes through GetFormatedBlock, which applies the scale
 * and, when LayerName is set, the layer. The entities come back unattached, so the caller appends
 * them to the drawing within its own transaction. The named blocks must already be in the
 * drawing's block table.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.Cells;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Resources;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.TemplateItems;

namespace Cydaria.HoleBASESI_CAD.Manager.Strips
{
    public class StripGraphic
    {
        private const double WATERSTRIKE_CONNECTOR_STEP = 0.2;
        private const double WATERSTRIKE_WIDTH = 0.8;

        private string _layerName;

        public string LayerName { get => _layerName; internal set => _layerName = value; }

        public StripGraphic(Transaction transaction)
        {            
        }
                        
        /// <summary>
        /// The rectangle hangs below the origin, with its top-left corner at (0,0). Its vertices
        /// run (0,-h), (w,-h), (w,0), (0,0), and Closed adds the fourth edge.
        /// </summary>
        public Polyline DrawRectangle(double height, double width)
        {
            Polyline line = new Polyline(4);
            line.Normal = Autodesk.AutoCAD.Geometry.Vector3d.ZAxis;
            line.AddVertexAt(0, new Point2d(0, -height), 0, -1, -1);
            line.AddVertexAt(1, new Point2d(width, -height), 0, -1, -1);
            line.AddVertexAt(2, new Point2d(width, 0), 0, -1, -1);
            line.AddVertexAt(3, new Point2d(0, 0), 0, -1, -1);
            line.Closed = true;
            return line;
        }

        /// <summary>
        /// The same closed shape, placed at topLeft. For example, topLeft (2,5) with height 3 and
        /// width 4 gives corners (2,5), (6,5), (6,2) and (2,2).
        /// </summary>
        public Polyline GetRectangle(Point2d topLeft, double height, double width)
        {
            Polyline line = new Polyline(4);
            line.Normal = Autodesk.AutoCAD.Geometry.Vector3d.ZAxis;
            line.AddVertexAt(0, topLeft, 0, -1, -1);
            line.AddVertexAt(1, new Point2d(topLeft.X + width, topLeft.Y), 0, -1, -1);
            line.AddVertexAt(2, new Point2d(topLeft.X + width, topLeft.Y - height), 0, -1, -1);
            line.AddVertexAt(3, new Point2d(topLeft.X, topLeft.Y - height), 0, -1, -1);
            line.Closed = true;
            return line;
        }

        /// <summary>
        /// Puts a level block at height range. When range is above zero it also adds a strike block
        /// at zero and a connector that is stretched vertically by range. For range zero or below,
        /// only the level block is returned.
        /// </summary>
        public List<Entity> DrawWaterStrike(double range, double width, int itemNumber, Transaction transaction, TemplateLinearPointSymbolItem templateItem, Scale3d scale, double templateColumnWidth)
        {
            List<Entity> entities = new List<Entity>();

            // The block width comes from the style's X scale, or falls back to the column width. A
            // desired width overrides both by the ratio to the template column width: desired 5,
            // template column 10 and width 20 give blockWidth 10 and a uniform scale of 10.
            double blockWidth = templateItem.Style.Scale != null ? templateItem.Style.Scale.ScaleX : width;
            if (templateItem.Style.DesiredWidth.HasValue)
            {
                double multiple = templateItem.Style.DesiredWidth.Value / templateColumnWidth;
                blockWidth = width * multiple;

                scale = new Scale3d(blockWidth);
            }

            // oldCentre is the block's centre x. Left puts the block's left edge at 0 and Right
            // puts its right edge at width. Centre, and any other alignment, keeps width/2. For
            // example, width 20 with blockWidth 4 gives 2 for Left and 18 for Right.
            double oldCentre = width / 2d;
            switch (templateItem.Style.HorizontalAlignment)
            {
                case HorizontalContentAlignment.Left:
                    oldCentre = blockWidth / 2d;
                    break;
                case HorizontalContentAlignment.Right:
                    oldCentre = width - (blockWidth / 2d);
                    break;
                case HorizontalContentAlignment.Centre:
                    oldCentre = width / 2.0;
                    break;
            }
            // horIndexes is the space left to the right of the block. With width 20, blockWidth 4
            // and Left alignment, it is 20 - (2 + 2) = 16.
            double horIndexes = width - (oldCentre + (blockWidth / 2d));

            BlockTable table = transaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
            BlockReference level = GetFormatedBlock("CYTEZA_WaterStrike_Level", new Point3d(oldCentre, range, 0), table, scale, transaction);
            entities.Add(level);

            if (range > 0)
            {
                BlockReference strike = GetFormatedBlock("CYTEZA_WaterStrike_Strike", new Point3d(oldCentre, 0, 0), table, scale, transaction);
                entities.Add(strike);
            }

            if (range > 0)
            {
                // The connector widens by 0.2 for each item number. If that would leave less than
                // one step of room to the right, it drops back to a single step. For example, item
                // 3 gives 0.6, which is kept unless horIndexes is below 0.8.
                double connectorWidth = itemNumber * WATERSTRIKE_CONNECTOR_STEP;
                if (connectorWidth > horIndexes - WATERSTRIKE_CONNECTOR_STEP)
                {
                    connectorWidth = WATERSTRIKE_CONNECTOR_STEP;
                }

                // The X scale covers half the block plus the connector width, the Y scale is
                // range, and the insertion point is halfway up the range.
                scale = new Scale3d((blockWidth / 2.0) + connectorWidth, range, 1);
                BlockReference connector = GetFormatedBlock("CYTEZA_WaterStrike_Connector", new Point3d(oldCentre, range / 2d, 0), table, scale, transaction);
                entities.Add(connector);
            }

            return entities;
        }

        public Entity DrawBlock(string name, Scale3d scale, Transaction transaction)
        {
            BlockTable bt = transaction.GetObject(DocumentManager.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
            BlockReference block = null;

            // An unknown block name returns null instead of throwing, so callers must check the
            // result.
            if (bt.Has(name))
            {
                block = GetFormatedBlock(name, new Point3d(0, 0, 0), bt, scale, transaction);
            }

            return block;
        }

        /// <summary>
        /// Accepts the hex string with or without a leading #. Null input returns null, and a
        /// string that ColorConverter cannot parse throws.
        /// </summary>
        public Color GetACADColourFromHexString(string hexColour)
        {
            Color colour = null;
            if (hexColour != null)
            {
                string hex = hexColour;
                if (!hexColour.StartsWith("#"))
                {
                    hex = String.Format("#{0}", hexColour);
                }

                var col = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(hex);
                colour = Color.FromColor(col);
            }
            return colour;
        }

        public Color GetACADColourFromHexStringOrDefault(string hexString)
        {
            Color colour = null;

            //If we don't force a colour we get the build from AutoCAD, which looks like dominant colours for a block instead. 
            if (hexString != null)
            {
                // Pure white and pure black both map to ACI 7, which AutoCAD shows as black or
                // white depending on the background. The test matches only the string's end and is
                // case-sensitive.
                if (hexString.EndsWith("FFFFFF") || hexString.EndsWith("000000"))
                {
                    colour = Color.FromColorIndex(ColorMethod.ByAci, (short)7);
                }
                else
                {
                    colour = GetACADColourFromHexString(hexString);
                }
            }

            return colour;
        }

        private BlockReference GetFormatedBlock(string blockName, Point3d insertPosition, BlockTable bt, Scale3d scale, Transaction transaction)
        {
            // The indexer on bt throws if blockName isn't in the table.
            BlockTableRecord btr = transaction.GetObject(bt[blockName], OpenMode.ForRead) as BlockTableRecord;// btr is the object of block table record
            BlockReference blkref = new BlockReference(insertPosition, btr.ObjectId); //blkref is the block reference which refer to the block table record

            blkref.ScaleFactors = scale;

            // When LayerName is null, the reference's layer is left as it is.
            if (_layerName != null)
            {
                blkref.Layer = _layerName;
            }

            return blkref;
        }
    }
}
