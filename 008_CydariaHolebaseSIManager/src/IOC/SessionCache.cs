/*
 * Holds one user Guid in memory, set by SetCurrentUser and returned unchanged by GetCurrentUser.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    public class SessionCache : ISessionCache
    {        
        
        /// <summary>
        /// Holds the default Guid until SetCurrentUser is first called.
        /// </summary>
        private Guid _currentUser;
        public void SetCurrentUser(Guid id)
        {
            _currentUser = id;
        }

        public Guid GetCurrentUser()
        {
            return _currentUser;
        }
    }
}
