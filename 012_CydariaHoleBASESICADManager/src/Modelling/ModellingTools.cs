/*
 * Finds drawing locations that lie inside a closed polyline, reads neighbouring geology types from
 * a location, and turns a polyline into breaklines and optional outer boundaries on Civil 3D TIN
 * surfaces. GetPointsInside first rejects locations outside the polyline's bounding box, then
 * ray-casts with the two rays built by GetRays. CreateBreaklines creates a feature line on a site
 * named from the options and commits its elevations in one transaction. It then calls
 * AddBreaklines, which opens a fresh transaction per call and adds the breakline to each surface
 * that is set, then moves it above the boundary operations. When IsLense is set, AddLenses puts a
 * hide boundary (if none exists) and the polyline as an outer boundary on the top and base
 * surfaces.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    public class ModellingTools
    {
        /// <summary>
        /// Start of every feature line name built in CreateBreaklines; the site name and a new GUID
        /// follow it, so repeated calls with the same options still give distinct names.
        /// </summary>
        public const string BREAKLINE_NAME_PREFIX = "CYTEZA_Breakline_";

        #region Public methods

        /// <summary>
        /// Given polyline and point, determine whether the point lie inside.
        /// </summary>
        /// <param name="polyline">Original polyline entity.</param>
        /// <param name="point">Point to consider.</param>
        /// <param name="ray">Ray cast from the point. Its base point is overwritten.</param>
        /// <returns>If true, the point is inside the polygon. Otherwise, the point is outside.</returns>
        public static bool IsPointInside(Polyline polyline, Point3d point, Ray ray)
        {
            // The ray is placed at the polyline's start elevation so that, for a flat polyline, it
            // lies in the same plane and can actually cross the edges.
            var z = polyline.StartPoint.Z;
            // Overwriting the base point lets one Ray object be reused for every candidate point
            // instead of allocating a ray per test.
            ray.BasePoint = new Point3d(point.X, point.Y, z);
            Point3dCollection pts = new Point3dCollection();
            polyline.IntersectWith(ray, Intersect.OnBothOperands, pts, IntPtr.Zero, IntPtr.Zero);
           
            // Even-odd rule: a ray from a point crosses the boundary an odd number of times only
            // when it starts inside, e.g. 1 or 3 hits mean inside, 0 or 2 mean outside.
            return pts.Count % 2 != 0; // Receive odd points means inside. Vise versa
        }

        /// <summary>
        /// Get list of points which are inside a polyline.
        /// </summary>
        /// <param name="polyline">Polyline that we want to consider.</param>
        /// <returns>List of points inside.</returns>
        public static List<ACADLocation> GetPointsInside(Polyline polyline)
        {
            List<ACADLocation> points = new List<ACADLocation>();
            // All locations and master points in the drawing are candidates; nothing is filtered
            // before the bounding-box test below.
            var allPoints = COGOPointsManager.GetLocationsAndMasterPointsFromTheDrawing();

            // Bounds is nullable, and .Value throws if the polyline reports no extents.
            var bounds = polyline.Bounds.Value;
            // Built once per call so that IsPointInside can reuse the same two rays for every
            // location.
            List<Ray> rays = GetRays(polyline);
            foreach (var p in allPoints)
            {
                // Cheap rejection before ray casting; the edges are inclusive, so a point lying
                // exactly on the box edge still goes on to the ray test.
                if (p.Point.X <= bounds.MaxPoint.X)
                    if (p.Point.Y <= bounds.MaxPoint.Y)
                        if (p.Point.X >= bounds.MinPoint.X)
                            if (p.Point.Y >= bounds.MinPoint.Y)
                            {
                                // The first ray runs within the polyline's plane; the second is
                                // only tried when the first gives an even crossing count.
                                if (IsPointInside(polyline, p.Point, rays[0]))
                                    points.Add(p);
                                else
                                {
                                    if (IsPointInside(polyline, p.Point, rays[1]))
                                        points.Add(p);
                                }
                            }
            }
            return points;
        }

        /// <summary>
        /// Uses only the first location in the list: it finds the first geology entry of the given
        /// type and returns the type of the entry just before it. For example, with geologies [A,
        /// B, C] and type B the result is A. The result is null when the list is empty, the type is
        /// absent, or the type is the first entry.
        /// </summary>
        public string GetTopGeology(List<ACADLocation> points, string type)
        {
            string result = null;
            if (points.Count > 0)
            {
                var location = points.FirstOrDefault().Location;
                for (int i = 0; i < location.Geologies.Count; i++)
                {
                    if (location.Geologies.ElementAt(i).Type == type)
                    {
                        if (i > 0)
                        {
                            result = location.Geologies.ElementAt(i - 1).Type;
                        }
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Mirror of GetTopGeology: it scans from the end for the last entry of the given type and
        /// returns the following entry's type. With [A, B, C] and type B the result is C, while
        /// type C or an absent type gives null.
        /// </summary>
        public string GetBaseGeology(List<ACADLocation> points, string type)
        {
            string result = null;
            if (points.Count > 0)
            {
                var location = points.FirstOrDefault().Location;
                for (int i = location.Geologies.Count - 1; i >= 0; i--)
                {
                    if (location.Geologies.ElementAt(i).Type == type)
                    {
                        if (i < location.Geologies.Count - 1)
                        {
                            result = location.Geologies.ElementAt(i + 1).Type;
                        }
                        break;
                    }
                }
            }
            return result;
        }

        public void CreateBreaklines(LensOptions options)
        {
            var sites = SiteManager.GetSites();

            // The site name joins the stratum type and the ElevationAt value, so each stratum and
            // top or base pair maps to its own site.
            var siteName = $"{options.StratumType}_{options.ElevationAtTop.ToString()}";
            var siteId = SiteManager.GetSite(siteName, ref sites);
            var featureLineId = FeatureLine.Create($"{ModellingTools.BREAKLINE_NAME_PREFIX}{siteName}_{Guid.NewGuid()}", options.PolylineId, siteId);
            // This transaction must be committed before AddBreaklines runs, because that method
            // opens its own transaction and reads the feature line with its assigned elevations.
            using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var featureLine = trans.GetObject(featureLineId, OpenMode.ForWrite) as FeatureLine;
                // Only Top and Base are handled; any other value leaves the feature line with the
                // polyline's own elevations.
                switch (options.ElevationAtTop)
                {
                    case ElevationAt.Top:
                        var topElevationSurface = options.GetTopElevationSurface();
                        // A null surface id skips elevation assignment rather than failing.
                        if (topElevationSurface != ObjectId.Null)
                        {
                            featureLine.AssignElevationsFromSurface(topElevationSurface, true);
                        }
                        break;
                    case ElevationAt.Base:
                        var bottomElevationSurface = options.GetBaseElevationSurface();
                        if (bottomElevationSurface != ObjectId.Null)
                        {
                            featureLine.AssignElevationsFromSurface(bottomElevationSurface, true);
                        }
                        break;
                }
                trans.Commit();
            }
            // The same single feature line is added to every surface that is set in the options.
            var ids = new ObjectIdCollection();
            ids.Add(featureLineId);
            AddBreaklines(ids, options);

            if (options.IsLense)
            {
                ObjectIdCollection boundaries = new ObjectIdCollection();
                // Lens boundaries use the source polyline, not the feature line created above.
                boundaries.Add(options.PolylineId);
                AddLenses(boundaries, options);
            }
        }


        /// <summary>
        /// Acts only when there are at least two operations and the newest is an added breakline.
        /// The breakline is moved up (Count minus firstBoundaryIndex) times. For example, with 5
        /// operations and the first boundary at index 2, it moves up 3 places from index 4, past
        /// the first boundary. The surface is rebuilt only when such a move happened.
        /// </summary>
        public void SwapBoundariesAndNewBreakline(TinSurface surface)
        {
            if (surface.Operations != null && surface.Operations.Count > 1)
            {
                var last = surface.Operations[surface.Operations.Count - 1];
                if (last is SurfaceOperationAddBreakline)
                {
                    // Find first boundary operation
                    int firstBoundaryIndex = -1;
                    for (int i = 0; i < surface.Operations.Count; i++)
                    {
                        if (surface.Operations[i].GetType() == typeof(SurfaceOperationAddBoundary))
                        {
                            firstBoundaryIndex = i;
                            break;
                        }
                    }
                    if (firstBoundaryIndex > -1)
                    {
                        for (int i = 0; i < surface.Operations.Count - firstBoundaryIndex; i++)
                        {
                            last.MoveUp();
                        }

                        surface.Rebuild();
                    }


                }



            }
        }

        #endregion

        #region Local methods
        /// <summary>
        /// Get all rays from a polyline.
        /// </summary>
        /// <param name="polyline">Original entity.</param>
        /// <returns>List of rays.</returns>
        private static List<Ray> GetRays(Polyline polyline)
        {
            // Two rays are built so a second direction is available when the first gives an even
            // crossing count.
            List<Ray> rays = new List<Ray>();
            var normal = polyline.GetPlane().Normal;
            // A vector perpendicular to the plane normal lies within the polyline's plane, giving
            // an in-plane casting direction.
            var v1 = normal.GetPerpendicularVector();
            Ray ray = new Ray();
            ray.UnitDir = v1;
            Ray ray2 = new Ray();
            ray2.UnitDir = normal;

            rays.Add(ray);
            rays.Add(ray2);

            return rays;
        }

        /// <summary>
        /// Each of the four optional surfaces that has a non-null id receives the breakline, in the
        /// order top, base, below, above, all within one committed transaction.
        /// </summary>
        private void AddBreaklines(ObjectIdCollection featureLineIds, LensOptions options)
        {
            using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {

                if (options.TopSurface != ObjectId.Null)
                {
                    // The surface is opened for read and upgraded only inside AddBreakline while
                    // it is being edited.
                    var surface = trans.GetObject(options.TopSurface, OpenMode.ForRead) as TinSurface;
                    AddBreakline(featureLineIds, surface, trans);
                }
                if (options.BaseSurface != ObjectId.Null)
                {
                    var surface = trans.GetObject(options.BaseSurface, OpenMode.ForRead) as TinSurface;
                    AddBreakline(featureLineIds, surface, trans);
                }
                if (options.SurfaceBelow != ObjectId.Null)
                {
                    var surface = trans.GetObject(options.SurfaceBelow, OpenMode.ForRead) as TinSurface;
                    AddBreakline(featureLineIds, surface, trans);
                }
                if (options.SurfaceAbove != ObjectId.Null)
                {
                    var surface = trans.GetObject(options.SurfaceAbove, OpenMode.ForRead) as TinSurface;
                    AddBreakline(featureLineIds, surface, trans);
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// Only the top and base surfaces get lens boundaries; the surfaces above and below are
        /// left unchanged here.
        /// </summary>
        private void AddLenses(ObjectIdCollection featureLineIds, LensOptions options)
        {
            using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {

                if (options.TopSurface != ObjectId.Null)
                {
                    var surface = trans.GetObject(options.TopSurface, OpenMode.ForRead) as TinSurface;
                    // The hide boundary is added before the outer lens boundary, and only when
                    // site extents are supplied.
                    if (options.SiteExtents != null && options.SiteExtents.Count > 0)
                    {
                        HideBoundary(options.SiteExtents, surface, trans);
                    }
                    AddLens(featureLineIds, surface, trans);
                }
                if (options.BaseSurface != ObjectId.Null)
                {
                    var surface = trans.GetObject(options.BaseSurface, OpenMode.ForRead) as TinSurface;
                    if (options.SiteExtents != null && options.SiteExtents.Count > 0)
                    {
                        HideBoundary(options.SiteExtents, surface, trans);
                    }
                    AddLens(featureLineIds, surface, trans);
                }

                trans.Commit();
            }
        }


        private void AddBreakline(ObjectIdCollection featureLineIds, TinSurface surface, Transaction transaction)
        {
            // The surface was opened ForRead by the caller, so it must be upgraded before its
            // definition can change, then downgraded again.
            surface.UpgradeOpen();
            surface.BreaklinesDefinition.AddStandardBreaklines(featureLineIds, 1.0f, 0, 0, 0);
            // Reordering happens straight after adding, while the new breakline is still the last
            // operation, which SwapBoundariesAndNewBreakline requires.
            SwapBoundariesAndNewBreakline(surface);
            surface.DowngradeOpen();
        }

        private void AddLens(ObjectIdCollection featureLineIds, TinSurface surface, Transaction transaction)
        {
            surface.UpgradeOpen();
            // The polyline becomes an outer boundary.
            surface.BoundariesDefinition.AddBoundaries(featureLineIds, 1.0f, SurfaceBoundaryType.Outer, true);
            surface.DowngradeOpen();
        }

        private void HideBoundary(Point2dCollection siteExtentPoints, TinSurface surface, Transaction transaction)
        {
            // Looks for any non-empty existing boundary of Hide type; if one exists, no new one is
            // added, so repeated lens creation does not stack hide boundaries.
            bool ok = false;
            for (int i = 0; i < surface.BoundariesDefinition.Count; i++)
            {
                var boundary = surface.BoundariesDefinition[i];
                // Boundaries with no items are ignored, so an empty Hide boundary does not count
                // as present.
                if (boundary.FirstOrDefault() != null)
                {
                    if (boundary.BoundaryType == SurfaceBoundaryType.Hide)
                    {
                        ok = true;
                        break;
                    }
                }
            }
            if (!ok)
            {
                surface.UpgradeOpen();
                // The site extent points are added as a Hide boundary only when the search above
                // found none.
                surface.BoundariesDefinition.AddBoundaries(siteExtentPoints, 1.0f, SurfaceBoundaryType.Hide, false);
                surface.DowngradeOpen();
            }
        }

        #endregion
    }
}
