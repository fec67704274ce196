using System;

namespace Cydaria.HoleBASESI_CAD.Model.DBConnection
{
    /// <summary>
    /// Connections compare by DBGuid alone, so a renamed connection stays equal.
    /// </summary>
    public class Connection
    {
        public string ConnectionName { get; set; }
        public Guid DBGuid { get; set; }
        
        // overrides

        public override bool Equals(object obj)
        {
            var p = obj as Connection;
            return p != null && DBGuid == p.DBGuid;
        }

        public override int GetHashCode()
        {
            return DBGuid.GetHashCode();
        }
    }
}
