namespace Cydaria.HoleBASESI_CAD.Model.Strata
{
    /// <summary>
    /// Defines status of the stratum.
    /// </summary>
    public enum StratumState
    {
        None, 
        UpToDate, 
        OutOfDate, 
        NotFound
    }
}
