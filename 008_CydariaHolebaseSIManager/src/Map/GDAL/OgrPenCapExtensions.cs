/*
 * Maps an OGR pen cap to a dash cap and a drawing line cap. The dash cap is returned and the line
 * cap is passed out.
 */
using System;
using System.Drawing.Drawing2D;
using Cydaria.HolebaseSI.Manager.IOC;
using ThinkGeo.MapSuite.Core;
using Cydaria.HoleBASESI.GDAL.Styles;

namespace Cydaria.HolebaseSI.Manager.Map.GDAL
{
    public static class OgrPenCapExtensions
    {
        public static GeoDashCap GetGeoDashCap(this OgrPenCap ogrPenCap, out DrawingLineCap drawingLineCap)
        {
            GeoDashCap geoDashCap;
            switch (ogrPenCap)
            {
                case OgrPenCap.Butt:
                    geoDashCap = GeoDashCap.Flat;
                    drawingLineCap = DrawingLineCap.Flat;
                    break;
                // Projecting caps are drawn flat, the same as butt caps.
                case OgrPenCap.Projecting:
                    geoDashCap = GeoDashCap.Flat;
                    drawingLineCap = DrawingLineCap.Flat;
                    break;
                case OgrPenCap.Round:
                    geoDashCap = GeoDashCap.Round;
                    drawingLineCap = DrawingLineCap.Round;
                    break;
                // Any other cap value throws NotSupportedException, so callers get no cap pair for
                // it.
                default:
                    throw new NotSupportedException();
            }
            return geoDashCap;
        }
    }
}
