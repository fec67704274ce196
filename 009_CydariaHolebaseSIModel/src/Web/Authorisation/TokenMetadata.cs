/*
 * Carries the instance, client and user ids, the caller's IP address and a licence session handle
 * for a token.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Web.Authorisation
{
    public class TokenMetadata
    {
        public Guid Instance { get; set; }

        public Guid Client { get; set; }

        public Guid User { get; set; }

        public string IpAddress { get; set; }

        public string LicenceSessionHandle { get; set; }
    }
}
