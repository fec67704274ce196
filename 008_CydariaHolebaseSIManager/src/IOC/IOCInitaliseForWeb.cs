/*
 * Holds a set of on/off switches, a database connection and an instance identifier as plain
 * settable properties, with no logic of its own.
 */
using System;
using Cydaria.HolebaseSI.Model.SystemConfiguration;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    public class IOCInitaliseForWeb
    {
		public bool ConnectMapDatabase { get; set; }
        public bool ConnectSnapshotDatabase { get; set; }
        public bool InitaliseUnits { get; set; }
        public bool InitaliseTree { get; set; }
		public bool InitalisePlugins { get; set; }	
        public DatabaseConnection DBConnection { get; set; }
        public Guid InstanceId { get; set; }

        /// <summary>
        /// Leaves every flag false and InstanceId as Guid.Empty until a caller sets them.
        /// </summary>
        public IOCInitaliseForWeb()
        {
        }
    }
}
