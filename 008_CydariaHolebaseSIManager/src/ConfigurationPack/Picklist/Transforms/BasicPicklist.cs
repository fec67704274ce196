/*
 * Holds a picklist entry's id, value and description. Equality and hash code use only Id, so two
 * entries with the same Id but different text are treated as equal.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist.Transforms
{
    public class BasicPicklist
    {
        public Guid Id { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }

        public BasicPicklist()
        {
        }

        public override Boolean Equals(Object obj)
        {
            return (obj is BasicPicklist && Object.Equals(((BasicPicklist)obj).Id, this.Id));
        }

        public override Int32 GetHashCode()
        {
            return this.Id.GetHashCode();
        }

    }
}
