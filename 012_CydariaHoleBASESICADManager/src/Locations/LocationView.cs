namespace Cydaria.HoleBASESI_CAD.Manager.Locations
{
    /// <summary>
    /// How a location is shown by an entity; stored by name with the entity's borehole identifiers.
    /// </summary>
    public enum LocationView
    {
        Stick
    }
}
