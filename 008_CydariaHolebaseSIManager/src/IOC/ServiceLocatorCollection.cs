/*
 * Dictionary of locator instances keyed by Guid, with a parallel dictionary giving each key its
 * own lock object.
 */
using System;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    public class ServiceLocatorCollection : Dictionary<Guid, ServiceLocatorInstance>
    {
        public Dictionary<Guid, Object> LockObjects = new Dictionary<Guid, Object>();

        public ServiceLocatorCollection() : base()
        {

        }

        public void Add(Guid key, ServiceLocatorInstance value)
        {
            // The lock is added first, so a duplicate key throws here and leaves both dictionaries
            // unchanged.
            LockObjects.Add(key, new Object());
            base.Add(key, value);
        }
    }    
}
