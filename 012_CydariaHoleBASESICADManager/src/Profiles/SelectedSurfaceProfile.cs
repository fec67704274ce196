namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Autodesk.AutoCAD.DatabaseServices;

    /// <summary>
    /// Represents a Surface Profile
    /// </summary>
    public class SelectedSurfaceProfile
    {
        /// <summary>
        /// The object Id of the profile
        /// </summary>
        public ObjectId ProfileId { get; set; }

        /// <summary>
        /// The object Id of the parent surface
        /// </summary>
        public ObjectId SurfaceId { get; set; }

        /// <summary>
        /// Name of the parent surface
        /// </summary>
        public string SurfaceName { get; set; }
    }
}
