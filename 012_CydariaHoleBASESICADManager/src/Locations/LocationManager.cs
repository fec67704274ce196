/*
 * Controls how geotechnical borehole locations appear in a Civil 3D drawing. Each location is
 * stood for by a master COGO point, whose extension dictionary holds flags for whether the
 * location, its plan block, stick and strip are visible, plus the ids of the strip and stick
 * entities drawn for it. Loading reads Location models from persistence and merges geology and
 * inclination rows into them. They become ACADLocation values carrying a plan point; one frustum
 * solid is built per stratum and grouped per location, then the COGO points are added. Show and
 * hide calls run inside a SpecialisedTransaction whose context collects erased ids, shown
 * locations and strata property sets. Refresh erases previously drawn elements, re-syncs
 * coordinates, user-defined property and style, and redraws whatever the stored flags mark
 * visible.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Common;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.GeotechnicalLayers;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.Settings;
using Cydaria.HoleBASESI_CAD.Manager.Style;
using Cydaria.HoleBASESI_CAD.Manager.Profiles;
using Cydaria.HoleBASESI_CAD.Manager.Classification;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
using Cydaria.HoleBASESI_CAD.Manager.ExtensionDictionary;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using HostApplicationServices = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices;

namespace Cydaria.HoleBASESI_CAD.Manager.Locations
{
    /// <summary>
    /// Every member is static and works only on the objects passed in or on the document and
    /// database reached through DocumentManager, so the class keeps no state of its own between
    /// calls.
    /// </summary>
    public static class LocationManager
    {
        /// <summary>
        /// Name given to the LocationGroupMetadata that GetBoreholes passes on when it draws every
        /// loaded location.
        /// </summary>
        private const string LOCATIONS = "Locations";
        /// <summary>
        /// Extension dictionary key under which AddBoreholeIdentifiersToExtensionDictionary stores
        /// the identifier xrecord on each stick solid.
        /// </summary>
        private const string BOREHOLE_XREF = "CYTEZA_Borehole";
        private const string BOREHOLE_XREF_ID = "CYTEZA_BoreholeId";
        private const string BLOCKS_LAYER = "Blocks";

        /// <summary>
        /// Hides one whole location. It switches off its plan strip when flagged, erases its drawn
        /// strip and stick entities, clears the location flag and hides the COGO point. The erased
        /// ids are then handed to the transaction context together with the location id.
        /// </summary>
        public static void HideLocation(SpecialisedTransaction<HideLocationOptions> specialisedTransaction, ACADLocation extendedLocation)
        {
            // A COGO point that is already erased cannot be opened, so such a location is skipped
            // without touching the context.
            if (extendedLocation.CogoPointId.IsErased)
            {
                return;
            }

            // Opened for read only; the private HideLocation upgrades the point itself for the one
            // property it changes.
            var point = specialisedTransaction.Transaction.GetObject(extendedLocation.CogoPointId, OpenMode.ForRead) as CogoPoint;

            // The plan strip is switched off through ProfileManager only when this location
            // records it as visible; the stick and strip ids are erased afterwards in every case.
            if (extendedLocation.IsStripVisible)
            {
                ProfileManager.ShowHidePlanStrip(
                    specialisedTransaction.Transaction, point, false);
            }

            // The private overload returns exactly what DocumentManager.RemoveEntities reported,
            // and that list is what the context receives.
            var removedEntitiesIds = HideLocation(point, specialisedTransaction.Transaction);
            specialisedTransaction.Context.AddLocationIds(removedEntitiesIds, extendedLocation.Location.LocationId);
        }

        /// <summary>
        /// Hides only the plan block of a point and stores the block visibility flag as false,
        /// without erasing any drawn entities.
        /// </summary>
        public static void HideBlock(SpecialisedTransaction<HideViewDirectionOptions> specialisedTransaction, ObjectId cogoPointId)
        {
            var point = specialisedTransaction.Transaction.GetObject(cogoPointId, OpenMode.ForWrite) as CogoPoint;

            // Always hide the block
            point.Visible = false;
            // Puts the point back to read mode once Visible is written, before the extension
            // dictionary helper receives it.
            point.DowngradeOpen();

            COGOPointsManager.SetLocationsDirectionViewVisibilityInExtensionDictionary(point, COGOPointsManager.HBSI_BLOCK_VISIBLE_XREF, false, specialisedTransaction.Transaction);
        }

        /// <summary>
        /// Erases the strip entities recorded on the point and clears its strip flag; the point
        /// itself and its stick stay as they are.
        /// </summary>
        public static void RemoveStrip(SpecialisedTransaction<HideViewDirectionOptions> specialisedTransaction, ObjectId cogoPointId)
        {
            RemoveEntitiesFromTheViewDirection(cogoPointId, COGOPointsManager.HBSI_STRIP_IDS_XREF, COGOPointsManager.HBSI_STRIP_VISIBLE_XREF, specialisedTransaction);
        }

        /// <summary>
        /// Same as RemoveStrip but with the stick keys, so only the stick solids are erased and
        /// only the stick flag is cleared.
        /// </summary>
        public static void HideStick(SpecialisedTransaction<HideViewDirectionOptions> specialisedTransaction, ObjectId cogoPointId)
        {
            RemoveEntitiesFromTheViewDirection(cogoPointId, COGOPointsManager.HBSI_STICK_IDS_XREF, COGOPointsManager.HBSI_STICK_VISIBLE_XREF, specialisedTransaction);
        }

        /// <summary>
        /// Shared body of RemoveStrip and HideStick: key names the xrecord holding the entity ids
        /// and visibilityKey the flag to clear. The removed ids go to the context without a
        /// location id, unlike HideLocation.
        /// </summary>
        private static void RemoveEntitiesFromTheViewDirection(ObjectId cogoPointId, string key, string visibilityKey, SpecialisedTransaction<HideViewDirectionOptions> specialisedTransaction)
        {
            if (cogoPointId.IsErased)
            {
                return;
            }

            var point = specialisedTransaction.Transaction.GetObject(cogoPointId, OpenMode.ForRead) as CogoPoint;
            // Returns an empty list when the point has no ids stored under key, and the context
            // then receives nothing new.
            var entitiesIds = RemoveEntityFromViewDirection(point, key, visibilityKey, specialisedTransaction.Transaction);
            specialisedTransaction.Context.AddLocationObjectIds(entitiesIds);
        }

        /// <summary>
        /// The order matters: drawn elements are erased and their id records dropped first, the
        /// location flag is cleared next, and only then is the point hidden. The point must already
        /// be open in the transaction, because it is upgraded and downgraded here.
        /// </summary>
        private static List<ObjectId> HideLocation(CogoPoint point, Transaction transaction)
        {
            // Remove visible location elements and their ids from the cogo point extension dictionary
            var removedEntitiesIds = RemoveVisibleLocationElements(point, transaction);

            // Hide location detail view direction
            COGOPointsManager.SetLocationsVisibilityInExtensionDictionary(point, false, transaction);

            // Hide the block
            point.UpgradeOpen();
            // Only the master point's own visibility changes; the block, stick and strip flags are
            // left as stored, so a later show can restore the same combination.
            point.Visible = false;
            point.DowngradeOpen();

            return removedEntitiesIds;
        }

        /// <summary>
        /// Collects strip and stick ids into one list so a single RemoveEntities call erases both.
        /// Both id records are then deleted, so the dictionary no longer lists erased objects. The
        /// visibility flags are left untouched, which is what lets a refresh redraw the same
        /// elements afterwards.
        /// </summary>
        private static List<ObjectId> RemoveVisibleLocationElements(CogoPoint point, Transaction transaction)
        {
            var entitiesIds = new List<ObjectId>();
            entitiesIds.AddRange(COGOPointsManager.GetStripIdsFromExtensionDictionary(point, transaction));
            entitiesIds.AddRange(COGOPointsManager.GetStickIdsFromExtensionDictionary(point, transaction));

            // Only the ids this call reports are returned to callers; the id records below are
            // removed regardless of that result.
            var removedEntitiesIds = DocumentManager.RemoveEntities(entitiesIds, transaction);

            COGOPointsManager.RemoveStripIdsFromExtensionDictionary(point, transaction);
            COGOPointsManager.RemoveStickIdsFromExtensionDictionary(point, transaction);

            return removedEntitiesIds;
        }

        /// <summary>
        /// Public entry for turning the plan block on; the private overload does the work inside
        /// the caller's transaction.
        /// </summary>
        public static void ShowBlock(SpecialisedTransaction<ShowStickOptions> specialisedTransaction, ACADLocation extendedLocation)
        {
            var point = specialisedTransaction.Transaction.GetObject(extendedLocation.CogoPointId, OpenMode.ForRead) as CogoPoint;
            ShowBlock(point, extendedLocation, specialisedTransaction.Transaction);
        }

        /// <summary>
        /// The block flag is stored as true even while the location is hidden, so the choice
        /// persists. The point itself is only made visible when the location is visible.
        /// </summary>
        private static void ShowBlock(CogoPoint point, ACADLocation extendedLocation, Transaction transaction)
        {
            // Show the block only if the master location is visible
            if (extendedLocation.IsLocationVisible)
            {
                point.UpgradeOpen();
                point.Visible = true;
                point.DowngradeOpen();
            }

            // Set the block visibility to visible in our COGO point xrecord
            COGOPointsManager.SetBlocksVisibilityInExtensionDictionary(point, true, transaction);
        }

        /// <summary>
        /// Builds the stick solids only when the location is visible and returns their id/stratum
        /// pairs. Otherwise it only stores the stick flag and returns null; GetLocationPropertySet
        /// turns that null into an empty list.
        /// </summary>
        private static List<ObjectIdToName> ShowStick(CogoPoint point, ACADLocation extendedLocation, double verticalExaggeration,
            Stick3dComponent stick3dComponent, LayerNamingSettings layerNamingSettings, Database database, Transaction transaction)
        {
            List<ObjectIdToName> strataPropertySet = null;
            if (extendedLocation.IsLocationVisible)
            {
                // Note that the database passed down is DocumentManager.Database, not the database
                // parameter of this method.
                strataPropertySet = AddBoreholeStick(extendedLocation, verticalExaggeration, stick3dComponent, layerNamingSettings, transaction,
                    DocumentManager.Database);

                // AddBoreholeStick refills extendedLocation.StickIds, and storing them on the
                // point lets a later hide or refresh find and erase these solids.
                COGOPointsManager.AddStickIdsToExtensionDictionary(point, extendedLocation.StickIds, transaction);
            }

            COGOPointsManager.SetStickVisibilityInExtensionDictionary(point, true, transaction);
            return strataPropertySet;
        }

        /// <summary>
        /// Public entry for showing the stick. The context supplies vertical exaggeration, stick
        /// component and layer naming settings, and it collects the resulting strata pairs against
        /// the location.
        /// </summary>
        public static void ShowStick(SpecialisedTransaction<ShowStickOptions> specialisedTransaction, ACADLocation extendedLocation)
        {
            if (extendedLocation.CogoPointId.IsErased)
            {
                return;
            }

            var point = specialisedTransaction.Transaction.GetObject(extendedLocation.CogoPointId, OpenMode.ForRead) as CogoPoint;
            var strataPropertySet = ShowStick(point, extendedLocation, specialisedTransaction.Context.VerticalExaggeration,
                specialisedTransaction.Context.Stick3dComponent, specialisedTransaction.Context.LayerNamingSettings, DocumentManager.Database, specialisedTransaction.Transaction);
            specialisedTransaction.Context.AddStrataProperySet(strataPropertySet, extendedLocation.Location);
        }

        /// <summary>
        /// Shows every element the location has flagged, applies the Location Details and Geology
        /// property sets at once for this single location, then records the location id in the
        /// context.
        /// </summary>
        public static void ShowLocation(SpecialisedTransaction<ShowLocationOptions> specialisedTransaction, ACADLocation extendedLocation)
        {
            if (extendedLocation.CogoPointId.IsErased)
            {
                return;
            }

            var point = specialisedTransaction.Transaction.GetObject(extendedLocation.CogoPointId, OpenMode.ForRead) as CogoPoint;
            var strataPropertySet = ShowLocation(point, extendedLocation, specialisedTransaction.Context, specialisedTransaction.Transaction);
            // Unlike RefreshMasterLocationsInTheDrawing, which batches property sets for all
            // points, this applies them per call, still inside the caller's open transaction.
            AddPropertySets(GetLocationPropertySet(extendedLocation.Location, strataPropertySet), strataPropertySet);
            specialisedTransaction.Context.AddLocation(extendedLocation.Location.LocationId);
        }

        /// <summary>
        /// Redraws each element whose flag on the ACADLocation is set: block, then stick, then
        /// strip. It finishes by marking the location visible in the point's dictionary, even when
        /// none of the three flags is set.
        /// </summary>
        private static List<ObjectIdToName> ShowLocation(CogoPoint point, ACADLocation extendedLocation, ShowLocationOptions options, Transaction transaction)
        {
            List<ObjectIdToName> strataPropertySet = null;
            if (extendedLocation.IsBlockVisible)
            {
                ShowBlock(point, extendedLocation, transaction);
            }

            if (extendedLocation.IsStickVisible)
            {
                strataPropertySet = ShowStick(point, extendedLocation, options.VerticalExaggeration, options.Stick3dComponent, options.LayerNamingSettings,
                    DocumentManager.Database, transaction);
            }

            if (extendedLocation.IsStripVisible)
            {
                // When ShowHidePlanStrip returns false, the location is queued on the options
                // object; the strips queued there are drawn when the options object is disposed.
                var showStrip = !ProfileManager.ShowHidePlanStrip(transaction, point, true);
                if (showStrip)
                {
                    options.AddStrip(extendedLocation);
                }
            }

            COGOPointsManager.SetLocationsVisibilityInExtensionDictionary(point, true, transaction);
            return strataPropertySet;
        }

        /// <summary>
        /// Reads the ids stored under key and, only when there are any, erases them and deletes
        /// that xrecord. The visibility flag is cleared in every case, so it reads false even when
        /// nothing had been drawn.
        /// </summary>
        private static List<ObjectId> RemoveEntityFromViewDirection(Autodesk.AutoCAD.DatabaseServices.Entity point, string key, string visibilityKey, Transaction transaction)
        {
            var entitiesIds = ExtensionDictionaryManager.GetRelatedObjectIdsFromExtensionDictionary(point, key, transaction);
            var removedEntitiesIds = new List<ObjectId>();
            if (entitiesIds.Count > 0)
            {
                removedEntitiesIds = DocumentManager.RemoveEntities(entitiesIds, transaction);
                ExtensionDictionaryManager.RemoveXRecord(key, point, transaction);
            }

            COGOPointsManager.SetLocationsDirectionViewVisibilityInExtensionDictionary(point, visibilityKey, false, transaction);
            return removedEntitiesIds;
        }

        /// <summary>
        /// Removes each master point completely: first its drawn strip and stick entities through
        /// HideLocation, then the point itself. All erased ids, including each point's own id, are
        /// collected into one collection for the caller.
        /// </summary>
        public static ObjectIdCollection RemoveMasterLocationsFromTheDrawing(List<CogoPoint> points, Transaction transaction)
        {
            var entitiesIds = new ObjectIdCollection();
            foreach (var point in points)
            {
                var removedEntitiesIds = HideLocation(point, transaction);
                foreach (var removedEntitiesId in removedEntitiesIds)
                {
                    entitiesIds.Add(removedEntitiesId);
                }

                // HideLocation leaves the point downgraded to read, so it must be upgraded again
                // before Erase.
                point.UpgradeOpen();
                point.Erase();
                entitiesIds.Add(point.ObjectId);
            }

            return entitiesIds;
        }

        /// <summary>
        /// Locks the document and redraws every location whose master point sits in the Locations
        /// master group. Each Location model is read back from its point's extension dictionary
        /// rather than reloaded from persistence.
        /// </summary>
        public static void RefreshAllMasterLocationsInTheDrawing()
        {
            using (DocumentManager.Document.LockDocument())
            {
                List<ObjectId> entityIdsToErase = null;
                using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
                {
                    var points = COGOPointsManager.GetMasterPointNumbers(MasterGroupType.Locations, transaction);
                    // The null-conditional check covers both a null and an empty result; the
                    // transaction is committed either way.
                    if (points?.Length > 0)
                    {
                        var locations = new List<Location>(points.Length);
                        for (var i = 0; i < points.Length; i++)
                        {
                            // Each point is opened for write because the refresh may change its
                            // coordinates, user-defined property and styles.
                            var point = transaction.GetObject(COGOPointsManager.Points.GetPointByPointNumber(points[i]), OpenMode.ForWrite) as CogoPoint;
                            locations.Add(COGOPointsManager.GetLocationFromExtensionDictionary(point, transaction));
                        }

                        entityIdsToErase = RefreshMasterLocationsInTheDrawing(locations, transaction);
                    }

                    transaction.Commit();
                }

                // Memory for erased objects is reclaimed only after the transaction has committed
                // and only when a refresh actually ran.
                if (entityIdsToErase != null)
                {
                    DocumentManager.ReclaimMemoryFromErasedObjects(entityIdsToErase);
                }
            }
        }

        /// <summary>
        /// Reloads the given locations from persistence, with their geology and inclination rows
        /// merged in, and refreshes their master points within the caller's transaction.
        /// </summary>
        public static List<ObjectId> UpdateMasterLocationsInTheDrawing(HashSet<Guid> locationIds, Transaction transaction)
        {
            var boreholesModel = GetBoreholesModel(locationIds);
            return RefreshMasterLocationsInTheDrawing(boreholesModel, transaction);
        }

        /// <summary>
        /// Refreshes the master points matching the given locations and returns the ids of all
        /// strip and stick entities it erased, so the caller can reclaim them after commit. Hidden
        /// locations are not redrawn, but their style is still synced and they still pass through
        /// the property set collection.
        /// </summary>
        public static List<ObjectId> RefreshMasterLocationsInTheDrawing(IList<Location> locations, Transaction transaction)
        {
            var points = COGOPointsManager.RefreshMasterLocationModels(locations, transaction);
            List<ObjectId> entityIdsToErase = new List<ObjectId>();
            var verticalExaggeration = Settings.Settings.VerticalExaggeration;
            var stick3dComponent = DocumentManager.Get3dStickComponent();
            var planPointComponent = DocumentManager.GetPlanPointComponent();
            var planPointStyle = GeotechnicalStyleDrawingUtilities.GetPlanPointStyles(planPointComponent);

            var drawingOptions = new ShowLocationOptions();
            // The master point group's default style is updated once, before any point is
            // processed.
            COGOPointsManager.UpdateMasterPointGroupDefaultStyle(planPointStyle.DefaultStyle, transaction);

            // Supplies the user-defined property that UpdatePointUDPs compares against each
            // location's id.
            var udps = ClassificationManager.CreateBoreholeGroupClassification();

            var strataPropertySets = new List<PropertySetMap>();
            var strataNames = new List<ObjectIdToName>();
            foreach (var point in points)
            {
                var acadLocation = COGOPointsManager.GetACADLocationFromTheDrawing(point, verticalExaggeration, transaction);
                List<ObjectIdToName> strataPropertySet = null;

                // Only locations flagged visible have their old elements erased and redrawn;
                // hidden ones keep strataPropertySet null and so add no property sets.
                if (COGOPointsManager.GetLocationsVisibilityInExtensionDictionary(point, transaction))
                {
                    entityIdsToErase.AddRange(RemoveVisibleLocationElements(point, transaction));

                    // Coordinates and the location id property are synced before ShowLocation, so
                    // any stick drawn next uses the refreshed model.
                    UpdatePointCoordinates(point, acadLocation, transaction);
                    UpdatePointUDPs(point, acadLocation, udps, transaction);

                    strataPropertySet = ShowLocation(point, acadLocation, drawingOptions, transaction);
                    drawingOptions.AddLocation(acadLocation.Location.LocationId);
                }

                strataPropertySets.AddRange(GetLocationPropertySet(acadLocation.Location, strataPropertySet));
                if (strataPropertySet?.Count > 0)
                {
                    strataNames.AddRange(strataPropertySet);
                }

                UpdatePointStyle(point, acadLocation, planPointStyle, transaction);
            }

            // The strips queued while the locations were shown are drawn now.
            drawingOptions.Dispose();

            // Both calls run while the caller's transaction is still open; AddMissingHatches
            // starts its own transaction from the document's transaction manager.
            AddMissingHatches(stick3dComponent);
            AddPropertySets(strataPropertySets, strataNames);
            return entityIdsToErase;
        }

        /// <summary>
        /// Picks the point and label style set for the location's type and writes each one only
        /// when it differs from the current value, so unchanged points are not modified.
        /// </summary>
        private static void UpdatePointStyle(CogoPoint point, ACADLocation acadLocation, PlanPointStyle planPointStyle, Transaction transaction)
        {
            var setStyle = planPointStyle.GetSetStyle(acadLocation.Location.LocationType);
            if (point.StyleId != setStyle.PointStyle)
            {
                point.StyleId = setStyle.PointStyle;
            }

            if (point.LabelStyleId != setStyle.LabelStyle)
            {
                point.LabelStyleId = setStyle.LabelStyle;
            }
        }

        /// <summary>
        /// Writes the location id into the point's user-defined property only when the stored value
        /// differs from it.
        /// </summary>
        private static void UpdatePointUDPs(CogoPoint point, ACADLocation acadLocation, GroupClassificationProperties udps, Transaction transaction)
        {
            if (!point.GetUDPValue(udps.LocationId).Equals(acadLocation.Location.LocationId))
            {
                point.SetUDPValue(udps.LocationId, acadLocation.Location.LocationId);
            }
        }

        /// <summary>
        /// Copies X, Y and Z of the ACADLocation's plan point, which MakeBoreholeFromLocation
        /// builds from easting, northing and ground level. Each value is written only when it
        /// differs by exact comparison.
        /// </summary>
        private static void UpdatePointCoordinates(CogoPoint point, ACADLocation extendedLocation, Transaction transaction)
        {
            if (point.Easting != extendedLocation.Point.X)
            {
                point.Easting = extendedLocation.Point.X;
            }

            if (point.Northing != extendedLocation.Point.Y)
            {
                point.Northing = extendedLocation.Point.Y;
            }

            if (point.Elevation != extendedLocation.Point.Z)
            {
                point.Elevation = extendedLocation.Point.Z;
            }
        }

        /// <summary>
        /// Loads the given locations from persistence and draws them as new sticks and master COGO
        /// points, grouped under the supplied metadata.
        /// </summary>
        public static void InsertMasterLocationsToTheDrawing(ICollection<Guid> locationsIds, LocationGroupMetadata settings)
        {
            var boreholesModel = GetBoreholesModel(locationsIds);
            DrawBoreholesInPlanView(boreholesModel, settings);
        }

        /// <summary>
        /// Loads locations for the location groups selected in the document, creates a layer
        /// filter, draws them, and zooms to extents only when at least one location was loaded.
        /// </summary>
        public static void GetBoreholes()
        {
            var settings = new LocationGroupMetadata(LOCATIONS);
            // Stays null when DocumentManager reports no selected groups, and that null is passed
            // straight through to GetBoreholesModel.
            List<Guid> locationIds = null;

            var selectedGroupIds = DocumentManager.GetLocationGroups();
            if (selectedGroupIds != null)
            {
                locationIds = LocationPersistance.GetFilteredLocationIds(selectedGroupIds);
            }

            var locations = GetBoreholesModel(locationIds);

            Common.Layer.CreateLayerFilter();

            DrawBoreholesInPlanView(locations, settings);

            if (locations.Count > 0)
            {
                DocumentManager.ZoomToExtents();
            }
        }

        /// <summary>
        /// Builds Location models from three separate persistence queries that use the same id list
        /// and group filter. Geology and inclination rows are merged into each borehole by
        /// advancing two cursors in step with the borehole list. A row is attached only while its
        /// LocationId equals the current borehole's Id, so the merge relies on all three lists
        /// arriving in the same location order.
        /// </summary>
        public static IList<Location> GetBoreholesModel(ICollection<Guid> locationIds = null)
        {
            string geologyCodeProperty = null;
            // The document is locked only for reading the band-by property; the persistence
            // queries run outside the lock.
            using (DocumentManager.Document.LockDocument())
            {
                geologyCodeProperty = DocumentManager.GetBandByProperty();
            }

            if (string.IsNullOrWhiteSpace(geologyCodeProperty))
            {
                Log.Error("[3D Sticks on downloading data] Something went wrong. Null band by property has been retrieved, will default to GEOLOGY_CODE");
                geologyCodeProperty = "uui_GeologyCode";
            }

            var boreholes = LocationPersistance.GetBoreholes(locationIds, DocumentManager.SelectedLocationGroupsFilter);
            var geologies = LocationPersistance.GetGeologies(geologyCodeProperty, locationIds, DocumentManager.SelectedLocationGroupsFilter);
            var inclinationAndOrientation = LocationPersistance.GetInclinationsAndOrientations(locationIds, DocumentManager.SelectedLocationGroupsFilter);

            if (boreholes.Count > 0)
            {
                var geologyIndex = 0;
                var inclinationAndOrientationIndex = 0;
                foreach (var borehole in boreholes)
                {
                    // A null LocationId becomes an empty string, so later ToString and
                    // ReplaceInvalidChars calls on it have a value.
                    if (borehole.LocationId == null)
                    {
                        borehole.LocationId = string.Empty;
                    }

                    // A blank type is replaced by Constants.NULL_TYPE, so style and stick lookups
                    // keyed by location type still get a key.
                    if (string.IsNullOrWhiteSpace(borehole.LocationType))
                    {
                        borehole.LocationType = Constants.NULL_TYPE;
                    }

                    // Consecutive rows of the same Type are merged into the last stratum by
                    // extending its Base. For example, Clay with base 2.0 followed by Clay with
                    // base 3.5 gives one Clay stratum whose top is the first row's and whose base
                    // is 3.5. A different Type starts a new stratum.
                    while ((geologyIndex < geologies.Count) && borehole.Id.Equals(geologies[geologyIndex].LocationId))
                    {
                        if ((borehole.Geologies.Count > 0) && (borehole.Geologies.Last().Type == geologies[geologyIndex].Type))
                        {
                            if (geologies[geologyIndex].Base > borehole.Geologies.Last().Base)
                            {
                                borehole.Geologies.Last().Base = geologies[geologyIndex].Base;
                            }
                        }
                        else
                        {
                            borehole.Geologies.Add(geologies[geologyIndex]);
                        }

                        geologyIndex++;
                    }

                    // Inclination rows are appended as they come, with no merging; a row whose
                    // LocationId matches no borehole at the cursor stops this loop for every later
                    // borehole.
                    while ((inclinationAndOrientationIndex < inclinationAndOrientation.Count) && borehole.Id.Equals(inclinationAndOrientation[inclinationAndOrientationIndex].LocationId))
                    {
                        borehole.InclinationAndOrientations.Add(inclinationAndOrientation[inclinationAndOrientationIndex]);
                        inclinationAndOrientationIndex++;
                    }
                }
            }

            return boreholes;
        }

        /// <summary>
        /// Collects each distinct location type once; a null type is stored like any other value.
        /// </summary>
        private static HashSet<string> GetLocationTypes(IList<Location> locations)
        {
            var uniqueLocationTypes = new HashSet<string>();

            foreach (var location in locations)
            {
                if (!uniqueLocationTypes.Contains(location.LocationType))
                {
                    uniqueLocationTypes.Add(location.LocationType);
                }
            }

            return uniqueLocationTypes;
        }

        public static List<ACADLocation> GetLocationsAsBoreholes(IList<Location> locations, double verticalExaggeration)
        {
            // One ACADLocation per input location, in the same order, so callers can pair results
            // with inputs by index.
            var ACADLocations = new List<ACADLocation>(locations.Count);
            foreach (var location in locations)
            {
                ACADLocations.Add(MakeBoreholeFromLocation(location, verticalExaggeration));
            }

            return ACADLocations;
        }

        /// <summary>
        /// Builds the plan point from easting, northing and ground level, each converted to double;
        /// the verticalExaggeration argument is not read here.
        /// </summary>
        public static ACADLocation MakeBoreholeFromLocation(Location location, double verticalExaggeration)
        {
            return new ACADLocation(
                location,
                new Point3d(Convert.ToDouble(location.Easting),
                Convert.ToDouble(location.Northing),
                Convert.ToDouble(location.GroundLevel)));
        }
        /// <summary>
        /// Draws the sticks first, which fills each borehole's StickIds, and then adds the master
        /// COGO points from the same ACADLocation objects inside one committed transaction.
        /// </summary>
        private static void DrawBoreholesInPlanView(IList<Location> locations, LocationGroupMetadata settings)
        {
            Log.Debug(string.Format("Start adding Boreholes to the Plan view"));
            HashSet<string> locationTypes = GetLocationTypes(locations);
            var verticalExaggeration = Settings.Settings.VerticalExaggeration;
            var boreholes = GetLocationsAsBoreholes(locations, verticalExaggeration);

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // DrawBoreholeSticks opens and commits its own transaction while this one is still
                // open.
                DrawBoreholeSticks(boreholes);
                COGOPointsManager.AddMasterCOGOPoints(boreholes, settings);
                transaction.Commit();
            }

            Log.Debug(string.Format("End adding Boreholes to the Plan view"));
        }

        /// <summary>
        /// Builds the stick solids for every borehole in one transaction. After commit it creates
        /// any missing hatch styles and attaches Location Details and Geology property sets to
        /// every solid it created.
        /// </summary>
        private static void DrawBoreholeSticks(List<ACADLocation> boreholes)
        {
            Log.Debug(string.Format("Start adding Sticks for Boreholes"));
            var verticalExaggeration = Settings.Settings.VerticalExaggeration;
            var stick3dComponent = DocumentManager.Get3dStickComponent();
            var layerNamingSettings = DocumentManager.GetLayerNamingSettings();
            var database = DocumentManager.Database;
            var strataPropertySets = new List<PropertySetMap>();
            var strataNames = new List<ObjectIdToName>();

            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                foreach (var borehole in boreholes)
                {
                    var names = AddBoreholeStick(borehole, verticalExaggeration, stick3dComponent, layerNamingSettings, transaction,
                        database);
                    strataPropertySets.AddRange(GetLocationPropertySet(borehole.Location, names));
                    strataNames.AddRange(names);
                }

                transaction.Commit();
            }

            AddMissingHatches(stick3dComponent);
            AddPropertySets(strataPropertySets, strataNames);
            Log.Debug(string.Format("End adding Sticks for Boreholes"));
        }

        /// <summary>
        /// Applies two independent property set stages to the working database. A
        /// PropertySetException in either stage is logged and swallowed, so a failure in the
        /// Location Details stage does not stop the Geology stage. Other exception types propagate
        /// to the caller.
        /// </summary>
        public static void AddPropertySets(List<PropertySetMap> locationPropertySets, List<ObjectIdToName> geologyPropertySets)
        {
            // Set the property if applicable
            if (locationPropertySets?.Count > 0)
            {
                try
                {
                    PropertySetBuilder.EnsureLocationDetailsPropertySetDefinitionExists(HostApplicationServices.WorkingDatabase);
                    var properties = PropertySetBuilder.GetLocationProperties();
                    var propertySetManager = new PropertySetManager(HostApplicationServices.WorkingDatabase, "Location Details");
                    // Each PropertySetMap names one stick solid, and the location fields are
                    // written onto that solid.
                    propertySetManager.SetProperties(properties, locationPropertySets);
                }
                catch (PropertySetException)
                {
                    Log.Error("Failed to Set Location Details Property");
                }
            }

            // Set the geology property if applicable
            if (geologyPropertySets?.Count > 0)
            {
                try
                {
                    PropertySetBuilder.EnsureGeologyPropertySetDefinitionExists(HostApplicationServices.WorkingDatabase);
                    var propertySetManager = new PropertySetManager(HostApplicationServices.WorkingDatabase, "Geology");
                    // Writes each pair's stratum type into the Code property of the solid with the
                    // matching id.
                    propertySetManager.SetProperty(geologyPropertySets, "Code");
                }
                catch (PropertySetException)
                {
                    Log.Error("Failed to Set Geology Property");
                }
            }
        }

        /// <summary>
        /// Returns one Location Details map per stick solid, all built from the same location:
        /// three strata solids give three maps. A null map list gives an empty result.
        /// </summary>
        public static List<PropertySetMap> GetLocationPropertySet(Location location, List<ObjectIdToName> geologyPropertySetMap)
        {
            var locationPropertySets = new List<PropertySetMap>();
            if (geologyPropertySetMap != null)
            {
                // Add the Location details property set to each geology strata
                foreach (var generatedStrata in geologyPropertySetMap)
                {
                    var locationPropertySetMap = PropertySetBuilder.GetLocationPropertySet(generatedStrata.Id, location);
                    locationPropertySets.Add(locationPropertySetMap);
                }
            }

            return locationPropertySets;
        }

        /// <summary>
        /// Does nothing when no stick component was resolved or it recorded no missing hatch
        /// styles; otherwise creates them in a transaction of its own.
        /// </summary>
        private static void AddMissingHatches(Stick3dComponent stickComponent)
        {
            if (stickComponent != null)
            {
                if (stickComponent.MissingStyles?.Count > 0)
                {
                    using (var transaction = DocumentManager.Document.TransactionManager.StartTransaction())
                    {
                        GeotechnicalHatchManager2.CreateMissingHatches(stickComponent.MissingStyles, transaction);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// For equal factors it returns the library scaling about centrePoint. Otherwise it builds
        /// a row-major 4x4 matrix with the factors on the diagonal and the centre coordinates as
        /// the translation column. For example, x=2, y=z=1 and centre (10,0,0) map the point
        /// (1,0,0) to (12,0,0).
        /// </summary>
        public static Matrix3d ScaleMatrix(double x, double y, double z, Point3d centrePoint)
        {
            if ((x == y) && (x == z))
            {
                return Matrix3d.Scaling(x, centrePoint);
            }
            else
            {
                double[] mat = {
                    x, 0.0, 0.0, centrePoint.X,
                    0.0, y, 0.0, centrePoint.Y,
                    0.0, 0.0, z, centrePoint.Z,
                    0.0, 0.0, 0.0, 1.0 };
                return new Matrix3d(mat);
            }
        }

        /// <summary>
        /// Creates one frustum solid per stratum of positive thickness in model space, positioned
        /// below the collar and rotated for inclination and orientation. All solids are gathered
        /// into a new named group. It returns an id/stratum-type pair for each solid and leaves the
        /// new ids in borehole.StickIds.
        /// </summary>
        private static List<ObjectIdToName> AddBoreholeStick(ACADLocation borehole, double exaggeration,
            Stick3dComponent stick3dComponent, LayerNamingSettings layerNamingSettings, Transaction transaction, Database database)
        {
            var names = new List<ObjectIdToName>();
            var groupDictionary = (DBDictionary)transaction.GetObject(database.GroupDictionaryId, OpenMode.ForWrite);
            // The group is named after the location id with invalid characters replaced by
            // underscores, and it is filed in the group dictionary under that name with a "Stick_"
            // prefix.
            var locationId = Utilities.ReplaceInvalidChars(borehole.Location.LocationId.ToString(), "_");
            var group = new Group(locationId, true);
            groupDictionary.SetAt("Stick_" + locationId, group);
            transaction.AddNewlyCreatedDBObject(group, true);

            var ids = new ObjectIdCollection();
            var materialDictionary = (DBDictionary)transaction.GetObject(database.MaterialDictionaryId, OpenMode.ForRead);
            var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
            var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);


            double actualExaggeration = exaggeration;

            var geologyStyle = stick3dComponent.GetStickStyle(borehole.Location.LocationType);
            // Half the style diameter is used as the frustum radius, so a diameter of 0.3 gives a
            // radius of 0.15.
            double stickDiameter = Convert.ToDouble(geologyStyle.Diameter / 2);

            // 3D sticks with no geology are given a default unknown value
            var unknown = "Unknown";
            var unknownLayer = Settings.Settings.GetNameWithPrefix(unknown);

            var inclination = Convert.ToDouble(borehole.Location.Inclination);
            inclination = ResolveInclination(Convert.ToDouble(borehole.Location.Inclination));

            var inclinationInRadians = inclination.ToRadians();
            const double INVERSE_TO_NORTH = (Math.PI / 2);
            // Turns the inclination into a rotation about the X axis: an inclination of 90 gives 0
            // radians, and 60 gives 30 degrees.
            inclinationInRadians = INVERSE_TO_NORTH - inclinationInRadians;

            if (actualExaggeration != 1)
            {
                // With exaggeration 1 the angle and length factor are used unchanged; any other
                // factor recomputes both from the deepest stratum.
                UpdatedInclinationAndExaggeration(ref inclinationInRadians, ref actualExaggeration, inclination, borehole);
            }

            // Need to adjust for rotation from north to east on anticlockwise rotation having an orientation of 0-360.
            var orientation = Convert.ToDouble(borehole.Location.InclinedOrientation);
            // Example: an orientation of 90 becomes a rotation of -π/2 about the Z axis through
            // the collar.
            var orientationInRadians = -orientation.ToRadians();

            // The collar's Z is scaled by the requested exaggeration, not by actualExaggeration,
            // so all strata hang from the same exaggerated ground level.
            var originalPoint = new Point3d(borehole.Point.X, borehole.Point.Y, (borehole.Point.Z * exaggeration));
            // Cleared so StickIds lists only the solids built by this call, and is used later to
            // find and erase them.
            borehole.StickIds.Clear();

            foreach (var geology in borehole.Location.Geologies)
            {
                var height = geology.Base - geology.Top;
                // Strata with zero or negative thickness produce no solid and no property set
                // pair.
                if (height > decimal.Zero)
                {
                    var solid = new Solid3d();
                    // CreateFrustum builds the solid centred on the origin along Z, so it must
                    // then be moved to its depth.
                    solid.CreateFrustum(Convert.ToDouble(height) * actualExaggeration, stickDiameter, stickDiameter, stickDiameter);
                    solid.TransformBy(Matrix3d.Displacement(originalPoint - Point3d.Origin));
                    // Shifts the centre down by half the thickness plus the top depth. Example:
                    // top 2, base 5, exaggeration 1, collar Z 100 puts the centre at 96.5, so the
                    // solid spans Z 98 to 95.
                    solid.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, (Convert.ToDouble(height) * -0.5 - Convert.ToDouble(geology.Top)) * actualExaggeration)));

                    // Inclination 90 is treated as vertical and gets no rotation at all. Otherwise
                    // it is tilted about X through the collar, then turned about Z when the
                    // orientation is not 0.
                    if (inclination != 90)
                    {
                        solid.TransformBy(Matrix3d.Rotation(inclinationInRadians, Vector3d.XAxis, originalPoint));
                        if (orientation != 0)
                        {
                            solid.TransformBy(Matrix3d.Rotation(orientationInRadians, Vector3d.ZAxis, originalPoint));
                        }
                    }

                    string stickDimensions = null;
                    // Without layer naming settings the legacy layer naming is used. With settings
                    // where IsStrataSet is true, only the layer is set. Otherwise the layer is set
                    // and the material and colour come from the stratum's geotechnical hatch.
                    if (layerNamingSettings == null || !layerNamingSettings.IsSet)
                    {
                        stickDimensions = GetLegacyLayerName(stick3dComponent, transaction, unknown, unknownLayer, geology);
                    }
                    else
                    {
                        if (layerNamingSettings.IsStrataSet)
                        {
                            stickDimensions = GetLayerName(stick3dComponent, layerNamingSettings, transaction, geology);
                        }
                        else
                        {
                            stickDimensions = GetLayerName(stick3dComponent, layerNamingSettings, transaction, geology);
                            var materialName = stick3dComponent.GetLayerMaterialFromGeotechnicalHatch(geology.Type);
                            if (!string.IsNullOrWhiteSpace(materialName))
                            {
                                // The material is assigned only when the material dictionary
                                // already holds that name; otherwise it is logged and the solid
                                // keeps its default.
                                if (materialDictionary.Contains(materialName))
                                {
                                    solid.Material = materialName;
                                }
                                else
                                {
                                    Log.Information("[Location Manager] '{0}' material for '{1}' could not be found", materialName, geology.Type);
                                }
                            }

                            var colourNumber = stick3dComponent.GetLayerColourFromGeotechnicalHatch(geology.Type);
                            solid.Color = ColourManager.GetAcadColour(colourNumber);
                        }
                    }

                    solid.Layer = stickDimensions;
                    var newId = modelSpace.AppendEntity(solid);
                    transaction.AddNewlyCreatedDBObject(solid, true);
                    ids.Add(solid.ObjectId);

                    // Tags each solid with the location's database id, location id and the Stick
                    // view, so the solid can be traced back to its location.
                    AddBoreholeIdentifiersToExtensionDictionary(solid, borehole.Location, LocationView.Stick, transaction);
                    borehole.StickIds.Add(newId);
                    borehole.IsStickVisible = true;

                    // Store the OID and the Type to pass back in propertySet
                    names.Add(new ObjectIdToName(newId, geology.Type));
                }
            }

            // All solids are added to the group in one call at index 0 after the loop.
            group.InsertAt(0, ids);
            return names;
        }

        /// <summary>
        /// Takes the layer name from the layer naming settings for the stratum type and makes sure
        /// that layer exists, using the type as its strata source.
        /// </summary>
        private static string GetLayerName(Stick3dComponent stick3dComponent, LayerNamingSettings layerNamingSettings, Transaction transaction, Geology geology) 
        { 
            var layerName = layerNamingSettings.GetValidModelBoreholeLayerName(geology.Type);

            string strataSource = geology.Type;
            Common.Layer.Ensure(layerName, strataSource, stick3dComponent, transaction);
            return layerName;
        }

        /// <summary>
        /// The layer name is the stratum type with invalid characters replaced and the settings
        /// prefix added. A type that is blank after replacement falls back to the prefixed
        /// "Unknown" layer, and then "Unknown" is also the key used for the layer colour.
        /// </summary>
        private static string GetLegacyLayerName(Stick3dComponent stick3dComponent, Transaction transaction, string unknown, string unknownLayer, Geology geology)
        {
            var colour = geology.Type;
            string validationLayer = Utilities.ReplaceInvalidChars(geology.Type, "_");
            if (string.IsNullOrWhiteSpace(validationLayer))
            {
                colour = unknown;
                validationLayer = unknownLayer;
            }
            else
            {
                validationLayer = Settings.Settings.GetNameWithPrefix(validationLayer);
            }

            Common.Layer.Ensure(validationLayer, colour, stick3dComponent, transaction);
            return validationLayer;
        }

        /// <summary>
        /// Ensures inclination has a value between 0-360.
        /// </summary>
        /// <param name="inclination">The inclination of the borehole.</param>
        /// <returns>The inclination between 0-360.</returns>
        private static double ResolveInclination(double inclination)
        {
            // Removes whole turns toward zero and keeps the sign: 450 gives 90, 720 gives 0 and
            // -450 gives -90.
            var numberOfSpins = inclination > 0 ?
             (int)Math.Floor(inclination / 360) :
             (int)Math.Ceiling(inclination / 360);

            if (numberOfSpins != 0)
            {
                inclination -= (360 * numberOfSpins);
            }

            return inclination;
        }

        /// <summary>
        /// Recomputes the rotation angle and the length factor so an inclined stick stretched by
        /// vertical exaggeration keeps its base at the exaggerated depth. It works only from the
        /// deepest stratum's base. Both values are passed by reference and replace the caller's
        /// values.
        /// </summary>
        private static void UpdatedInclinationAndExaggeration(ref double inclinationInRadians, ref double actualExaggeration, double inclination, ACADLocation borehole)
        {
            // if our inclination is 0 or 180, the actual exaggeration is always being 1
            if (((inclination == 0) || (inclination == 180)) || (inclination == -180))
            {
                // For these inclinations the caller's exaggeration is replaced by 1 and the angle
                // is left unchanged.
                actualExaggeration = 1;
                return;
            }

            // These are three inclinations we have to check fot to know which direction this stick is pointing
            var isVertical = ((inclination != 90) && (inclination != -90)) && ((inclination != 270) && (inclination != -270));

            if (isVertical && borehole.Location.Geologies.Count > 0)
            {
                // Getting the origin which will always be the same no matter the inclination
                Point3d originPoint = new Point3d(borehole.Point.X, borehole.Point.Y, 0);

                // Getting the last geological strata from the list of geological strata, we need to calculate for that one only
                var baseValue = borehole.Location.Geologies.Last().Base;
                if (baseValue > decimal.Zero)
                {
                    // Inclination vector for both Points
                    Point3d inclineVectorPoint = new Point3d(originPoint.X, originPoint.Y, Convert.ToDouble(baseValue));
                    // Example: inclination 60 gives an angle of 30 degrees; a base of 10 rotated
                    // about X moves 5 in -Y and sits 8.66 above the origin.
                    Point3d matrixRotatedPoint = inclineVectorPoint.TransformBy(Matrix3d.Rotation(inclinationInRadians, Vector3d.XAxis, originPoint));

                    var Zvalue = matrixRotatedPoint.Z * actualExaggeration;
                    Point3d matrixRotatedPointExaggerated = new Point3d(matrixRotatedPoint.X, matrixRotatedPoint.Y, Zvalue);

                    // Calculate and set our new ExaggerationFactor
                    actualExaggeration = matrixRotatedPointExaggerated.DistanceTo(originPoint) / Convert.ToDouble(baseValue);

                    // Calculate the tangent from opposite and adjacent sides
                    inclinationInRadians = (Math.Atan((inclineVectorPoint.Y - matrixRotatedPoint.Y) / Zvalue));

                    // For inclinations above 180, or between -180 and 0, π is subtracted from the
                    // recomputed angle.
                    if (inclination > 180 || (inclination < 0 && inclination > -180))
                    {
                        inclinationInRadians = inclinationInRadians - Math.PI;
                    }
                }
            }
        }

        private static void AddBoreholeStrip(ACADLocation borehole, double exaggeration, PlanStrip2dComponent strip2dComponent, Transaction transaction, Database database)
        {
        }


        /// <summary>
        /// Returns the angle of the vector from pt1 to pt2 measured on the plane through the
        /// current UCS origin whose normal is the world X axis.
        /// </summary>
        public static double AngleOnXPlane(Point3d pt1, Point3d pt2)
        {
            var matrix = DocumentManager.Editor.CurrentUserCoordinateSystem;
            var cs = matrix.CoordinateSystem3d;

            var plane = new Plane(cs.Origin, Vector3d.XAxis);

            return (pt2 - pt1).AngleOnPlane(plane);
        }

        /// <summary>
        /// Stores three text values on the entity under BOREHOLE_XREF: the location's database Id,
        /// its LocationId and the name of the view.
        /// </summary>
        private static void AddBoreholeIdentifiersToExtensionDictionary(DBObject entity, Location location,
            LocationView locationView, Transaction transaction)
        {
            var resbuf = ExtensionDictionaryManager.CreateXRecord(new[] {
                new TypedValue((int)DxfCode.Text, location.Id.ToString()),
                new TypedValue((int)DxfCode.Text, location.LocationId.ToString()),
                new TypedValue((int)DxfCode.Text, locationView.ToString()),
                });

            ExtensionDictionaryManager.AddXRecord(BOREHOLE_XREF, entity, resbuf, transaction);
        }

        /// <summary>
        /// Zooms to the COGO point together with every block, strip and stick id the location
        /// holds; null and erased ids are filtered out before zooming.
        /// </summary>
        public static void ZoomToLocation(ACADLocation location)
        {
            var entitiesId = new List<ObjectId>
            {
                location.CogoPointId
            };

            entitiesId.AddRange(location.BlockIds);
            entitiesId.AddRange(location.StripIds);
            entitiesId.AddRange(location.StickIds);

            ZoomToEntities(entitiesId.ToArray());
        }

        /// <summary>
        /// Saves the current implied selection, replaces it with the target ids, zooms to that
        /// selection, then restores the saved selection. Zoom exceptions are logged and not
        /// rethrown, so the restore step always runs. When there was no prior selection, null is
        /// passed back.
        /// </summary>
        private static void ZoomToEntities(ObjectId[] objIds)
        {
            var editor = AcadApp.DocumentManager.MdiActiveDocument.Editor;
            var selectionResult = editor.SelectImplied();
            ObjectId[] currentSelection = null;
            if (selectionResult.Status == PromptStatus.OK)
            {
                currentSelection = selectionResult.Value.GetObjectIds();
            }

            objIds = objIds.Where(x => !x.IsNull && !x.IsErased).ToArray();
            editor.SetImpliedSelection(objIds);

            try
            {
                Utils.ZoomObjects(true);
            }
            catch (Exception e)
            {
                Log.Error("Zoom to selected entities has thrown an exception: ", e);
            }

            editor.SetImpliedSelection(currentSelection);
        }
    }
}
