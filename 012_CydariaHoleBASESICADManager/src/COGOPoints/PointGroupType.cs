namespace Cydaria.HoleBASESI_CAD.Manager.COGOPoints
{
    /// <summary>
    /// Kind of point group the add-in created; stored by name in the group's extension dictionary.
    /// </summary>
    public enum PointGroupType
    {
        Undefined,
        LocationGroup,
        PlanStripsGroup,
        ExcludedGroup,
        ExcludedStrataGroup,
        Stratum,
        Surface,
        PointGroup
    }
}
