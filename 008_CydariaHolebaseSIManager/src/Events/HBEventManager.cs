using System;

namespace Cydaria.HolebaseSI.Manager.Events
{
    /// <summary>
    /// Provides a central manager for events between components.
    /// </summary>
    public class HBEventManager
    {
        /// <summary>
        /// Fires when the user is changed to a new user
        /// </summary>
        public event EventHandler UserChanged = delegate { };

        /// <summary>
        /// Raises the UserChanged event.
        /// </summary>
        public void RaiseUserChanged()
        {
            // The empty delegate added at declaration means this call never throws on a null
            // event, even when no component has subscribed.
            UserChanged(this, EventArgs.Empty);
        }
    }
}
