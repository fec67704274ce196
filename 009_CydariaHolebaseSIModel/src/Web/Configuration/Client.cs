using System;

namespace Cydaria.HolebaseSI.Model.Web.Configuration
{
    /// <summary>
    /// Models a client.
    /// </summary>
    public class Client
    {
        /// <summary>
        /// A unique identifier for a client
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// This client's external client id
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// A client description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The licence feature level relevant for this customer.
        /// </summary>
        public int? LicenceFeature { get; set; }
        
    }
}
