/*
 * Gathers object ids while view-direction items are hidden and, on dispose, passes them all at
 * once to ReclaimMemoryFromErasedObjects on the current database.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public sealed class HideViewDirectionOptions : IDisposable
    {
        private ObjectIdCollection _locationIds;

        public HideViewDirectionOptions()
        {
            _locationIds = new ObjectIdCollection();
        }

        public void AddLocationObjectIds(List<ObjectId> objectIds)
        {
            if (objectIds.Count > 0)
            {
                foreach (ObjectId id in objectIds)
                {
                    _locationIds.Add(id);
                }
            }
        }

        public void Dispose()
        {
            // An empty collection means nothing was added, so the reclaim call is skipped.
            if (_locationIds.Count > 0)
            {
                DocumentManager.Database.ReclaimMemoryFromErasedObjects(_locationIds);
            }
        }
    }
}
