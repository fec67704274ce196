/*
 * Turns BGS geological cross-section data into interpreted cross-section records and Civil 3D
 * strata surfaces. GetInterpretedCrossSections fetches the sections as XML for a polygon, falling
 * back to a local demo file, and keeps the result in a field. CreateFakeProfiles must run after it
 * because it reads that field. It matches each section to an alignment by name, draws temporary 3D
 * polylines for the geology lines, and samples them at the vertex distances to build synthetic
 * borehole locations. Those locations are grouped by geology type into top and base TIN surfaces,
 * and the ground surface is pasted into the top surfaces.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Modelling;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HoleBASESI_CAD.Resources.UI.Strata;
using Cydaria.HolebaseSI.Manager;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Common.Serialization;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.InterpretedData;
using Cydaria.HolebaseSI.Model.XYZ;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using Microsoft.SqlServer.Types;

namespace Cydaria.HoleBASESI_CAD.Manager.BGS
{
    /// <summary>
    /// Holds the most recently loaded cross-section data between the two public steps, so a single
    /// instance has to be used for both GetInterpretedCrossSections and CreateFakeProfiles.
    /// </summary>
    public class BGSGeotechnicalObjectManager
    {
        #region Private Fields

        /// <summary>
        /// Set by GetInterpretedCrossSections, which may set it to null, and read by
        /// CreateFakeProfiles; it is null until the first call.
        /// </summary>
        private GeologicalObjects _geotechnicalObjects;
        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// Expects polygon as a flat comma-separated list of alternating X and Y values. Returns
        /// one InterpretedCrossSection per section that has map positions and yields a geometry.
        /// The list is empty when neither the web request nor the demo file provides data.
        /// </summary>
        public List<InterpretedCrossSection> GetInterpretedCrossSections(string polygon)
        {
            List<InterpretedCrossSection> interpretedCrossSections = new List<InterpretedCrossSection>();
            SqlGeometry extents = null;
            bool isExample = false;

            GeologicalObjects geologicalObjects = null;
            try
            {
                // The polygon text is appended to the query string exactly as given, with no
                // encoding or validation.
                string url = string.Format("{0}{1}", "http://webservices.bgs.ac.uk/GOSAPI/gosws/download/geometry/sections?polygon=", polygon);

                // Any exception from the request or from XML parsing is caught below and treated
                // the same as an empty response, so the caller never sees network failures.
                geologicalObjects = GetItem<GeologicalObjects>(url);
            }
            catch
            {
                geologicalObjects = null;
            }

            // Fallback path: when there is no response or the response has no sections, a fixed
            // local XML file is used instead, and its sections are clipped to the requested
            // polygon.
            if (geologicalObjects == null || geologicalObjects.CrossSection == null || geologicalObjects.CrossSection.Length == 0)
            {
                string tempfile = @"D:\temp\bgs.xml";
                Log.Information("Web request did not returned any data. Using temp file for Demo. Temp file location: {0}", tempfile);
                if (!File.Exists(tempfile))
                {
                    return interpretedCrossSections;
                }
                // The file is parsed with the same XML deserializer used for web responses. A
                // malformed file is not caught here and will throw to the caller.
                geologicalObjects = (GeologicalObjects)Serialize.XMLDeSerialze<GeologicalObjects>(File.ReadAllText(tempfile));
                isExample = true;

                // Pairs consecutive values into WKT coordinates; for example, "1,2,3,4,5,6" gives
                // "1 2", "3 4" and "5 6". A trailing odd value is dropped because the loop only
                // reads complete pairs.
                string[] positions = polygon.Split(',');
                List<string> coordinatePairs = new List<string>();
                for (int i = 1; i < positions.Length; i = i + 2)
                {
                    coordinatePairs.Add(positions[i - 1] + " " + positions[i]);
                }

                // WKT polygons need a closed ring, so the first pair is appended when the ring is
                // not already closed. The example above becomes "1 2,3 4,5 6,1 2".
                if (coordinatePairs.Count > 0 && coordinatePairs[0] != coordinatePairs[coordinatePairs.Count - 1])
                {
                    coordinatePairs.Add(coordinatePairs[0]);
                }

                string polyGeometry = string.Join(",", coordinatePairs);

                // Built with SRID 0, the same SRID used for the points tested against it in
                // GetGeometryFromBGSCoordinates.
                extents = SqlGeometry.STPolyFromText(new SqlChars(string.Format("POLYGON (({0}))", polyGeometry).ToCharArray()), 0);
            }
            // The field is stored even when it is null, which replaces any earlier data that
            // CreateFakeProfiles would otherwise have used.
            _geotechnicalObjects = geologicalObjects;

            // The null check on geologicalObjects covers the case where the demo file is missing,
            // which returns earlier, and the case where the web response was unusable.
            if (geologicalObjects != null && geologicalObjects.CrossSection.Length != 0)
            {
                foreach (GeologicalObjectsCross_Section crossSection in geologicalObjects.CrossSection)
                {
                    if (crossSection.section_map_positions != null && crossSection.section_map_positions.Length > 0)
                    {
                        SqlGeometry geometry = null;
                        // Demo data is clipped to the requested polygon; live data is taken as
                        // returned, on the assumption that the service has already filtered it by
                        // the polygon.
                        if (isExample)
                        {
                            geometry = GetGeometryFromBGSCoordinates(crossSection.section_map_positions, extents);
                        }
                        else
                        {
                            geometry = GetGeometryFromBGSCoordinates(crossSection.section_map_positions);
                        }
                        if (geometry != null)
                        {
                            // Each record gets a new RootId on every call, so repeated calls give
                            // different identities for the same section. CurrentProjectID.Value
                            // throws if no project is current.
                            InterpretedCrossSection interpretedCrossSection = new InterpretedCrossSection
                            {
                                RootId = Guid.NewGuid(),
                                Name = crossSection.Name,
                                uui_Project = ServiceLocator.Manager.Project.CurrentProjectID.Value,
                                Geometry = geometry,
                                Version = crossSection.Version
                            };
                            interpretedCrossSections.Add(interpretedCrossSection);
                        }
                    }
                }
            }
            return interpretedCrossSections;
        }

        /// <summary>
        /// Needs GetInterpretedCrossSections to have run first. For each alignment whose name
        /// equals a section name, it turns the section's geology lines into temporary 3D polylines
        /// and samples them into synthetic borehole locations. The polylines get property sets and
        /// are then erased, top and base surfaces are built per geology type, and finally the
        /// ground surface is pasted into the top surfaces.
        /// </summary>
        public void CreateFakeProfiles(ObjectId groundSurfaceId)
        {
            List<BGSLocation> bgsLocations = new List<BGSLocation>();

            // Taken from shared state, so a null field from an earlier failed load makes the
            // CrossSection access below throw.
            GeologicalObjects geologicalObjects = _geotechnicalObjects;

            ObjectIdCollection alignmentIds = CivilApplication.ActiveDocument.GetAlignmentIds();

            Dictionary<ObjectId, string> polylineToGeologyMap = new Dictionary<ObjectId, string>();

            foreach (ObjectId alignmentId in alignmentIds)
            {
                using (var transaction = new NestedAcadTransaction())
                {
                    TinSurface groundLevel = transaction.GetObject(groundSurfaceId, OpenMode.ForRead) as TinSurface;

                    Autodesk.Civil.DatabaseServices.Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment;

                    Autodesk.Civil.DatabaseServices.Station[] alignmentStations = alignment.GetStationSet(StationTypes.Misc);
                    // The match is an exact, case-sensitive comparison between the section name
                    // and the alignment name. Alignments with no matching section are skipped.
                    GeologicalObjectsCross_Section bgsCrossSection = geologicalObjects.CrossSection.FirstOrDefault(x => x.Name.Equals(alignment.Name));
                    if (bgsCrossSection != null && bgsCrossSection.Line != null && bgsCrossSection.Line.Length != 0)
                    {
                        // Vertex W values shared by several geology lines collapse into one entry,
                        // so each distinct distance along the alignment yields at most one
                        // synthetic borehole.
                        HashSet<decimal> fakeBoreholeUniqueDistances = new HashSet<decimal>();

                        List<Polyline3d> tempLines = new List<Polyline3d>();

                        foreach (GeologicalObjectsCross_SectionLine bgsLine in bgsCrossSection.Line)
                        {
                            int alignmentStationIndex = 0;

                            Point3dCollection line = new Point3dCollection();

                            // Each vertex W is a distance along the alignment and Z is an
                            // elevation, so the 3D point is the alignment point at W raised to Z.
                            for (int i = 0; i < bgsLine.Vertex.Length; i++)
                            {
                                double vertexLongitudinalDistance = Convert.ToDouble(bgsLine.Vertex[i].W);

                                // Vertices beyond the alignment end are dropped, because
                                // GetPointAtDistance cannot place them.
                                if (alignment.Length >= vertexLongitudinalDistance)//Should be less than in theory, but vertex offset may be wrong.
                                {
                                    Point3d pointAtDistance = alignment.GetPointAtDistance(vertexLongitudinalDistance);
                                    line.Add(new Point3d(pointAtDistance.X, pointAtDistance.Y, Convert.ToDouble(bgsLine.Vertex[i].Z)));
                                    fakeBoreholeUniqueDistances.Add(bgsLine.Vertex[i].W);

                                    // Adds the alignment's misc stations that fall between this
                                    // vertex and the next, so the polyline follows the alignment's
                                    // curvature. The returned index lets the next vertex resume
                                    // the station search from where this one stopped.
                                    alignmentStationIndex = AddAlignmentGeometryStationsToProfileLines(alignmentStations, bgsLine, alignmentStationIndex, ref line, i);
                                }
                            }

                            var tempLine = new Polyline3d(Poly3dType.SimplePoly, line, false);

                            tempLines.Add(tempLine);

                            // The polyline is saved to the database so that it has an ObjectId;
                            // BuildFakeLocations uses that Id to look up the geology name through
                            // polylineToGeologyMap.
                            ObjectId id = transaction.Save(tempLine);

                            polylineToGeologyMap.Add(id, bgsLine.Name);
                        }

                        // polylineToGeologyMap grows across alignments but tempLines holds only
                        // this alignment's lines, so rays are intersected only with the current
                        // section's geology.
                        bgsLocations.AddRange(BuildFakeLocations(polylineToGeologyMap, alignment, fakeBoreholeUniqueDistances, tempLines, groundLevel));
                    }
                }
            }

            // Property set definitions are created for the polylines before they are erased below,
            // outside the per-alignment transactions.
            foreach (KeyValuePair<ObjectId, string> kvp in polylineToGeologyMap)
            {
                new BGSLegacyPropertySetManager().CreatePropertySetDefinitionForPolyline(kvp.Key, kvp.Value);
            }

            // The temporary polylines are removed once they have been sampled. Only the derived
            // surfaces remain in the drawing.
            using (var transaction = new NestedAcadTransaction())
            {
                foreach (KeyValuePair<ObjectId, string> kvp in polylineToGeologyMap)
                {
                    transaction.GetObject(kvp.Key, OpenMode.ForWrite).Erase();
                }
            }

            // Surfaces are built from locations gathered across all matched alignments, one top
            // and one base surface per geology type.
            var surfaces = CreateBGSSurface(bgsLocations);
            SubtractDTMFromBGSSurfaces(surfaces, groundSurfaceId);
        }

        /// <summary>
        /// Pastes the ground surface only into surfaces whose name contains " - Top"; base surfaces
        /// are left unchanged.
        /// </summary>
        private void SubtractDTMFromBGSSurfaces(List<ObjectId> surfaces, ObjectId groundSurfaceId)
        {
            using (var transaction = new NestedAcadTransaction())
            {
                foreach (var surfaceId in surfaces)
                {
                    var surface = transaction.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;
                    // Depends on the naming pattern "<type> - <TopSurfaceName>" used in
                    // CreateBGSSurfaces.
                    if (surface.Name.Contains(" - Top"))
                    {
                        surface.PasteSurface(groundSurfaceId);
                    }
                }
            }
        }

        /// <summary>
        /// Public form for a single surface: pastes groundSurfaceId into sourceSurfaceId with no
        /// check on name or type.
        /// </summary>
        public void SubtractDTMFromBGSSurfaces(ObjectId sourceSurfaceId, ObjectId groundSurfaceId)
        {
            using (var transaction = new NestedAcadTransaction())
            {
                var surface = transaction.GetObject(sourceSurfaceId, OpenMode.ForWrite) as TinSurface;
                surface.PasteSurface(groundSurfaceId);
            }
        }

        /// <summary>
        /// Builds one ground-level surface with one point per location, named GL_1, GL_2 and so on
        /// in list order, at the highest geology Top.
        /// </summary>
        private static void CreateGroundLevel(List<BGSLocation> bgsLocations)
        {
            DateTime retrievalDate = DateTime.Now;
            int locationIndex = 0;
            var groundLevelCoordinates = new List<XYZMVPointValues>();
            foreach (BGSLocation bgsLocation in bgsLocations)
            {
                locationIndex++;

                string locationId = "GL_" + locationIndex;
                Guid locationDbId = Guid.NewGuid();

                // Sorting ascending by Top and taking the last item picks the highest Top.
                // LastOrDefault returns null for a location with no geologies, and the Z
                // assignment below would then throw.
                BGSGeology bgsGeology = bgsLocation.Geologies.OrderBy(x => x.Top).LastOrDefault(); ;

                groundLevelCoordinates.Add(new XYZMVPointValues
                {
                    X = bgsLocation.Location.X,
                    Y = bgsLocation.Location.Y,
                    Z = bgsGeology.Top,
                    LocationDBId = locationDbId,
                    LocationId = locationId
                });
            }

            // A new stratum Guid is generated on every call, so each run produces a distinct
            // ground-level stratum.
            var groupMetadata = new StrataGroupMetadata(string.Format("{0} - {1}", "GL", StrataView.TopSurfaceName))
            {
                StratumId = new StratumSurfaceId()
                {
                    StratumId = Guid.NewGuid(),
                    IsTop = true
                }
            };
            groupMetadata.UpdateRetrievalDate(retrievalDate);

            XYZManager.CreateSurface(groupMetadata, groundLevelCoordinates);
        }

        /// <summary>
        /// Groups the borehole geologies by type into parallel top and base point lists, registers
        /// missing geology codes as pick list values, and then creates the surfaces.
        /// </summary>
        private static List<ObjectId> CreateBGSSurface(List<BGSLocation> bgsLocations)
        {
            DateTime retrievalDate = DateTime.Now;

            // top and bottom always gain keys together, so every type has both lists. For example,
            // location BH1 with types A and B adds one point to each of A-top, A-base, B-top and
            // B-base, all at BH1's X and Y.
            Dictionary<string, List<XYZMVPointValues>> top = new Dictionary<string, List<XYZMVPointValues>>();
            Dictionary<string, List<XYZMVPointValues>> bottom = new Dictionary<string, List<XYZMVPointValues>>();

            int locationIndex = 0;
            foreach (BGSLocation bgsLocation in bgsLocations)
            {
                locationIndex++;

                string locationId = "BH" + locationIndex;
                Guid locationDbId = Guid.NewGuid();

                // Location ids BH1, BH2 and so on follow the list order and restart on every call;
                // every point from one location shares its LocationDBId.
                foreach (BGSGeology bgsGeology in bgsLocation.Geologies)
                {
                    if (!top.ContainsKey(bgsGeology.Type))
                    {
                        top.Add(bgsGeology.Type, new List<XYZMVPointValues>());
                        bottom.Add(bgsGeology.Type, new List<XYZMVPointValues>());
                    }

                    top[bgsGeology.Type].Add(new XYZMVPointValues
                    {
                        X = bgsLocation.Location.X,
                        Y = bgsLocation.Location.Y,
                        Z = bgsGeology.Top,
                        LocationDBId = locationDbId,
                        LocationId = locationId
                    });

                    bottom[bgsGeology.Type].Add(new XYZMVPointValues
                    {
                        X = bgsLocation.Location.X,
                        Y = bgsLocation.Location.Y,
                        Z = bgsGeology.Base,
                        LocationDBId = locationDbId,
                        LocationId = locationId
                    });
                }
            }

            // Pick list entries have to exist before CreateBGSSurfaces runs, because that method
            // reads pickList.Id for each type without a null check.
            PropertyDefinition geologyType = ServiceLocator.CPM.Model.GetProperty("StratumDetails", "uui_GeologyCode");
            PickListGroupDefinition pickListGroupDefinition = ServiceLocator.CPM.PickList.GetGroupDefinition(geologyType);

            // Only top keys are checked, which is enough because base keys are identical.
            foreach (KeyValuePair<string, List<XYZMVPointValues>> xyz in top)
            {
                PickList pickList = ServiceLocator.CPM.PickList.GetPickListFromValue(pickListGroupDefinition, xyz.Key);

                if (pickList == null)
                {
                    ServiceLocator.CPM.PickList.AddPickList(new PickList(xyz.Key, xyz.Key, pickListGroupDefinition));
                }
            }

            // The retrieval date is taken once at the start, so every surface in the batch carries
            // the same timestamp.
            return CreateBGSSurfaces(retrievalDate, top, bottom);
        }

        /// <summary>
        /// Creates one surface per geology type for tops, then one per type for bases, in that
        /// order, and returns their Ids. Each surface is named after its type and tagged with the
        /// pick list Id as its stratum id.
        /// </summary>
        private static List<ObjectId> CreateBGSSurfaces(
            DateTime retrievalDate,
            Dictionary<string, List<XYZMVPointValues>> topStrata,
            Dictionary<string, List<XYZMVPointValues>> baseStrata)
        {
            List<ObjectId> bgsSurfacesIds = new List<ObjectId>();

            SearchDefinition topSearchDefinition = null;
            SearchDefinition baseSearchDefinition = null;

            var locationEntityDef = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");

            var stratumEntityDef = ServiceLocator.CPM.Model.GetEntity("StratumDetails");

            // Both variables refer to the same SearchDefinition instance.
            topSearchDefinition = baseSearchDefinition = new SearchDefinition(stratumEntityDef) { FilterGroup = new FilterGroup() };

            // Geology code lookup
            var geologyCodeProperty = ServiceLocator.CPM.Model.GetProperty("StratumDetails", "uui_GeologyCode");
            var geologyCodePickListGroup = ServiceLocator.CPM.PickList.GetGroupDefinition(geologyCodeProperty);

            // For tops, Z comes from DepthTop using Max, with DepthBase and Min as the secondary
            // values. The base options below swap both the columns and the functions.
            XYZOptions topXyzOptions = new XYZOptions
            {
                XColumn = ServiceLocator.CPM.Model.GetProperty(locationEntityDef, ModelNames.Location.EASTING),
                YColumn = ServiceLocator.CPM.Model.GetProperty(locationEntityDef, ModelNames.Location.NORTHING),
                ZColumn = ServiceLocator.CPM.Model.GetProperty(stratumEntityDef, "DepthTop"),
                SecondaryZColumn = ServiceLocator.CPM.Model.GetProperty(stratumEntityDef, "DepthBase"),
                Function = Aggregate.Max,
                SecondaryFunction = Aggregate.Min,
                IsDepth = false,
                SearchDefinition = topSearchDefinition,
                LocationFilters = DocumentManager.SelectedLocationGroupsFilter
            };

            // Used for base surfaces: Z is DepthBase with Min, and the secondary column is
            // DepthTop with Max.
            XYZOptions baseXyzOptions = new XYZOptions
            {
                XColumn = ServiceLocator.CPM.Model.GetProperty(locationEntityDef, ModelNames.Location.EASTING),
                YColumn = ServiceLocator.CPM.Model.GetProperty(locationEntityDef, ModelNames.Location.NORTHING),
                ZColumn = ServiceLocator.CPM.Model.GetProperty(stratumEntityDef, "DepthBase"),
                SecondaryZColumn = ServiceLocator.CPM.Model.GetProperty(stratumEntityDef, "DepthTop"),
                Function = Aggregate.Min,
                SecondaryFunction = Aggregate.Max,
                IsDepth = false,
                SearchDefinition = baseSearchDefinition,
                LocationFilters = DocumentManager.SelectedLocationGroupsFilter
            };

            foreach (KeyValuePair<string, List<XYZMVPointValues>> xyz in topStrata)
            {
                PickList pickList = ServiceLocator.CPM.PickList.GetPickListFromValue(geologyCodePickListGroup, xyz.Key);

                // Filters stratum records to the current geology code by pick list Id.
                // Registration in CreateBGSSurface ensures that pickList is found.
                var filter = new Filter(geologyCodeProperty, Operator.Equals, pickList.Id);

                // A new FilterGroup replaces the previous type's filter, so each surface's options
                // carry only one geology code filter.
                topXyzOptions.SearchDefinition.FilterGroup = new FilterGroup();

                topXyzOptions.SearchDefinition.FilterGroup.Filters.Add(filter);

                var groupMetadata = new StrataGroupMetadata(string.Format("{0} - {1}", xyz.Key, StrataView.TopSurfaceName))
                {
                    XYZOptions = topXyzOptions,
                    StratumId = new StratumSurfaceId()
                    {
                        StratumId = pickList.Id,
                        IsTop = true
                    }
                };

                groupMetadata.UpdateRetrievalDate(retrievalDate);

                // The surface is built from the in-memory BGS points passed here. The XYZOptions
                // stored in the metadata describe how the same stratum maps to database columns.
                var surfaceId = XYZManager.CreateSurface(groupMetadata, xyz.Value);
                SetInvisibleStyle(surfaceId);
                bgsSurfacesIds.Add(surfaceId);
            }

            // Mirrors the top loop but uses the base name, the base options and IsTop = false.
            foreach (KeyValuePair<string, List<XYZMVPointValues>> xyz in baseStrata)
            {
                PickList pickList = ServiceLocator.CPM.PickList.GetPickListFromValue(geologyCodePickListGroup, xyz.Key);

                var filter = new Filter(geologyCodeProperty, Operator.Equals, pickList.Id);

                baseXyzOptions.SearchDefinition.FilterGroup = new FilterGroup();

                baseXyzOptions.SearchDefinition.FilterGroup.Filters.Add(filter);

                var groupMetadata = new StrataGroupMetadata(string.Format("{0} - {1}", xyz.Key, StrataView.BaseSurfaceName))
                {
                    XYZOptions = baseXyzOptions,
                    StratumId = new StratumSurfaceId()
                    {
                        StratumId = pickList.Id,
                        IsTop = false
                    }
                };

                groupMetadata.UpdateRetrievalDate(retrievalDate);

                var surfaceId = XYZManager.CreateSurface(groupMetadata, xyz.Value);
                SetInvisibleStyle(surfaceId);
                bgsSurfacesIds.Add(surfaceId);
            }

            return bgsSurfacesIds;
        }

        /// <summary>
        /// Opens the surface for write in its own transaction and assigns the style returned by
        /// StyleManager.GetBGSSurfaceStyle.
        /// </summary>
        private static void SetInvisibleStyle(ObjectId surfaceId)
        {
            using (AcadTransaction tr = new NestedAcadTransaction())
            {
                var surface = tr.GetObject(surfaceId, OpenMode.ForWrite) as TinSurface;
                surface.StyleId = StyleManager.GetBGSSurfaceStyle();
            }
        }

        /// <summary>
        /// Creates a TIN surface in the active drawing the first time a name is seen and caches it
        /// in surfaces. Each call then adds one vertex at the location's X and Y with the given z.
        /// </summary>
        private static void CreateTempSurface(AcadTransaction transaction, ref Dictionary<string, TinSurface> surfaces, BGSLocation location, double z, string name)
        {
            if (!surfaces.ContainsKey(name))
            {
                ObjectId surfaceId = TinSurface.Create(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database, name);
                TinSurface bgsSurface = transaction.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                bgsSurface.StyleId = StyleManager.GetGeotechnicalSurfaceStyle();
                surfaces.Add(name, bgsSurface);
            }

            surfaces[name].AddVertex(new Autodesk.AutoCAD.Geometry.Point3d(location.Location.X, location.Location.Y, z));
        }

        /// <summary>
        /// For each unique distance along the alignment, a ray from the alignment point is
        /// intersected with every temporary geology polyline. The hit elevations become layer
        /// bases, and layers are then stacked from the highest down under a ground level. Distances
        /// where no polyline is hit produce no location.
        /// </summary>
        private static List<BGSLocation> BuildFakeLocations(Dictionary<ObjectId, string> polylineToGeologyMap, Autodesk.Civil.DatabaseServices.Alignment alignment, HashSet<decimal> fakeBoreholeUniqueDistances, List<Polyline3d> tempLines, TinSurface groundLevel)
        {
            int margin = 0;
            List<BGSLocation> bgsLocations = new List<BGSLocation>();
            // The fixed seed makes the fallback ground offsets repeat identically on every run.
            Random random = new Random(1);
            foreach (decimal distance in fakeBoreholeUniqueDistances)
            {
                var geologyForBorehole = new List<BGSGeology>();
                // Distances come from vertex W values that passed the alignment length check in
                // CreateFakeProfiles, so they fall within the alignment.
                Point3d locationOnAlignment = alignment.GetPointAtDistance(Convert.ToDouble(distance));
                Vector3d alignmentNormal = alignment.GetPlane().Normal;
                Vector3d perpendicular = alignmentNormal.GetPerpendicularVector();

                Ray perpendicularRay = new Ray();
                perpendicularRay.BasePoint = locationOnAlignment;

                foreach (Polyline3d tempLine in tempLines)
                {
                    Point3dCollection result = new Point3dCollection();
                    // Only the first intersection point is used, so a polyline crossed more than
                    // once contributes its first hit as the layer base.
                    tempLine.IntersectWith(perpendicularRay, Intersect.OnBothOperands, result, IntPtr.Zero, IntPtr.Zero);
                    if (result.Count > 0)
                    {
                        geologyForBorehole.Add(new BGSGeology { Base = result[0].Z, Type = polylineToGeologyMap[tempLine.Id] });
                    }
                }

                // Orders layers from highest to lowest base so that each layer's Top can be taken
                // from the base of the layer above.
                geologyForBorehole = geologyForBorehole.OrderByDescending(x => x.Base).ToList();

                // For bases 50, 40 and 30, this gives layer 1 a Top of 50 and layer 2 a Top of 40.
                // Layer 0's Top is set from ground level below.
                for (int i = 1; i < geologyForBorehole.Count; i++)
                {
                    geologyForBorehole[i].Top = geologyForBorehole[i - 1].Base;
                }

                double gl = 0d;
                if (geologyForBorehole.Count > 0)
                {
                    // Fallback ground level: the highest base plus a random whole number from 1 to
                    // 4, because the upper bound of Random.Next is exclusive. It is replaced if
                    // the ground surface gives an elevation.
                    gl = geologyForBorehole[0].Base + random.Next(1, 5);

                    try
                    {
                        // FindElevationAtXY throws when the point lies outside the surface; the
                        // empty catch keeps the random fallback in that case.
                        gl = groundLevel.FindElevationAtXY(locationOnAlignment.X, locationOnAlignment.Y);
                    }
                    catch (Exception)
                    {
                    }

                    // Clips layers to ground level. With bases 50, 40 and 30 and a ground level of
                    // 48, layer 0 becomes Top 48 and Base 48, layer 1 becomes Top 48 with Base 40
                    // kept, and layer 2 is unchanged.
                    geologyForBorehole[0].Top = gl;
                    if (geologyForBorehole[0].Base > gl)
                    {
                        geologyForBorehole[0].Base = gl;
                    }

                    // A layer's base is clipped only when its top was above ground, which holds in
                    // this ordering because each base lies at or below its top.
                    for (int i = 1; i < geologyForBorehole.Count; i++)
                    {
                        if (geologyForBorehole[i].Top > gl)
                        {
                            geologyForBorehole[i].Top = gl;
                            if (geologyForBorehole[i].Base > gl)
                            {
                                geologyForBorehole[i].Base = gl;
                            }
                        }
                    }
                    bgsLocations.Add(new BGSLocation { Location = new Point3d(locationOnAlignment.X, locationOnAlignment.Y, geologyForBorehole[0].Top), Geologies = geologyForBorehole });
                }
                else
                {
                    margin++;
                }
            }
            return bgsLocations;
        }

        /// <summary>
        /// Appends alignment stations that lie strictly between vertex bgsVertexIndex and the next
        /// one, with Z linearly interpolated. Returns the station index to resume from, because
        /// both vertices and stations are ordered by distance.
        /// </summary>
        private static int AddAlignmentGeometryStationsToProfileLines(Autodesk.Civil.DatabaseServices.Station[] stations, GeologicalObjectsCross_SectionLine bgsLine, int stationIndex, ref Point3dCollection line, int bgsVertexIndex)
        {
            // The last vertex has no following vertex to interpolate toward, so the station index
            // is returned unchanged.
            if (bgsVertexIndex < bgsLine.Vertex.Length - 1)
            {
                for (int j = stationIndex; j < stations.Length; j++)
                {
                    stationIndex = j;
                    double lineVertexDistance = Convert.ToDouble(bgsLine.Vertex[bgsVertexIndex].W);
                    double nextLineVertexDistance = Convert.ToDouble(bgsLine.Vertex[bgsVertexIndex + 1].W);
                    // Stations at or before the current vertex are skipped. The first station at
                    // or past the next vertex stops the loop, and its index is returned for the
                    // next segment.
                    if (stations[j].RawStation > lineVertexDistance)
                    {
                        if (!(stations[j].RawStation < nextLineVertexDistance))
                        {
                            break;
                        }
                        // For vertices at W=100, Z=10 and W=200, Z=20, a station at 150 gives
                        // lamda 0.5 and a Z of 15.
                        double lamda = (stations[j].RawStation - lineVertexDistance) / (nextLineVertexDistance - lineVertexDistance);
                        double interpolatedZ = Convert.ToDouble(bgsLine.Vertex[bgsVertexIndex + 1].Z -
                            bgsLine.Vertex[bgsVertexIndex].Z) * lamda + Convert.ToDouble(bgsLine.Vertex[bgsVertexIndex].Z);
                        line.Add(new Point3d(stations[j].Location.X, stations[j].Location.Y, interpolatedZ));
                    }
                }
            }

            // If no station stops the loop, this is the last station's index, so later segments
            // check at most that station again.
            return stationIndex;
        }

        private void FakeBoreholes()
        {
        }

        /// <summary>
        /// Clipped variant: keeps only the map positions that fall within extents. The resulting
        /// geometry may be built from fewer points, or none, depending on
        /// SqlGeometryManager.CreateGeometry.
        /// </summary>
        private SqlGeometry GetGeometryFromBGSCoordinates(GeologicalObjectsCross_SectionCoordinate[] bgsCoordinates, SqlGeometry extents)
        {
            Point3dCollection coordinates = new Point3dCollection();
            foreach (GeologicalObjectsCross_SectionCoordinate coordinate in bgsCoordinates)
            {
                // The test point is created with SRID 0 to match extents, so the spatial
                // comparison is made in the same reference system.
                if (SqlGeometry.Point((double)coordinate.X, (double)coordinate.Y, 0).STWithin(extents))
                {
                    coordinates.Add(new Point3d(Convert.ToDouble(coordinate.X), Convert.ToDouble(coordinate.Y), 0));
                }
            }
            return SqlGeometryManager.CreateGeometry(coordinates);
        }

        /// <summary>
        /// Unclipped variant: converts every map position to a 2D point at Z 0 and builds the
        /// geometry from all of them.
        /// </summary>
        private SqlGeometry GetGeometryFromBGSCoordinates(GeologicalObjectsCross_SectionCoordinate[] bgsCoordinates)
        {
            Point3dCollection coordinates = new Point3dCollection();
            foreach (GeologicalObjectsCross_SectionCoordinate coordinate in bgsCoordinates)
            {
                coordinates.Add(new Point3d(Convert.ToDouble(coordinate.X), Convert.ToDouble(coordinate.Y), 0));
            }
            return SqlGeometryManager.CreateGeometry(coordinates);
        }

        /// <summary>
        /// Builds a profile-space geometry in which X is the distance along the section (W) and Y
        /// is the elevation (Z).
        /// </summary>
        private SqlGeometry GetGeometryFromBGSCoordinates(GeologicalObjectsCross_SectionLineVertex[] bgsVertices)
        {
            Point3dCollection coordinates = new Point3dCollection();
            foreach (GeologicalObjectsCross_SectionLineVertex coordinate in bgsVertices)
            {
                coordinates.Add(new Point3d(Convert.ToDouble(coordinate.W), Convert.ToDouble(coordinate.Z), 0));
            }
            return SqlGeometryManager.CreateGeometry(coordinates);
        }

        /// <summary>
        /// Performs a synchronous HTTP GET and deserializes the whole response body as XML into T.
        /// Returns null when the request fails with a WebException or the body cannot be
        /// deserialized; other exceptions reach the caller.
        /// </summary>
        private T GetItem<T>(string url) where T : class
        {
            string uri = url;

            // Expect100Continue is a process-wide ServicePointManager setting, so setting it here
            // affects every later request in the process.
            ServicePointManager.Expect100Continue = false;

            System.Net.HttpWebRequest webRequest = WebRequest.Create(uri) as HttpWebRequest;

            ServicePointManager.Expect100Continue = false;
            webRequest.Method = "GET";

            Stream responseStream = null;
            T respObj = default(T);
            try
            {
                ServicePointManager.Expect100Continue = false;
                System.Net.HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse;
                responseStream = webResponse.GetResponseStream();

                try
                {
                    // The body is read fully into a string before parsing. A parse failure is
                    // logged and leaves respObj null, while the response is still closed
                    // afterwards.
                    respObj = (T)Serialize.XMLDeSerialze<T>(new StreamReader(responseStream).ReadToEnd());
                }
                catch (Exception ex)
                {
                    Log.Error("Error deserializing the stream: ", ex);
                }

                webResponse.Close();
            }
            catch (WebException wex)
            {
                // Only WebException is logged here; timeouts, DNS failures and HTTP error statuses
                // all end up here and return null.
                Log.Error("Error connecting to {0}, Status code {1}: ", typeof(T), wex.Status, wex);
            }

            return respObj;
        }
        #endregion Public Methods
    }
}
