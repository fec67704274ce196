/*
 * Takes a snapshot of the COGO points that belong to one point group and compares it with a fresh
 * list of XYZMVPointValues to decide what to insert, update and remove. The constructor reads the
 * group's points, plus any excluded and excluded-stratum points, in one transaction and keys each
 * valid SurfacePoint by its XyzPoint. HasChanges then rebuilds the Insert, Update and Remove lists
 * and reports whether any of them has entries; until it runs those lists and ErasedPoints are
 * null. MaxDate, VIndices and IncludeExcludeLocations are only carried here;
 * UpdateManager.GenerateXYZUpdateReport sets MaxDate and VIndices from the server result before
 * calling HasChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Model.XYZ;

namespace Cydaria.HoleBASESI_CAD.Manager.DatabaseSynchronisation
{
    public class SurfaceUpdateReport
    {
        #region Public Properties

        public DateTime MaxDate { get; set; }
        public List<XYZMVPointValues> Insert
        {
            get { return _insert; }
        }

        public List<XYZUpdate> Update
        {
            get { return _update; }
        }

        public List<ObjectId> Remove
        {
            get { return _remove; }
        }
     
        public GroupMetadataBase GroupSettings
        {
            get { return _groupSettings; }
        }

        public ObjectIdCollection ErasedPoints
        {
            get { return _erasedPoints; }
        }

        public IncludedExcludedLocations IncludeExcludeLocations { get; set; }

        /// <summary>
        /// Null unless the constructor got a non-empty excludedStratumPoints array; then it holds
        /// the LocationDBId of each valid point read from that array, in array order.
        /// </summary>
        public List<Guid> ExcludedLocationsPerStratum
        {
            get { return _excludedLocationsPerStratum; }
        }

        public Dictionary<int, string> VIndices
        {
            get { return _vIndices; }
            set { _vIndices = value; }
        }


        #endregion
        #region Private Variables

        private List<XYZMVPointValues> _insert;

        private List<XYZUpdate> _update;

        private List<ObjectId> _remove;

        private GroupMetadataBase _groupSettings;

        /// <summary>
        /// HasChanges creates this as an empty collection; nothing in this class adds to it.
        /// </summary>
        private ObjectIdCollection _erasedPoints;

        private List<Guid> _excludedLocationsPerStratum;

        private Dictionary<int, string> _vIndices;

        /// <summary>
        /// Keyed by the XYZ data read from each point, so every lookup in HasChanges depends on how
        /// XYZMVPointValues defines equality and hashing.
        /// </summary>
        private Dictionary<XYZMVPointValues, SurfacePoint> _existingPoints = new Dictionary<XYZMVPointValues, SurfacePoint>();
        #endregion


        #region Public Methods

        /// <summary>
        /// Creates a SurfaceUpdateReport object to capture the difference between a collection of XYZMVPointValues objects and the current state of a Surface in Civil 3D
        /// </summary>
        public SurfaceUpdateReport( GroupMetadataBase groupSettings, uint[] excludedPointNumbers, uint[] excludedStratumPoints)
        {
            // All points are read within this one transaction, and the SurfacePoint objects keep
            // the CogoPoints opened in it.
            using (var transaction = DocumentManager.Database.TransactionManager.StartTransaction())
            {
                _groupSettings = groupSettings;

                //Get all the current existing points
                var pointGroupFromSettings = COGOPointsManager.GetUpToDatePointGroupFromSettings(_groupSettings, transaction);

                // These numbers come from the group as refreshed by
                // GetUpToDatePointGroupFromSettings, not from any stale copy of its membership.
                var pointNumbers = pointGroupFromSettings.GetPointNumbers();

                for (var i = 0; i < pointNumbers.Length; i++)
                {
                    var pointByPointNumber = COGOPointsManager.Points.GetPointByPointNumber(pointNumbers[i]);
                    // Skips numbers whose returned id does not refer to a valid object, so gaps in
                    // the group's numbering do not reach SurfacePoint.
                    if (pointByPointNumber.IsValid)
                    {
                        var surfacePoint =new SurfacePoint(pointByPointNumber, transaction);
                        if (surfacePoint.IsValid)
                        {
                            // Dictionary.Add throws ArgumentException if a point with an equal
                            // XyzPoint key is already present; the same applies to the two later
                            // Add calls.
                            _existingPoints.Add(surfacePoint.XyzPoint, surfacePoint);    
                        }
                    }
                }

                // Excluded points count as existing too, but only those whose FullDescription
                // equals the excluded-points description built from the group description; any
                // other point with one of these numbers is ignored.
                if (excludedPointNumbers != null && excludedPointNumbers.Length != 0)
                {
                    var excludedPointsDescription = COGOPointsManager.BuildExcludedPointsDescription(_groupSettings.GroupDescription);

                    for (var i = 0; i < excludedPointNumbers.Length; i++)
                    {
                        // The as cast yields null for an object that is not a CogoPoint, and such
                        // an entry is skipped.
                        var cogoPoint = transaction.GetObject(COGOPointsManager.Points.GetPointByPointNumber(excludedPointNumbers[i]), OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.CogoPoint;
                        if (cogoPoint != null && cogoPoint.FullDescription.Equals(excludedPointsDescription))
                        {
                            var surfacePoint = new SurfacePoint(cogoPoint, transaction);
                            if (surfacePoint.IsValid)
                            {
                                _existingPoints.Add(surfacePoint.XyzPoint, surfacePoint);
                            }
                        }
                    }
                }


                // Excluded-stratum points are added without a description check, and their
                // location ids are recorded as well; the list is created only here, so it stays
                // null when the array is null or empty.
                if (excludedStratumPoints != null && excludedStratumPoints.Length != 0)
                {
                    _excludedLocationsPerStratum = new List<Guid>();
                    for (var i = 0; i < excludedStratumPoints.Length; i++)
                    {
                        var cogoPoint = transaction.GetObject(COGOPointsManager.Points.GetPointByPointNumber(excludedStratumPoints[i]), OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.CogoPoint;
                        if (cogoPoint!=null)
                        {
                            var surfacePoint = new SurfacePoint(cogoPoint, transaction);
                            if (surfacePoint.IsValid)
                            {
                                _existingPoints.Add(surfacePoint.XyzPoint, surfacePoint);
                                _excludedLocationsPerStratum.Add(surfacePoint.XyzPoint.LocationDBId);
                            }
                        }
                    }
                }

                transaction.Commit();

            }
        }

        /// <summary>
        /// Each call replaces all four collections, so earlier results are lost. Example: existing
        /// keys {A, B} and newValues {B, C} give Insert [C] and Remove [A's point id], and B is in
        /// Update only if the values differ; the result is true. An empty newValues list puts every
        /// existing point in Remove.
        /// </summary>
        public bool HasChanges(List<XYZMVPointValues> newValues)
        {
            _insert = new List<XYZMVPointValues>();
            _update = new List<XYZUpdate>();
            _remove = new List<ObjectId>();
            _erasedPoints = new ObjectIdCollection();

            // Keys matched by at least one new value; any existing key missing from it after the
            // loop is queued for removal.
            var pointsNotDeleted = new HashSet<XYZMVPointValues>();

            foreach (var newValue in newValues)
            {
                if (_existingPoints.ContainsKey(newValue))
                {
                    pointsNotDeleted.Add(newValue);

                    var existingPoint = _existingPoints[newValue];

                    // A matched value is queued for update only when XyzPoint.Equals(newValue) is
                    // false, so both matching and updating rely on the equality that
                    // XYZMVPointValues defines.
                    if (!existingPoint.XyzPoint.Equals(newValue))
                    {
                        // If the values differ the existing point is set for update
                        _update.Add(new XYZUpdate(newValue, existingPoint.Point.ObjectId));
                    }
                }
                else
                {
                    //the new value is not in the existing set for inserting
                    _insert.Add(newValue);
                }
            }

            // loop through the dictionary for detecting the points which are no longer present
            foreach (var existingCogoPoints in _existingPoints)
            {
                // if the existing points data is not present in the new points 
                if (!pointsNotDeleted.Contains(existingCogoPoints.Key))
                {
                    // Remove holds the ObjectIds of the CogoPoints to delete, not their XYZ
                    // values.
                    _remove.Add(existingCogoPoints.Value.Point.Id);
                }
            }

            return _insert.Count > 0 || _remove.Count > 0 || _update.Count > 0;

        }

        #endregion
    }
}
