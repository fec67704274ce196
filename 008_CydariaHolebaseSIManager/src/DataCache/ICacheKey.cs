/*
 * Contract for a cache key that reports whether it contains a given Guid part.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.DataCache {
    public interface ICacheKey {
        bool Contains(Guid partialKey);
    }
}
