/*
 * Collects what must change when a batch of locations is hidden, then applies it all once when the
 * instance is disposed at the end of a using block. Callers add each location's drawing object ids
 * and its location id through AddLocationIds. On dispose, the object ids are handed to the
 * database to reclaim memory, and the location ids are excluded from the XYZ points.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Cydaria.HoleBASESI_CAD.Manager.Document;
using Cydaria.HoleBASESI_CAD.Manager.XYZ;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model.Documents;
using System;
using System.Collections.Generic;

namespace Cydaria.HoleBASESI_CAD.Manager.ExtendedTransactions
{
    public sealed class HideLocationOptions : IDisposable
    {
        private ObjectIdCollection _locationObjectIds;
        /// <summary>
        /// A set, so each location id reaches ExcludePoints once even if it is added several times.
        /// </summary>
        private HashSet<string> _locationIds;

        public HideLocationOptions()
        {
            _locationObjectIds = new ObjectIdCollection();
            _locationIds = new HashSet<string>();
        }

        public void AddLocationIds(List<ObjectId> objectIds, string locationId)
        {
            if (objectIds.Count > 0)
            {
                foreach (ObjectId id in objectIds)
                {
                    _locationObjectIds.Add(id);
                }
            }

            if (!_locationIds.Contains(locationId))
            {
                _locationIds.Add(locationId);
            }
        }

        public void Dispose()
        {
            // Skipped when empty, so disposing an unused instance touches neither the database nor
            // the document.
            if (_locationObjectIds.Count > 0)
            {
                DocumentManager.Database.ReclaimMemoryFromErasedObjects(_locationObjectIds);
            }

            if (_locationIds.Count > 0)
            {
                // The document is locked only around the point exclusion; the memory reclaim above
                // runs without this lock.
                using (DocumentManager.Document.LockDocument())
                {
                    XYZManager.ExcludePoints(_locationIds);
                }
            }
        }
    }
}
