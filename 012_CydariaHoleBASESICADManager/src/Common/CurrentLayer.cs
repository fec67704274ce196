/*
 * Makes a given layer current in the working database for the life of a using block and restores
 * the previous layer on Dispose. If the target layer was locked, it is unlocked for that time. The
 * constructor saves the old current layer, switches to the new one and unlocks it if needed.
 * Dispose relocks whatever layer is current at that moment and then restores the saved one. The
 * current layer should therefore not be changed in between, or a different layer would be
 * relocked.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions;

namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    public class CurrentLayer : IDisposable
    {
        private ObjectId _currentLayerId = ObjectId.Null;
        private bool _layerHasBeenLocked;

        /// <summary>
        /// The default target is layer "0".
        /// </summary>
        public CurrentLayer() : this(HostApplicationServices.WorkingDatabase.LayerZero)
        {
        }

        public CurrentLayer(ObjectId layerId)
        {
            _currentLayerId = HostApplicationServices.WorkingDatabase.Clayer;

            // A null id leaves the current layer as it is. The saved id is still restored on
            // Dispose, which then changes nothing.
            if (layerId != ObjectId.Null)
            {
                HostApplicationServices.WorkingDatabase.Clayer = layerId;

                using (var transaction = new NestedAcadTransaction())
                {
                    var layer = transaction.GetObject(HostApplicationServices.WorkingDatabase.Clayer, OpenMode.ForRead) as LayerTableRecord;

                    if (layer.IsLocked)
                    {
                        layer.UpgradeOpen();
                        layer.IsLocked = false;
                        // This records only that this instance unlocked the layer, so a layer that
                        // was never locked is not locked on Dispose.
                        _layerHasBeenLocked = true;
                    }
                }
            }
        }

        public void Dispose()
        {
            if (_layerHasBeenLocked)
            {
                using (var transaction = new NestedAcadTransaction())
                {
                    var layer = transaction.GetObject(HostApplicationServices.WorkingDatabase.Clayer, OpenMode.ForWrite) as LayerTableRecord;
                    layer.IsLocked = true;
                    layer.DowngradeOpen();
                }
            }

            // This runs after relocking, so the relock applies to the temporary layer and not to
            // the restored one.
            HostApplicationServices.WorkingDatabase.Clayer = _currentLayerId;
        }
    }
}
