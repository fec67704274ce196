/*
 * Identifies a database connection by its DBGuid alone: equality and hashing ignore
 * ConnectionName.
 */
using System;

namespace Cydaria.HoleBASESI_CAD.Model.DBConnection
{
    public class Connection
    {
        public string ConnectionName { get; set; }
        public Guid DBGuid { get; set; }
        
        // overrides

        public override bool Equals(object obj)
        {
            var other = obj as Connection;
            // Two connections with different names but the same DBGuid compare equal.
            return other != null && DBGuid == other.DBGuid;
        }

        public override int GetHashCode()
        {
            return DBGuid.GetHashCode();
        }
    }
}
