/*
 * Treats features as equal when their Ids match ignoring case. The hash is taken from the
 * lower-cased Id, so 'A1' and 'a1' land in the same hash bucket.
 */
using System;
using System.Collections.Generic;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    public sealed class FeatureEqualityComparer : IEqualityComparer<Feature>
    {
        public bool Equals(Feature x, Feature y)
        {
            return string.Equals(x.Id, y.Id, StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(Feature obj)
        {
            return obj.Id.ToLowerInvariant().GetHashCode();
        }
    }
}
