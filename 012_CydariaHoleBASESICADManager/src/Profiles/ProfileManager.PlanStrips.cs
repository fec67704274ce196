/*
 * Draws geotechnical strip graphics for drawing locations in plan, and sets up a quick profile
 * view along an alignment from the modelling section defaults. Plan strips follow a fixed path:
 * RefreshPlanStrips removes the existing strips, PreparePlanStrips groups the visible locations by
 * strip style and works out positions, offsets and scales, and ShowPlanStrips draws them, hatches
 * them, projects labels, groups the results and sends hatches to the bottom. The static
 * _previousPlanStripLocations dictionary is shared state. When plan strips are locked, both
 * preparation and drawing read stored positions from it, and DrawPlanStrips replaces it with an
 * empty dictionary after committing, so preparation must run before drawing. Each hatching stage
 * runs in its own transaction, so a failure is logged and rolled back without undoing the strips
 * already drawn.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Strips;
using Cydaria.HoleBASESI_CAD.Manager.Strips.SymbolsManagement;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HoleBASESI_CAD.Resources;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    public static partial class ProfileManager
    { 
        #region Create Quick Profile View

        /// <summary>
        /// Fills the caller's options from the modelling section defaults and creates the profile
        /// view, storing its id back in options.ProfileViewId. A null alignment id only logs an
        /// error, and nothing is created.
        /// </summary>
        public static void CreateQuickProfileView(ObjectId alignmentId, string alignmentName, ProfileViewOptions options)
        {
            // Makes sure the default strip symbols exist before any strip on the profile view can
            // refer to them.
            Block.CreateDefaultStripSymbols();
            if (alignmentId != ObjectId.Null)
            {
                HashSet<string> profileViewNames = GetAllProfileViewNames();

                var modellingSectionDefaults = DocumentManager.ModellingSectionDefaults;
                // Builds a view name from the default name that does not clash with any profile
                // view already in the drawing.
                options.ProfileViewName = Utilities.GetNewName(modellingSectionDefaults.ProfileViewName, profileViewNames);
                options.Alignment = new ObjectIdToName(alignmentId, alignmentName);
                options.ProfileViewStyle = modellingSectionDefaults.GetProfileViewStyle();
                options.ProfileViewBandSet = modellingSectionDefaults.GetProfileViewBandSet();

                //Get the specified geotechnical surfaces
                options.CheckedGeotechnicalSurfaces = GetGeologiesForQuickSection(modellingSectionDefaults.Hatch, modellingSectionDefaults.StrataGroupFilter);


                options.StripsOptions = new StripsOptions();
                // The strips search is keyed on the location Id property, and the same property is
                // reused below to build the buffer's include filter.
                var locationProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.Location.EntityName, "Id");
                var searchDefinition = new SearchDefinition(locationProperty);
                searchDefinition.FirstResult = 0;
                searchDefinition.MaxResults = 0;
                options.StripsOptions.SearchDefinition = searchDefinition;
                // The unfiltered definition is stored on the strips options, and from here on only
                // a clone is changed. The buffer pre-filter below therefore narrows the locations
                // used to compute OriginalLocations without altering
                // options.StripsOptions.SearchDefinition.
                searchDefinition = searchDefinition.Clone() as SearchDefinition;
                if (searchDefinition.PreFilterGroup == null) { searchDefinition.PreFilterGroup = new FilterGroup(); }

                // Only a positive buffer distance selects locations near the alignment. With no
                // buffer or a zero buffer, OriginalLocations is left unset.
                if (modellingSectionDefaults.Buffer != null && modellingSectionDefaults.Buffer.HasValue && modellingSectionDefaults.Buffer.Value > 0)
                { 
                    // Copies the database ids of the locations within the buffer of the alignment
                    // into an array, which GetIdsFilter needs.
                    var bufferedLocationIds = GetLocationIdsByBuffer(options.Alignment.Id, modellingSectionDefaults.Buffer.Value);
                    var locationIds = new Guid[bufferedLocationIds.Count];
                    for(var i = 0; i < bufferedLocationIds.Count; i++)
                    {
                        locationIds[i] = bufferedLocationIds[i].DbId;
                    }
                    var includeLocationsFilter = StripsOptions.GetIdsFilter(locationProperty, locationIds);
                    searchDefinition.PreFilterGroup.Filters.Add(includeLocationsFilter);  
                    if(searchDefinition != null)
                    { 
                         options.StripsOptions.OriginalLocations = GetFilteredLocationsIds(searchDefinition, bufferedLocationIds);
                    }
                }

                // Buffer settings are copied only for a positive buffer, so the strips options
                // keep their defaults otherwise.
                if(modellingSectionDefaults.Buffer != null && modellingSectionDefaults.Buffer.HasValue && modellingSectionDefaults.Buffer.Value > 0)
                {
                    options.StripsOptions.Buffer = modellingSectionDefaults.Buffer;
                    options.StripsOptions.Dynamic = modellingSectionDefaults.Dynamic;
                    options.StripsOptions.ShowBuffer = false; // not showing buffer as it was causing some issues with the profiles
                }

                options.StripsOptions.StripsStyle = modellingSectionDefaults.GetStripStyle();

                // The profile view is created only when geotechnical surfaces were resolved and a
                // search definition is in place. If no surfaces were resolved, nothing is created
                // and no error is logged.
                if (options != null && options.CheckedGeotechnicalSurfaces.HasValue 
                    && options.StripsOptions != null && options.StripsOptions.SearchDefinition != null)
                {
                    options.ProfileViewId = ProfileManager.CreateProfileView(options);                             
                }
            }
            else
            {
                Log.Error("[Modelling Section] Alignment could not be created");
            }
        }

        /// <summary>
        /// Finds where the profile view's own alignment crosses every other alignment in the active
        /// Civil document. Points from each other alignment are appended into one list.
        /// </summary>
        public static IEnumerable<Point3d> GetAlignmentCrossingPoints(ObjectId profileViewId)
        {
            ObjectIdCollection alignments = CivilApplication.ActiveDocument.GetAlignmentIds();
            // Stays null unless there are at least two alignments, because one alignment cannot
            // cross another.
            List<Point3d> points = null;

            if (alignments.Count > 1)
            {
                points = new List<Point3d>();
                using (var transaction = new NestedAcadTransaction())
                {
                    var profileView = transaction.GetObject(profileViewId, OpenMode.ForRead) as ProfileView;
                    var alignment = transaction.GetObject(profileView.AlignmentId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment;

                    foreach (ObjectId alignmentId in alignments)
                    {
                        if (alignmentId != alignment.Id)
                        {
                            var intersecting = transaction.GetObject(alignmentId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment;

                            Point3dCollection intersectionPoints = new Point3dCollection();
                            // OnBothOperands keeps only points that lie on both alignments as
                            // drawn, not on their extensions.
                            alignment.IntersectWith(intersecting, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);
                            points.AddRange(intersectionPoints.ToList());
                        }
                    }
                }
            }

            // Callers receive null, not an empty sequence, both when there is a single alignment
            // and when nothing crosses. Duplicate points, such as one found twice at a shared
            // vertex, are removed.
            return points?.Count > 0 ? points.Distinct(): null;
        }
        #endregion Create Quick Profile View


        #region Plan Strips
        /// <summary>
        /// Rebuilds every plan strip from scratch. The old strips are removed first, so a refresh
        /// never leaves duplicates. If no location qualifies, the drawing is simply left without
        /// strips.
        /// </summary>
        public static void RefreshPlanStrips()
        {
            RemoveExistingPlanStrips();
            List<ACADLocation> extendedlocations = COGOPointsManager.GetLocationsAndMasterPointsFromTheDrawing();
            if (extendedlocations != null && extendedlocations.Count > 0)
            {
                // A strip is drawn only when both its location and the strip itself are marked
                // visible.
                IEnumerable<ACADLocation> locationListToShow = extendedlocations.Where(x => x.IsLocationVisible && x.IsStripVisible);
                if (locationListToShow != null && locationListToShow.Count() > 0)
                {
                    var planStripOptions = PreparePlanStrips(locationListToShow);
                    ShowPlanStrips(planStripOptions);
                }
            }
        }

        /// <summary>
        /// Draws the prepared strips on the plan strip layer and then post-processes them. Null
        /// options or an empty strip list do nothing, and in that case there is no regen either.
        /// </summary>
        public static void ShowPlanStrips(PlanStripsOptions options)
        {
            if (options != null)
            {
                if (options.Strips != null && options.Strips.Count > 0)
                {
                    ObjectId layerId = ObjectId.Null;
                    // The layer name from the naming settings wins. If the settings, the plan
                    // strip names or the undefined name are missing or empty, the fixed
                    // PLAN_STRIPS_LAYER_NAME is used.
                    var layerName = DocumentManager.GetLayerNamingSettings()?.GetStripLayerNames(CivilObject.PlanStrips)?.Undefined;
                    if (string.IsNullOrEmpty(layerName))
                    {
                        layerId = GetLayerId(PLAN_STRIPS_LAYER_NAME);
                    }
                    else
                    {
                        layerId = GetLayerId(layerName);
                    }
                    // The document lock allows writes from this call, and CurrentLayer makes the
                    // strip layer current for the whole block, so every entity drawn below lands
                    // on it.
                    using (DocumentManager.Document.LockDocument(DocumentLockMode.ProtectedAutoWrite, null, null, true))
                    using (new CurrentLayer(layerId))
                    {
                        // These collections are filled by the strip builders while drawing.
                        // Hatched objects are keyed by hatch style name, and barchart-style
                        // objects are keyed by colour.
                        Dictionary<string, ObjectIdCollection> hatchedObjects = new Dictionary<string, ObjectIdCollection>();
                        Dictionary<Color, ObjectIdCollection> hatchedObjectsByColour = new Dictionary<Color, ObjectIdCollection>();
                        ProjectedStripIds projectedMap = null;

                        DrawPlanStrips(options, ref hatchedObjects, ref hatchedObjectsByColour,  ref projectedMap);
 
                        // Hatching needs the projected map that the builders produce. Without it,
                        // both hatch stages are skipped, but label projection still runs.
                        if(projectedMap != null)
                        {
                            if (hatchedObjects.Count > 0)
                            { 
                                // Any hatch pattern that the drawn strips use but that does not
                                // yet exist is created first, in its own transaction. If this
                                // fails, it is logged and the hatching below is still attempted.
                                var missingHatches = StripLayerPrefixesForMissingHatches(hatchedObjects.Keys);

                                var hatchNames = missingHatches.Keys.ToList();
                                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                                {
                                    try
                                    {
                                        GeotechnicalHatchManager2.CreateMissingHatches(missingHatches, transaction);
                                        transaction.Commit();
                                    }
                                    catch(Exception e)
                                    {
                                        Log.Error("Failed to Create Missing Hatches for Strips on Plan: ", e);
                                        transaction.Abort();
                                    }
                                }

                                // The layer naming setting decides how strata layers are built:
                                // one layer per hatch-group layer when refining by hatch, or one
                                // per hatch name otherwise.
                                var refineByHatch = DocumentManager.GetLayerNamingSettings()?.IsRefinedByHatch;
                                Dictionary<string, GeotechnicalHatchGroup> geotechnicalHatchMap = null;
                                // geotechnicalHatchMap is filled only in the refine-by-hatch
                                // branch, which is also the only HatchStrips overload that uses
                                // it.
                                var strataLayers = GetStrataLayers(hatchNames, refineByHatch, ref geotechnicalHatchMap);                                
                                DocumentManager.GetLayerNamingSettings()?.GetPlanStripHatchLayers(ref strataLayers);
                                // The naming settings may rename the strata layers in place before
                                // the stratum-to-layer map is built from them.
                                var stratumToLayerMap = strataLayers.GetStrataToLayerMap();

                                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                                {
                                    try
                                    {
                                        // A null setting counts as false, so hatching then falls
                                        // back to grouping by geotechnical name.
                                        if (refineByHatch.HasValue && refineByHatch.Value) // Refine the the strips by hatch not by name
                                        { 
                                            HatchStrips(hatchedObjects, stratumToLayerMap, geotechnicalHatchMap, ref projectedMap, transaction);
                                        }
                                        else // Lump all the hatched strips together by geotechnical name 
                                        { 
                                            HatchStrips(hatchNames, hatchedObjects, stratumToLayerMap, ref projectedMap, transaction);
                                        }
                                        transaction.Commit();
                                    }
                                    catch (Autodesk.AutoCAD.Runtime.Exception e)
                                    {
                                        Log.Error("Failed to Hatch Strips on the Plan. ACAD Exception: ", e);
                                        transaction.Abort();
                                    }
                                    catch (Exception e)
                                    {
                                        Log.Error("Failed to Hatch Strips on the Plan: ", e);
                                        transaction.Abort();
                                    }
                                }
                            }

                            // Colour-keyed objects are hatched in a separate transaction, so an
                            // error here does not roll back the style-based hatches already
                            // committed.
                            if (hatchedObjectsByColour.Count > 0)
                            {
                                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                                {
                                    try
                                    {
                                        HatchStrips(hatchedObjectsByColour, ref projectedMap, transaction);
                                        transaction.Commit();
                                    }
                                    catch (Autodesk.AutoCAD.Runtime.Exception e)
                                    {
                                        Log.Error("Failed to Hatch Barchart Strips on the Plan. ACAD Exception: ", e);
                                        transaction.Abort();
                                    }
                                    catch (Exception e)
                                    {
                                        Log.Error("Failed to Hatch Barchart Strips on the Plan: ", e);
                                        transaction.Abort();
                                    }
                                }
                            }
                        } 

                        // Runs whether or not the map exists, and receives the map by reference
                        // before grouping, so grouping sees whatever it holds afterwards.
                        ProjectPlanStripLabels(options, ref projectedMap);

                        // Grouping is committed before hatches are reordered, and each step has
                        // its own transaction. Unlike the hatch stages, these have no catch, so an
                        // exception here propagates to the caller.
                        if (projectedMap != null)
                        { 
                            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                            {
                                GroupStrip(ref projectedMap, transaction);
                                transaction.Commit();
                            }

                            if(projectedMap.Hatches != null && projectedMap.Hatches.Count > 0)
                            {
                                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                                {
                                    MoveHatchesToTheBottom(projectedMap, transaction);
                                    transaction.Commit();
                                }
                            }
                        }
                    }
                    // Runs after the document lock and the current-layer change have been
                    // released, so the redraw shows all committed changes.
                    DocumentManager.Editor.Regen();
                }
            }
        }

        /// <summary>
        /// Builds one stratum layer entry per hatch. When refining by hatch, each layer of each
        /// hatch group becomes a stratum whose name is derived from the group name and the layer's
        /// hatch name, coloured with that layer's colour. The group map is returned through the ref
        /// parameter.
        /// </summary>
        public static StrataLayer GetStrataLayers(List<string> hatchNames, bool? refineByHatch, ref Dictionary<string, GeotechnicalHatchGroup> geotechnicalHatchMap)
        {
            var strataLayer = new StrataLayer();

            if (refineByHatch.HasValue && refineByHatch.Value)
            { 
                geotechnicalHatchMap = GeotechnicalHatchManager2.GetGeotechnicalHatchMap(hatchNames);
                foreach (var kvp in geotechnicalHatchMap)
                {
                    foreach (var layer in kvp.Value.Layers)
                    {
                        strataLayer.Strata.Add(new StratumLayer(DocumentManager.GetLayerNamingSettings().GetStratumWithPattern(kvp.Value.Name, layer.HatchName), layer.Colour));
                    }
                }
            }
            else
            { 
                // Without refinement, every hatch name gets the same colour, ACI 7, and
                // geotechnicalHatchMap is left as passed in.
                Color defaultColour = Color.FromColorIndex(ColorMethod.ByAci, 7);
                foreach (string hatchName in hatchNames)
                {
                    strataLayer.Strata.Add(new StratumLayer(hatchName, defaultColour));
                }
            }

            return strataLayer;
        }
        /// <summary>
        /// Makes sure the layer exists, then reads its id in a short transaction. The value read
        /// from Clayer is always replaced by the lookup unless that lookup throws.
        /// </summary>
        private static ObjectId GetLayerId(string layerName)
        {
            Layer.Ensure(layerName, 0, 0);

            var layerId = HostApplicationServices.WorkingDatabase.Clayer;

            using (var transaction = new OpenCloseAcadTransaction())
            {
                layerId = Layer.GetLayerId(layerName, transaction);
            }

            return layerId;
        }

        /// <summary>
        /// Draws every location of every styled group in one transaction, so a failure before the
        /// commit discards all strips drawn by this call. The hatch dictionaries are shared
        /// instances, so objects from every builder accumulate in the caller's collections.
        /// </summary>
        private static void DrawPlanStrips(PlanStripsOptions options, ref Dictionary<string, ObjectIdCollection> hatchedObjects, ref Dictionary<Color, ObjectIdCollection> hatchedObjectsByColour, ref ProjectedStripIds projectedMap)
        {
            List<StyledStrips> styledStrips = options.Strips;

            var layerNaming = DocumentManager.GetLayerNamingSettings()?.GetStripLayerNames(CivilObject.PlanStrips);
            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // One symbol cache is shared by all builders, so each symbol is looked up once per
                // draw rather than once per strip.
                var symbolCache = new SymbolCache(transaction);
                foreach (var item in styledStrips)
                {
                    StripBuilder stripBuilder = item.Strip;
                    stripBuilder.SymbolCache = symbolCache;
                    stripBuilder.HatchedObjectsByStyle = hatchedObjects;
                    stripBuilder.HatchObjectsByColour = hatchedObjectsByColour;
                    stripBuilder.LayerNames = layerNaming;

                    foreach (var locationId in item.LocationIds)
                    {
                        // SetStripIndex must run before GetLocation, because GetLocation is read
                        // for the location selected here.
                        double x=0, y=0;
                        stripBuilder.SetStripIndex(locationId);
                        var locId = stripBuilder.GetLocation(locationId)[ModelNames.Location.LOCATION_ID] as string;
                        var hasRedefineStrip = _previousPlanStripLocations.ContainsKey(locId);
                        
                        // A locked strip with a remembered position is redrawn exactly where it
                        // was, without the style offsets. Otherwise it is placed at the location's
                        // grid position plus the group offset. For example, an easting of 500000
                        // with an XOffset of 2.5 gives x = 500002.5.
                        if (DocumentManager.LockPlanStrips && hasRedefineStrip)
                        {
                            x = _previousPlanStripLocations[locId].X;
                            y = _previousPlanStripLocations[locId].Y;
                        }
                        else
                        {
                            x = Convert.ToDouble(stripBuilder.GetLocation(locationId)[ModelNames.Location.EASTING]) + item.XOffset;
                            y = Convert.ToDouble(stripBuilder.GetLocation(locationId)[ModelNames.Location.NORTHING]) + item.YOffset;
                            
                        }

                        stripBuilder.DrawStrip(x, y, item.StripScale, item.TextScale, null, transaction);

                        // Records the strata order that the builder produced for this location so
                        // later steps can use it.
                        options.OrderedStrata.Add(locationId, stripBuilder.OrderedStrata);
                    }

                    // The first builder's projected map becomes the result object itself, and each
                    // later builder's map is merged into it.
                    if (projectedMap == null) { projectedMap = stripBuilder.ProjectedObjectsMap; }
                    else { projectedMap.AddProjectedStrips(stripBuilder.ProjectedObjectsMap); }
                }

                transaction.Commit();
                // Stored positions are cleared only after a successful commit, so they apply to
                // one redraw. If drawing throws before this point, they are kept.
                _previousPlanStripLocations = new Dictionary<string, Point3d>();
            }
        }

        /// <summary>
        /// Turns locations into styled strip groups and per-location headers. It returns null when
        /// no locations are given. The headers carry position, type, levels, offsets and
        /// orientation, and the groups carry the builder, scales and offsets used by
        /// DrawPlanStrips.
        /// </summary>
        public static PlanStripsOptions PreparePlanStrips(IEnumerable<ACADLocation> extendedlocations)
        {
            PlanStripsOptions options = null;
            PlanStripsGroupMetadata groupSettings = new PlanStripsGroupMetadata();
            List<StyledStrips> groupedStrips = null;
            // Keyed by location Id; two entries with the same location Id would make Add throw.
            Dictionary<Guid, ObjectIdToDbId> idMap = new Dictionary<Guid, ObjectIdToDbId>(extendedlocations.Count());
            
            var locIds = new List<Guid>();
            foreach (var item in extendedlocations)
            {
                locIds.Add(item.Location.Id);
                idMap.Add(item.Location.Id, new ObjectIdToDbId(item.CogoPointId, item.Location.Id));
            }

            if (idMap.Count > 0)
            {
                PlanStrip2dComponent styleComponent = GeotechnicalStyleDrawingUtilities.GetGeotechnicalPlanStripComponents();

                Dictionary<string, HashSet<string>> strippingStyles = null;
                // groupedLocations maps each location-type key to its location ids, and
                // strippingStyles maps each strip style key to the set of those type keys that use
                // it.
                var groupedLocations = ProfileUtilities.GetTypedLocations(locIds, styleComponent, out strippingStyles);

                groupedStrips = new List<StyledStrips>(groupedLocations.Count);
                var verticalExaggeration = Settings.Settings.PlanStripsVerticalExaggeration;
                var pickLists = new Dictionary<Guid, string>();
                var headers = new List<PlanStripHeader>();

                // Each type key under a style gets its own StripBuilder initialised from that
                // style's template. Each builder and its locations are appended as one
                // StyledStrips entry.
                foreach (var kvp in strippingStyles)
                {
                    string currentLocationType = null;
                    // Scales start at 100 until a style sets them for the first type in the group.
                    double tScale = 100, sScale = 100;
                    StripBuilder stripBuilder = null;
                    foreach (var reduceStripLocationType in kvp.Value)
                    {
                        if (stripBuilder == null) //For the first time only
                        {
                            stripBuilder = new StripBuilder();
                            stripBuilder.InitialiseTemplate(kvp.Key, verticalExaggeration);
                        }
                        else
                        {
                            stripBuilder = new StripBuilder();
                            stripBuilder.InitialiseTemplate(kvp.Key, verticalExaggeration);
                        }

                        stripBuilder.SetLocations(groupedLocations[reduceStripLocationType]);
                        groupedStrips.Add(new StyledStrips(stripBuilder, groupedLocations[reduceStripLocationType]));

                        foreach (var pointId in groupedLocations[reduceStripLocationType])
                        {
                            double redefineX = 0; double redefineY = 0;
                            stripBuilder.SetStripIndex(pointId);                          
                     
                            var locId = stripBuilder.GetLocation(pointId)[ModelNames.Location.LOCATION_ID] as string;
                            // Same lock rule as DrawPlanStrips. A locked strip with a stored
                            // position uses that point in its header, and unlike the drawing step,
                            // the offsets here are applied separately through the header's XOffset
                            // and YOffset.
                            var hasRedefineStrip = _previousPlanStripLocations.ContainsKey(locId);
                            
                            if (DocumentManager.LockPlanStrips && hasRedefineStrip)
                            {
                                redefineX = _previousPlanStripLocations[locId].X;
                                redefineY = _previousPlanStripLocations[locId].Y;
                            }
                            else{
                                redefineX = Convert.ToDouble(stripBuilder.GetLocation(pointId)[ModelNames.Location.EASTING]);
                                redefineY = Convert.ToDouble(stripBuilder.GetLocation(pointId)[ModelNames.Location.NORTHING]);
                            }

                            // Locations with no type, or with a pick list id that does not
                            // resolve, keep Constants.NULL_TYPE.
                            string locationType = Constants.NULL_TYPE;
                            var pickListSubtypeId = stripBuilder.GetLocation(pointId)[ModelNames.Location.TYPE] as Guid?;
                            if (pickListSubtypeId.HasValue)
                            {
                                // Resolved pick list values are cached by id, including misses, so
                                // each id is looked up at most once per call.
                                if (pickLists.ContainsKey(pickListSubtypeId.Value))
                                {
                                    locationType = pickLists[pickListSubtypeId.Value];
                                }
                                else
                                {
                                    if (ServiceLocator.CPM.PickList.GetFromId(pickListSubtypeId.Value) != null)
                                    {
                                        locationType = ServiceLocator.CPM.PickList.GetFromId(pickListSubtypeId.Value).Value;
                                    }
                                    pickLists.Add(pickListSubtypeId.Value, locationType);
                                }
                            }
                            // Ground level and final depth stay null when the location has no
                            // usable value, rather than defaulting to zero.
                            double? groundLevel = ToNullableDouble(stripBuilder.GetLocation(pointId)[ModelNames.Location.GROUND_LEVEL]);
                            double? finalDepth = ToNullableDouble(stripBuilder.GetLocation(pointId)[ModelNames.Location.FINAL_DEPTH]);
                            var orientationAndInclination = stripBuilder.GetOrientationAndInclination();
                            // currentLocationType starts as null for each style, so the first
                            // location with a non-null type loads its style. After that, the style
                            // is reloaded only when the type changes. Each reload overwrites the
                            // offsets and scales of the group just added, so within one group the
                            // last type change wins for every location in it.
                            if (locationType != currentLocationType)
                            {
                                var style = styleComponent.GetPlanStripStyle(locationType);
                                if (style == null)
                                {
                                    // A type with no plan strip style of its own uses the fallback
                                    // style's offsets and scales.
                                    style = GeotechnicalStyleDrawingUtilities.GetPlanStripFallbackValue();
                                }
                                groupedStrips.Last().XOffset = Convert.ToDouble(style.XOffset);
                                groupedStrips.Last().YOffset = Convert.ToDouble(style.YOffset);

                                sScale = Convert.ToDouble(style.StripScale);
                                tScale = Convert.ToDouble(style.TextScale);
                                groupedStrips.Last().StripScale = sScale;
                                groupedStrips.Last().TextScale = tScale;

                                currentLocationType = locationType;
                            }
                            // Headers take the group offsets as they stand at this location. A
                            // later style change in the same group does not update headers that
                            // were already added.
                            headers.Add(new PlanStripHeader(idMap[pointId], locId, redefineX, redefineY)
                            {
                                LocationType = locationType,
                                GroundLevel = groundLevel,
                                FinalDepth = finalDepth,
                                // A locked strip with a stored position gets zero offsets, so its header lines up
                                // with that position and is not shifted a second time.
                                XOffset = (DocumentManager.LockPlanStrips && hasRedefineStrip) ? 0 : groupedStrips.Last().XOffset,
                                YOffset = (DocumentManager.LockPlanStrips && hasRedefineStrip) ? 0 : groupedStrips.Last().YOffset,
                                Orientation = orientationAndInclination == null ? 90 : orientationAndInclination.Orientation,
                                Inclination = orientationAndInclination == null ? 0 : orientationAndInclination.Inclination
                            });
                            if(orientationAndInclination != null)
                            {                            
                                headers.Last().Orientation = orientationAndInclination.Orientation;
                                headers.Last().Inclination = orientationAndInclination.Inclination;
                            }
                        }
                    }
                }

                // Options are built only when at least one location was supplied. The group
                // settings are a fresh default metadata object.
                options = new PlanStripsOptions()
                {
                    Strips = groupedStrips,
                    StyleComponent = styleComponent,
                    StripHeaders = headers,
                    GroupSettings = groupSettings
                };

            }
            return options;
        }

        #region Plan Strip Group

        /// <summary>
        /// Returns the id of the plan strip point group, creating it and saving its id when none is
        /// stored or the stored group has been erased. Repeated calls therefore reuse one group.
        /// </summary>
        public static ObjectId EnsurePlanStripsGroup(PlanStripsGroupMetadata settings)
        {
            ObjectId groupId = ObjectId.Null;
            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                groupId = DocumentManager.GetPlanStripsGroupId(transaction);
                // An erased group counts as missing, so a group deleted by the user is recreated
                // rather than reused.
                if (groupId.IsNull || groupId.IsErased)
                {
                    groupId = COGOPointsManager.CreatePlanStripPointGroup(settings, transaction);
                    DocumentManager.SavePlanStripsGroupId(groupId);
                }
                transaction.Commit();
            }
            return groupId;
        }

        #endregion Plan Strip Group

        #endregion Plan Strips

    }
}
