/*
 * Lightweight document view whose equality depends only on Id.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Documents.Transforms
{
    public class BasicDocument
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }

        public override bool Equals(object obj)
        {
            // Two documents with null Ids count as equal, because object.Equals compares the
            // nullable values.
            return obj is BasicDocument && object.Equals(((BasicDocument)obj).Id, this.Id);
        }
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
