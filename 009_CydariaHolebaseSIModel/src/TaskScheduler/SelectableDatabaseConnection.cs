using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Model.TaskScheduler
{
    /// <summary>
    /// Selectable Database Connections
    /// </summary>
    public class SelectableDatabaseConnection : DatabaseConnectionSQL
    {
        /// <summary>
        /// Is this connection selected
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Create Selectable Database Connections
        /// </summary>
        /// <param name="connection">Database Connection Object</param>
        public SelectableDatabaseConnection(DatabaseConnectionSQL connection)
        {
            // Copies every connection field into a new object, which starts out unselected.
            IsSelected = false;
            Database = connection.Database;
            IsDefault = connection.IsDefault;
            IsWindowsAuthentication = connection.IsWindowsAuthentication;
            Name = connection.Name;
            Password = connection.Password;
            Server = connection.Server;
            Username = connection.Username;
        }
    }
}
