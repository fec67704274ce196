using Cydaria.HolebaseSI.Model.XYZ;

namespace Cydaria.HoleBASESI_CAD.Manager.COGOPoints
{
    /// <summary>
    /// A point group whose points come from an XYZ query.
    /// </summary>
    public interface IXYZGroup
    {
        XYZOptions XYZOptions { get; set; }
    }
}
