/*
 * Builds breakline options for a stratum lens bounded by a polyline in the drawing and passes them
 * to ModellingTools.CreateBreaklines. It reads the polyline, finds the locations inside it, asks
 * ModellingTools for the strata above and below the chosen geology there, and looks up those
 * neighbours' bounding surfaces in strataMap. Any neighbour surface not found stays the default
 * ObjectId, and LensOptions then falls back to the selected top or base surface.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HolebaseSI.Model;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class LensManager
    {
        /// <summary>
        /// Nothing is created when the id does not open as a Polyline or no locations lie inside
        /// it. selectedSurfaces must contain both a top entry and a base entry, because their
        /// SurfaceId is read without a null check.
        /// </summary>
        public void AddBreakline(PickList geology, List<ExistingStratumSurface> selectedSurfaces, Dictionary<string, List<ExistingStratumSurface>> strataMap, ObjectId polylineId, ElevationAt elevationAt, bool isLense)
        {
            Polyline polyline = null;
            using (var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                polyline = transaction.GetObject(polylineId, OpenMode.ForRead) as Polyline;
                LensOptions options = null;
                if (polyline != null)
                {
                    var topSurface = selectedSurfaces.FirstOrDefault(x => x.StratumId.IsTop);
                    var baseSurface = selectedSurfaces.FirstOrDefault(x => !x.StratumId.IsTop);
                    var topSurfaceId = topSurface.SurfaceId;
                    var baseSurfaceId = baseSurface.SurfaceId;
                    var modellingTools = new ModellingTools();
                    var containedLocations = ModellingTools.GetPointsInside(polyline);
                    if (containedLocations != null && containedLocations.Count > 0)
                    {
                        var topGeology = modellingTools.GetTopGeology(containedLocations, geology.Value);
                        var baseGeology = modellingTools.GetBaseGeology(containedLocations, geology.Value);

                        // The default ObjectId means no neighbour surface was found; LensOptions
                        // compares against new ObjectId() to choose its fallback.
                        ObjectId aboveSurfaceId = new ObjectId();
                        ObjectId belowSurfaceId = new ObjectId();

                        if (topGeology != null && strataMap.ContainsKey(topGeology))
                        {
                            // The stratum above contributes its base surface (not IsTop), which
                            // bounds the lens from above.
                            var surfaceAbove = strataMap[topGeology].FirstOrDefault(x => !x.StratumId.IsTop);
                            if (surfaceAbove != null)
                            {
                                aboveSurfaceId = surfaceAbove.SurfaceId;
                            }
                        }
                        if (baseGeology != null && strataMap.ContainsKey(baseGeology))
                        {
                            // The stratum below contributes its top surface, which bounds the lens
                            // from below.
                            var surfaceBelow = strataMap[baseGeology].FirstOrDefault(x => x.StratumId.IsTop);
                            if (surfaceBelow != null)
                            {
                                belowSurfaceId = surfaceBelow.SurfaceId;
                            }
                        }

                        options = new LensOptions(isLense)
                        {
                            SurfaceAbove = aboveSurfaceId,
                            SurfaceBelow = belowSurfaceId,
                            TopSurface = topSurfaceId,
                            BaseSurface = baseSurfaceId,
                            PolylineId = polyline.Id,
                            ElevationAtTop = elevationAt,
                            StratumType = geology.Value,
                        };
                        options.SiteExtents = DocumentManager.GetModellingExtents();
                        // Breaklines are created while this transaction is still open, and the
                        // transaction is committed afterwards.
                        modellingTools.CreateBreaklines(options);
                    }
                }
                transaction.Commit();
            }
        }
    }
}
