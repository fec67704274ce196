namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Autodesk.AutoCAD.DatabaseServices;

    /// <summary>
    /// One surface profile in a section and whether it is drawn.
    /// </summary>
    public class SurfaceProfile
    {
        /// <summary>
        /// The object Id of the parent surface
        /// </summary>
        public ObjectId SurfaceId { get; set; }

        /// <summary>
        /// The object Id of the surface profile
        /// </summary>
        public ObjectId ProfileId { get; set; }

        public bool IsValid
        {
            // Null and erased IDs both count as invalid, so a profile deleted from the drawing is
            // caught.
            get { return ProfileId != ObjectId.Null && !ProfileId.IsErased; }
        }

        /// <summary>
        /// Whether the surface profile should be drawn
        /// </summary>
        public bool Draw { get; set; }
    }
}
