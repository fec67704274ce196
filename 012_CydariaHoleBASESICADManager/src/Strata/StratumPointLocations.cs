/*
 * Classifies geology locations against one stratum point group. A load reads the drawing into
 * three maps keyed by location Guid: points visible in the group, points excluded drawing-wide
 * through the excluded master group, and points hidden from this stratum. GetStratumPoints always
 * reloads and then turns each location's membership in those maps into status flags. The
 * VisiblePoints and ExcludedStrataPoints properties load lazily on first access, and any load
 * replaces all three maps together.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;
using Cydaria.HoleBASESI_CAD.Model.Strata;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    public class StratumPointLocations
    {
        private ObjectId _groupId;

        private Dictionary<Guid, ObjectId> _visiblePoints;
        public Dictionary<Guid, ObjectId> VisiblePoints
        {
            get
            {
                // One load fills all three maps, so after this ExcludedStrataPoints returns
                // without reading the drawing again.
                if (_visiblePoints == null)
                {
                    LoadFromDrawing();
                }
                return _visiblePoints;
            }
        }

        private Dictionary<Guid, ObjectId> _excludedPoints;
        public Dictionary<Guid, ObjectId> ExcludedPoints
        {
            // There is no lazy load here, so this is null until another member has loaded.
            get { return _excludedPoints; }
        }

        private Dictionary<Guid, ObjectId> _excludedStrataPoints;
        public Dictionary<Guid, ObjectId> ExcludedStrataPoints
        {
            get
            {
                if (_excludedStrataPoints == null)
                {
                    LoadFromDrawing();
                }
                return _excludedStrataPoints;
            }
        }

        #region constructors
        public StratumPointLocations(ObjectId groupId)
        {
            _groupId = groupId;
        }
        #endregion

        public List<StratumPoint> GetStratumPoints(IList<GeologyLocation> geologyLocations)
        {
            // Reloads on every call so the flags reflect the drawing as it is now, discarding maps
            // from earlier calls.
            LoadFromDrawing();

            List<StratumPoint> returnCollection = new List<StratumPoint>(geologyLocations.Count);
            foreach (GeologyLocation geologyLocation in geologyLocations)
            {
                StratumPointStatus statusForLocation = StratumPointStatus.None;
                ObjectId pointId = ObjectId.Null;
                if (_excludedPoints.ContainsKey(geologyLocation.Id))
                {
                    statusForLocation |= StratumPointStatus.LocationExcluded;
                    pointId = _excludedPoints[geologyLocation.Id];
                }
                // Flags combine: a location that is both excluded and visible gets
                // LocationExcluded and LocationIncludedInStatum, and the visible point's id
                // replaces the excluded one.
                if (_visiblePoints.ContainsKey(geologyLocation.Id))
                {
                    statusForLocation |= StratumPointStatus.LocationIncludedInStatum;
                    pointId = _visiblePoints[geologyLocation.Id];
                }
                else if (_excludedStrataPoints.ContainsKey(geologyLocation.Id))
                {
                    statusForLocation |= StratumPointStatus.LocationExcludedFromStratum;
                    pointId = _excludedStrataPoints[geologyLocation.Id];
                }
                else if (!statusForLocation.HasFlag(StratumPointStatus.LocationExcluded))
                {
                    // Reached only when the location is in none of the three maps; a location that
                    // is only excluded keeps LocationExcluded alone, with the excluded point's id.
                    statusForLocation |= StratumPointStatus.PointDoesNotExist;
                }
                returnCollection.Add(new StratumPoint(pointId, geologyLocation, statusForLocation));
            }
            return returnCollection;
        }

        private void LoadFromDrawing()
        {
            // The maps start empty so that when the metadata or the excluded master group is
            // absent, _excludedPoints stays an empty map rather than null.
            _visiblePoints = new Dictionary<Guid, ObjectId>();
            _excludedPoints = new Dictionary<Guid, ObjectId>();
            _excludedStrataPoints = new Dictionary<Guid, ObjectId>();

            using (Transaction transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                PointGroup pointGroup = transaction.GetObject(_groupId, OpenMode.ForRead) as PointGroup;
                pointGroup.Update();
                _visiblePoints = StrataManager.GetStratumGroupLocationsMap(pointGroup, transaction);

                // The as-cast gives null when the stored settings are missing or are not strata
                // metadata, which skips the excluded lookup.
                GroupMetadataBase pointsData = COGOPointsManager.GetPointGroupSettingsFromExtensionDictionary(pointGroup, transaction) as StrataGroupMetadata;
                if (pointsData != null)
                {
                    ObjectId excludedMasterGroupId = DocumentManager.GetExcludedMasterGroupId(transaction);
                    // An unset or erased master group also leaves the excluded map empty.
                    if (excludedMasterGroupId != ObjectId.Null && !excludedMasterGroupId.IsErased)
                    {
                        PointGroup excludedMasterGroup = transaction.GetObject(excludedMasterGroupId, OpenMode.ForRead) as PointGroup;
                        _excludedPoints = StrataManager.GetExcludedStratumGroupLocationsMap(excludedMasterGroup, (StrataGroupMetadata)pointsData, transaction);
                    }
                }
                _excludedStrataPoints = StrataManager.HiddenPointsForStratum(transaction, pointGroup);
                transaction.Commit();
            }
        }
    }
}
