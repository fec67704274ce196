/*
 * Writes chosen geotechnical objects from the active drawing into a new DWG at a given path, then
 * opens that file. Export collects object ids for each enabled option: plan boreholes become
 * temporary block references exploded from cloned COGO points, model boreholes use each location's
 * stick ids, and fence diagrams come from alignment metadata. The ids are wblock-cloned into a
 * fresh database that is saved to the path. The temporary block references are then erased from
 * the source drawing, whether or not the copy worked. On success the new file is opened and made
 * active, and a one-shot DocumentActivated handler zooms it to extents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HoleBASESI_CAD.Manager;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Manager.Extensions;
using Cydaria.HoleBASESI_CAD.Manager.Fences;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.PropertySets;
using Cydaria.HoleBASESI_CAD.Manager.Strata;
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;
using Cydaria.HoleBASESI_CAD.Resources;




using SurfaceStyle = Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    public class StrataExportManager
    {
        public static bool Export(StrataExportOptions options)
        {
            // These lists stay null when their option is off or nothing is found; allObjectIds
            // gathers everything that will be copied.
            List<ObjectId> fenceIds = null;
            List<ObjectId> blockRefIds = null;
            List<ObjectId> planPoints = null;
            List<ObjectId> strataPoints = null;
            List<ObjectId> allObjectIds = new List<ObjectId>();
            List<ACADLocation> cogoLocations = null;

            if (options.PlanBoreholes)
            {
                // One GetBoreholes call fills both out lists, so a later model-borehole step can
                // reuse strataPoints without querying the drawing again.
                cogoLocations = GetBoreholes(out planPoints, out strataPoints);
                // Block references are built only when at least one plan point exists, so no
                // temporary entities are created for an empty drawing.
                blockRefIds = planPoints?.Count > 0 ? GetBlockReferenceIds(cogoLocations) : null;
                if (blockRefIds?.Count > 0)
                {
                    allObjectIds.AddRange(blockRefIds);
                }
            }

            if (options.ModelBoreholes)
            {
                // cogoLocations is null only when PlanBoreholes was off, so boreholes are fetched
                // at most once per export.
                if (cogoLocations == null)
                {
                    cogoLocations = GetBoreholes(out planPoints, out strataPoints);
                }
                if (strataPoints != null)
                {
                    allObjectIds.AddRange(strataPoints);
                }
            }

            if (options.FenceDiagrams)
            {
                fenceIds = GetFenceIds();
                if (fenceIds != null)
                {
                    allObjectIds.AddRange(fenceIds);
                }
            }

            var success = false;
            // When no option produced any ids, no file is written and Export returns false.
            if (allObjectIds.Count > 0)
            {
                //Create a new database and just copy across the entities we want
                try
                {
                    // Creates a default empty drawing with no document attached, so the copy never
                    // touches the open document set.
                    using (var newDb = new Database(true, true))
                    {
                        CopyEntities(newDb, Application.DocumentManager.MdiActiveDocument.Database,
                            new ObjectIdCollection(allObjectIds.ToArray()));
                        newDb.SaveAs(options.Path, DwgVersion.Newest);
                    }

                    success = true;
                }
                catch (System.Exception ex)
                {
                    // A failure is only logged, and success stays false, so the target file is not
                    // opened.
                    Log.Error(
                        "Failed to copy '{0}' geotechnical objects from '{1}' to '{2}'. Exception: '{3}'", allObjectIds.Count,
                        DocumentManager.Document.Name, options.Path, ex);
                }
            }

            // This clean-up runs after the copy attempt, whether or not it succeeded, because the
            // block references were added to the current drawing only so they could be exported.
            if (blockRefIds?.Count > 0)
            {
                //We need to first copy all the entities because we create new ones.
                List<ObjectId> idsRemoved = null;
                using (var transaction = new NestedAcadTransaction())
                {
                    idsRemoved = DocumentManager.RemoveEntities(blockRefIds, transaction);
                }

                // The erased ids are passed on only after the removal transaction has been
                // disposed.
                DocumentManager.ReclaimMemoryFromErasedObjects(idsRemoved);
            }


            if (success)
            {
                // The final false argument opens the exported file for editing rather than
                // read-only.
                var exportedDocument = DocumentCollectionExtension.Open(Application.DocumentManager,
                    options.Path, false);
                //Need to set the active document, otherwise AutoCAD can't zoom to extents in this viewport. 
                Application.DocumentManager.MdiActiveDocument = exportedDocument;
                // The handler is attached after activation is requested, so the zoom runs on the
                // next DocumentActivated event.
                Application.DocumentManager.DocumentActivated += DocumentManager_DocumentActivated;
            }

            return success;
        }

        /// <summary>
        /// Runs once: after zooming, it removes itself so later document switches do not zoom
        /// again.
        /// </summary>
        private static void DocumentManager_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            DocumentManager.ZoomToExtents();
            Application.DocumentManager.DocumentActivated -= DocumentManager_DocumentActivated;
        }

        /// <summary>
        /// Returns null, not an empty list, when there are no alignments or no existing fence
        /// options; Export checks for null. Otherwise it joins every option's FenceComponentIds
        /// into one list.
        /// </summary>
        private static List<ObjectId> GetFenceIds()
        {
            List<ObjectId> fenceIds = null;
            var alignmentIds = CivilApplication.ActiveDocument.GetAlignmentIds();
            if (alignmentIds?.Count > 0)
            {
                var fenceManager = new FenceDiagramManager();
                var options =
                    fenceManager.GetExistingFenceComponentOptionsFromMetadata(
                        alignmentIds.ToList());
                if (options?.Count > 0)
                {
                    fenceIds = new List<ObjectId>();
                    foreach (var option in options)
                    {
                        fenceIds.AddRange(option.FenceComponentIds);
                    }
                }
            }

            return fenceIds;
        }

        /// <summary>
        /// For each borehole, the COGO point is deep-cloned into the current space and the clone is
        /// exploded; the clone is then erased, so the original point is left as it was. Each
        /// resulting block reference is appended and paired with its borehole's Location. Example:
        /// two boreholes whose points each explode into one block give two ids and two pairs.
        /// </summary>
        private static List<ObjectId> GetBlockReferenceIds(List<ACADLocation> cogoLocations)
        {
            var ids = new List<ObjectId>();
            var blockReferenceIdToLocation = new List<KeyValuePair<ObjectId, Location>>();

            using (var transaction = new NestedAcadTransaction())
            {
                var currentSpace =
                    transaction.GetObject(HostApplicationServices.WorkingDatabase.CurrentSpaceId,
                        OpenMode.ForWrite) as BlockTableRecord;
                var idMapping = new IdMapping();
                foreach (var cogo in cogoLocations)
                {
                    var cogoPoint =
                        (transaction.GetObject(cogo.CogoPointId, OpenMode.ForWrite) as CogoPoint).DeepClone(currentSpace,
                            idMapping, false) as CogoPoint;

                    var blockReferences = new DBObjectCollection();
                    // Explode fills the collection with new entities that are not yet in the
                    // database; the loop below appends each one to the current space.
                    cogoPoint.Explode(blockReferences);
                    cogoPoint.Erase();
                    foreach (BlockReference blockReference in blockReferences)
                    {
                        var newObjectId = currentSpace.AppendEntity(blockReference);
                        transaction.AddNewlyCreatedDBObject(blockReference, true);
                        ids.Add(newObjectId);
                        blockReferenceIdToLocation.Add(
                            new KeyValuePair<ObjectId, Location>(newObjectId, cogo.Location));
                    }
                }


            }

            // This step makes sure the "Location Details" property set definition exists, builds
            // one property set per block reference from its Location, and writes the values.
            if (blockReferenceIdToLocation?.Count > 0)
            {
                try
                {
                    PropertySetBuilder.EnsureLocationDetailsPropertySetDefinitionExists(HostApplicationServices
                        .WorkingDatabase);
                    var mapping =
                        PropertySetBuilder.GetLocationPropertySets(blockReferenceIdToLocation);
                    var properties = PropertySetBuilder.GetLocationProperties();
                    var manager =
                        new PropertySetManager(
                            HostApplicationServices.WorkingDatabase,
                            "Location Details");
                    manager.SetProperties(properties, mapping);
                }
                catch (PropertySetException)
                {
                    Log.Error("Failed to Set Location Details Property");
                }
            }

            return ids;

        }

        /// <summary>
        /// planPoints gets one COGO point id per location, and strataPoints gets every location's
        /// stick ids joined together. Example: locations with 3 and 4 sticks give 2 plan points and
        /// 7 strata points.
        /// </summary>
        private static List<ACADLocation> GetBoreholes(out List<ObjectId> planPoints,
            out List<ObjectId> strataPoints)
        {
            planPoints = new List<ObjectId>();
            strataPoints = new List<ObjectId>();

            var cogoLocations = COGOPointsManager.GetLocationsAndMasterPointsFromTheDrawing();
            foreach (var cogoLocation in cogoLocations)
            {
                planPoints.Add(cogoLocation.CogoPointId);
                strataPoints.AddRange(cogoLocation.StickIds);
            }

            return cogoLocations;
        }

      

        /// <summary>
        /// This overload locks the target document and clones the ids into its current space inside
        /// a committed transaction; DuplicateRecordCloning.Ignore keeps any same-named records the
        /// target already has.
        /// </summary>
        private static void CopyEntities(Autodesk.AutoCAD.ApplicationServices.Document targetDocument, Database sourceDatabase, ObjectIdCollection ids)
        {
            using (targetDocument.LockDocument())
            {
                using (var transaction = targetDocument.Database.TransactionManager.StartTransaction())
                {
                    var currentSpace =
                        transaction.GetObject(targetDocument.Database.CurrentSpaceId, OpenMode.ForRead) as
                            BlockTableRecord;
                    var idMapping = new IdMapping();
                    sourceDatabase.WblockCloneObjects(ids, currentSpace.ObjectId, idMapping,
                        DuplicateRecordCloning.Ignore, false);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Used by Export for the new database: the objects are cloned into its model space, and
        /// DuplicateRecordCloning.Replace makes source symbol records overwrite same-named default
        /// records in the target.
        /// </summary>
        private static void CopyEntities(Database targetDatabase, Database sourceDatabase, ObjectIdCollection sourceIds)
        {
            var targetDatabaseModelSpaceId = SymbolUtilityServices.GetBlockModelSpaceId(targetDatabase);
            var idMapping = new IdMapping();
            sourceDatabase.WblockCloneObjects(sourceIds, targetDatabaseModelSpaceId, idMapping,
                DuplicateRecordCloning.Replace, false);
        }
    }
}
