/*
 * Collects the identifiers inserted, updated and deleted for locations, together with a maximum
 * date; all three lists start empty.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.Persistance
{
    public class AuditLocationReport
    {
        public DateTime MaxDate { get; set; }

        public List<Guid> InsertedItems { get; set; }
        public List<Guid> UpdatedItems { get; set; }
        public List<Guid> DeletedItems { get; set; }

        public AuditLocationReport()
        {
            InsertedItems = new List<Guid>();
            UpdatedItems = new List<Guid>();
            DeletedItems = new List<Guid>();
        }

        public int GetChangesCount()
        {
            // Sums the raw list sizes, so an identifier listed twice counts twice; for example,
            // two inserts and one delete give 3.
            return InsertedItems.Count + UpdatedItems.Count + DeletedItems.Count;
        }
    }
}
