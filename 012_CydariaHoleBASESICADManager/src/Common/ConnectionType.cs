namespace Cydaria.HoleBASESI_CAD.Manager.Common
{
    /// <summary>
    /// The product the add-in runs as, and the database it connects to.
    /// </summary>
    public enum ConnectionType
    {
        LocalDBCivil3D,
        LocalDBGeomod,
        Cloud
    }
}
