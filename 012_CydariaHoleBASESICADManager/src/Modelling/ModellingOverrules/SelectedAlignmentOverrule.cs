/*
 * Adds an outline around an alignment in each viewport, drawing the buffered area ProfileManager
 * builds for it, with 1 as the buffer argument, before the alignment's normal viewport drawing.
 */
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling.ModellingOverrules
{
    public class SelectedAlignmentOverrule : DrawableOverrule
    {
        public SelectedAlignmentOverrule()
        {

        }
        public override bool WorldDraw(Drawable drawable, WorldDraw wd)
        {
            // Returning false makes the viewport drawing below run.
            return false;
        }


        public override void ViewportDraw(Drawable drawable, ViewportDraw vd)
        {
            var polyline = ProfileManager.GetBufferedArea(drawable as Alignment, 1);

            vd.Geometry.Polyline(polyline, 0, 4);

            base.ViewportDraw(drawable, vd);
        }
    }
}
