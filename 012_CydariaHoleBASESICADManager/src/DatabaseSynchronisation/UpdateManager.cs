using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HoleBASESI_CAD.Manager.Classification;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.Locations;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Model.XYZ;

namespace Cydaria.HoleBASESI_CAD.Manager.DatabaseSynchronisation
{
    public class UpdateManager
    {
        /// <summary>
        /// Applies deletes, then updates, then inserts in one transaction and stamps the group with
        /// the report's max date. Memory for erased objects is reclaimed only after commit.
        /// </summary>
        public static void UpdateMasterLocations(AuditLocationReport report, LocationGroupMetadata masterGroupSettings)
        {
            var erasedPoints = new ObjectIdCollection();
            var modifiedApertures = new List<ObjectId>();
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var group = COGOPointsManager.GetUpToDatePointGroupFromSettings(masterGroupSettings, transaction);
                if (report.DeletedItems != null && report.DeletedItems.Count > 0)
                {
                    var deleteCandidatesList = new HashSet<Guid>(report.DeletedItems);

                    erasedPoints = LocationManager.RemoveMasterLocationsFromTheDrawing(COGOPointsManager.GetMasterPointsFromList(group, deleteCandidatesList, transaction), transaction);
                }

                if (report.UpdatedItems != null && report.UpdatedItems.Count > 0)
                {
                    modifiedApertures = LocationManager.UpdateMasterLocationsInTheDrawing(new HashSet<Guid>(report.UpdatedItems), transaction);
                }

                if (report.InsertedItems != null && report.InsertedItems.Count > 0)
                {
                    // Unlike the other two steps this call does not get the transaction.
                    LocationManager.InsertMasterLocationsToTheDrawing(report.InsertedItems, masterGroupSettings);
                }

                COGOPointsManager.UpdateGroupTimestamp(group, report.MaxDate, transaction);

                transaction.Commit();
            }

            // The collection is empty when nothing was deleted, so reclaiming is skipped then.
            if (erasedPoints.Count > 0)
            {
                DocumentManager.Database.ReclaimMemoryFromErasedObjects(erasedPoints);
            }

            DocumentManager.ReclaimMemoryFromErasedObjects(modifiedApertures);
        }


        /// <summary>
        /// Retrieves all the xyz values from the server and generates a report for inserts, updates and delete
        /// </summary>
        /// <param name="settings">The xyz options used for the request</param>
        /// <param name="report">The report to fill with the differences</param>
        /// <returns>True if there are any changes</returns>
        public static bool GenerateXYZUpdateReport(XYZOptions settings, SurfaceUpdateReport report)
        {
            List<XYZMVPointValues> newList = new List<XYZMVPointValues>();
            // An empty or null result list still goes to HasChanges as an empty list, so every
            // existing point is marked for removal.
            var xyzResult = ServiceLocator.Manager.XYZMV.GetXYZResult(settings);
            if (xyzResult.ResultsList != null && xyzResult.ResultsList.Count > 0)
            {
                newList = XYZManager.TransformToXYZMVResults(xyzResult);
            }

            // These are set even when there are no changes, so the timestamp can still advance.
            report.VIndices = xyzResult.Map.VIndices;
            report.MaxDate = xyzResult.RequestDate;
            return report.HasChanges(newList);
        }

        /// <summary>
        /// Carries our the updates of a collection of SurfaceUpdateReports on their corresponding surfaces
        /// </summary>
        /// <param name="surfaceUpdates"></param>
        public static void UpdateSurfaces(IEnumerable<SurfaceUpdateReport> surfaceUpdates)
        {
            //Make updates on the points
            UpdatePointsInPointGroups(surfaceUpdates);
            // The surfaces are rebuilt only after the point changes are committed, so they see the
            // updated groups.
            XYZManager.UpdateGroupsAndSurfaces(surfaceUpdates); //Update the Surfaces with respect to the updated point groups
        }

        /// <summary>
        /// Updates a collection point groups based on a collection of SurfaceUpdateReports
        /// </summary>
        /// <param name="surfaceUpdates"></param>
        public static void UpdatePointGroups(IEnumerable<SurfaceUpdateReport> surfaceUpdates)
        {
            //Make updates on the points
            UpdatePointsInPointGroups(surfaceUpdates);
            XYZManager.UpdateGroups(surfaceUpdates);//Update the point group
        }

        /// <summary>
        /// carries out the updates on the COGO points based on a collection of SurfaceUpdateReports
        /// </summary>
        /// <param name="surfaceUpdates"></param>
        private static void UpdatePointsInPointGroups(IEnumerable<SurfaceUpdateReport> surfaceUpdates)
        {
            // All reports share one transaction. A failure in any report rolls back all of them
            // because Commit is never reached.
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                var boreholeClassification = ClassificationManager.CreateBoreholeGroupClassification();

                //Remove, update and insert the points of each report
                foreach (var surfaceUpdateReport in surfaceUpdates)
                {
                    // Removal runs first so that erased points are gone before updates and inserts
                    // touch the group.
                    XYZManager.RemoveExistingPoints(surfaceUpdateReport, boreholeClassification, transaction);
                    XYZManager.UpdateExistingPoints(surfaceUpdateReport, boreholeClassification, transaction);
                    XYZManager.InsertNewPoints(surfaceUpdateReport, boreholeClassification, transaction);

                    
                }
                transaction.Commit();
            }

            // clean out the memory
            foreach (var surfaceUpdateReport in surfaceUpdates)
            {
                if (surfaceUpdateReport.ErasedPoints.Count > 0)
                {
                    DocumentManager.Database.ReclaimMemoryFromErasedObjects(surfaceUpdateReport.ErasedPoints);    
                }
            }
        }

        /// <summary>
        /// Updates point groups update date and extension dictionary update time value with the specified date time
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="dateTime"></param>
        public static void UpdateGroupTimestamp(GroupMetadataBase settings, DateTime dateTime)
        {
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                // Unlike UpdateMasterLocations, this uses the plain group lookup, not the
                // up-to-date one.
                var group = COGOPointsManager.GetPointGroupFromSettings(settings, transaction);
                COGOPointsManager.UpdateGroupTimestamp(group, dateTime, transaction);
                transaction.Commit();
            }                        
        }
    }
}
