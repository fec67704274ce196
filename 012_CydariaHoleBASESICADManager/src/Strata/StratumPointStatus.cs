using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Strata
{
    /// <summary>
    /// Where a location stands for a stratum; the flags combine.
    /// </summary>
    [Flags]
    public enum StratumPointStatus
    {
        None = 0,
        LocationExcluded = 1,
        LocationIncludedInStatum = 2,
        LocationExcludedFromStratum = 4,
        PointDoesNotExist = 8
    }
}
