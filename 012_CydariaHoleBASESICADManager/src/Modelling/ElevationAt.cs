namespace Cydaria.HoleBASESI_CAD.Manager.Modelling
{
    /// <summary>
    /// Which surface of a stratum a breakline takes its elevations from.
    /// </summary>
    public enum ElevationAt
    {
        Top,
        Base
    }
}
