namespace Cydaria.HoleBASESI_CAD.Manager.COGOPoints
{
    /// <summary>
    /// The drawing's master point groups: every location, the excluded locations and the plan strips.
    /// </summary>
    public enum MasterGroupType
    {
        Locations,
        Excluded,
        PlanStrips
    }
}
