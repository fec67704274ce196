/*
 * Pairs a new XYZMVPointValues with the ObjectId of the existing COGO point it is to be written
 * to. SurfaceUpdateReport.HasChanges creates one for each matched point whose values differ. Both
 * values are set at construction and are read-only afterwards.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.COGOPoints;
using Cydaria.HoleBASESI_CAD.Model.XYZ;

namespace Cydaria.HoleBASESI_CAD.Manager.DatabaseSynchronisation
{
    public class XYZUpdate
    {
        #region Public Properties
        public XYZMVPointValues XYZValue
        {
            get { return _xyzValue; }
        }

        public ObjectId PointId
        {
            get { return _pointId; }
        }
        #endregion

        #region Private Variabes
        private XYZMVPointValues _xyzValue;
        private ObjectId _pointId;
        #endregion

        #region Constructor

        public XYZUpdate(XYZMVPointValues newValue, ObjectId existingPointId)
        {
            _xyzValue = newValue;
            _pointId = existingPointId;
        }

        #endregion
    }
}
