using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Models a client <see cref="Instance"/>
    /// </summary>
    public class Instance
    {
        /// <summary>
        /// A unique instance identifier.
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// The customer description. This value is used to identify the customer.
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// The database version.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// The web database connection name.
        /// </summary>
        public string DatabaseConnectionName { get; set; }

        /// <summary>
        /// The SQL server name:\instance.
        /// </summary>
        public string DatabaseServer { get; set; }

        /// <summary>
        /// The SQL server database name.
        /// </summary>
        public string DatabaseName { get; set; }

        /// <summary>
        /// The SQL database username.
        /// </summary>
        public string DatabaseUsername { get; set; }

        /// <summary>
        /// The SQL database password.
        /// </summary>
        public string DatabasePassword { get; set; }

        /// <summary>
        /// A guid relating to a secure object held in the database.
        /// </summary>
        public string LicenceReference { get; set; }

        /// <summary>
        /// Create a new instance with the specifed customer identifier.
        /// </summary>
        /// <param name="customerId">The customer description. This value is used to identify the customer.</param>
        public Instance(string customerId) 
        {
            // Id is left null and Version is 0 until they are set.
            CustomerId = customerId;
        }
    }
}
