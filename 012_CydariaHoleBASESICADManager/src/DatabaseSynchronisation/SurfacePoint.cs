/*
 * Wraps a Civil 3D CogoPoint together with the XYZ values stored in its extension dictionary, and
 * records whether both were obtained. Both constructors end in CreateSurfacePoint, which keeps the
 * point, asks COGOPointsManager for its XYZMVPointValues inside the caller's transaction, and sets
 * IsValid only when that lookup returns a value. A null id, a null point or missing XYZ data is
 * logged as an error and leaves IsValid false, so callers check IsValid before relying on Point or
 * XyzPoint.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Model.XYZ;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using CogoPoint = Autodesk.Civil.DatabaseServices.CogoPoint;

namespace Cydaria.HoleBASESI_CAD.Manager.DatabaseSynchronisation
{
    public class SurfacePoint
    {
        #region Public Properties

        /// <summary>
        /// False by default; it turns true only after both the CogoPoint and its XYZ data were
        /// read, so it is the only way to tell a usable instance from a failed one.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
        }

        public CogoPoint Point
        {
            get { return _point; }
        }

        public XYZMVPointValues XyzPoint 
        {
            get { return _xyzPoint; }
        }

        #endregion
        #region Private variables

        private bool _isValid;
        private CogoPoint _point;
        private XYZMVPointValues _xyzPoint;

        #endregion

        #region Construction

        /// <summary>
        /// The id is opened ForRead in the given transaction. An object that is not a CogoPoint
        /// casts to null and ends in CreateSurfacePoint's null branch, so the instance stays
        /// invalid.
        /// </summary>
        public SurfacePoint(ObjectId pointId, Transaction transaction)
        {
            if (pointId == ObjectId.Null)
            {
                Log.Error("[Surface Point] Expected CogoPoint id, received null");
                return;
            }

            var point = transaction.GetObject(pointId, OpenMode.ForRead) as CogoPoint;
            CreateSurfacePoint(point, transaction);
        }

        public SurfacePoint(CogoPoint point, Transaction transaction)
        {
            CreateSurfacePoint(point, transaction);
        }

        private void CreateSurfacePoint(CogoPoint point, Transaction transaction)
        {
            if (point != null)
            {
                // Kept before the XYZ lookup, so an instance whose lookup fails still exposes
                // Point while IsValid stays false.
                _point = point;
                _xyzPoint = COGOPointsManager.GetXYZMVPointInformationFromExtensionDictionary(_point, transaction);
                if (_xyzPoint == null)
                {
                    Log.Error("[Surface Point] Failed to retrieve xyz data for surface point where cogo point id is: {0} and cogo point number is: {1}", point.Id, _point.PointNumber);
                    return;
                }
                _isValid = true;
            }
            else
            {
                Log.Error("[Surface Point] Expected CogoPoint, received null");
            }
        }

        #endregion
    }
}
