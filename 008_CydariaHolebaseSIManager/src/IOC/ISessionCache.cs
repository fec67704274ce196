using System;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    /// <summary>
    /// Summary description for ISessionCache.
    /// </summary>
    public interface ISessionCache
    {
        /// <summary>
        /// An ambient property maintaining the state of the current user
        /// </summary>
        Guid GetCurrentUser();

        /// <summary>
        /// Sets the authenticated user when he has been determined
        /// </summary>
        /// <param name="id">the identity of the user</param>
        void SetCurrentUser(Guid id);
    }
}
