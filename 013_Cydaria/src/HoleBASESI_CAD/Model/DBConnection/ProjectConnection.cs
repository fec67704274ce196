/*
 * Pairs a Connection with a Project and gives the pair value equality. Equality relies on
 * Connection's DBGuid-based equality and Project's Id-based equality. ProjectConnectionState lists
 * the possible outcomes of checking such a pair against a database.
 */
using Cydaria.HoleBASESI_CAD.Model.HBSIEntities;

namespace Cydaria.HoleBASESI_CAD.Model.DBConnection
{
    public class ProjectConnection
    {
        public Connection Connection { get; set;}
        public Project Project { get; set; } 

        // overrides

        public override bool Equals(object obj)
        {
            var other = obj as ProjectConnection;
            // A null Connection or Project on either side makes the result false, even when the
            // same instance is compared with itself.
            return other != null 
                && Connection != null && other.Connection != null && Connection.Equals(other.Connection)
                && Project != null && other.Project != null && Project.Equals(other.Project);
        }

        public override int GetHashCode()
        {
            // The hash starts at 17, then is multiplied by 23 and the Project hash added, then the
            // same is done for the Connection hash. A null member adds 0, and unchecked lets the
            // arithmetic wrap instead of throwing.
            unchecked 
            {
                var hash = 17;
                hash = hash * 23 + (Project == null ? 0 : Project.GetHashCode());
                hash = hash * 23 + (Connection == null ? 0 : Connection.GetHashCode());
                return hash;
            }
        }
    }

    /// <summary>
    /// ProjectConnection state describe current state of the connection to well HoleBASE-SI database.
    /// </summary>
    public enum ProjectConnectionState
    {
        OutOfDate,
        Deleted,
        Success,
        ProjectNotFound,
        IncorrectDatabase
    }
}
