/*
 * Carries five values: an entity name and a property name, a row count, a reference Guid and a
 * nullable flag. The one constructor sets all of them, and every property stays publicly settable
 * afterwards.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Model
{
    public class CascadeDeleteReference
    {
        public string Entityname { get; set; }
        public string Propertyname { get; set; }
        public int RowCount { get; set; }

        public Guid ReferenceId { get; set; }

        public bool IsNullable { get; set; }

        public CascadeDeleteReference(string entityName, string propertyName, int rowCount, Guid referenceId, bool isNullable)
        {
            Entityname = entityName;
            Propertyname = propertyName;
            RowCount = rowCount;
            ReferenceId = referenceId;
            IsNullable = isNullable;
        }
    }
}
