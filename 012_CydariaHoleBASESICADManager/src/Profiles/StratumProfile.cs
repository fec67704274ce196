namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Autodesk.AutoCAD.DatabaseServices;
    using System;

    /// <summary>
    /// One stratum in a section, drawn as a top and a base profile that can each be shown or
    /// hidden.
    /// </summary>
    public class StratumProfile
    {
        /// <summary>
        /// The HoleBASE SI UUID of the stratum
        /// </summary>
        public Guid? StratumId { get; set; }

        /// <summary>
        /// The object Id of the stratum's top profile
        /// </summary>
        public ObjectId TopProfileId { get; set; }

        /// <summary>
        /// The object Id of the stratum's base profile
        /// </summary>
        public ObjectId BaseProfileId { get; set; }

        /// <summary>
        /// Whether the strata should have hatch fill applied
        /// </summary>
        public bool Hatched { get; set; }

        public bool IsTopValid
        {
            // A profile erased from the drawing makes this false even though the ID is not Null.
            get { return TopProfileId != ObjectId.Null && !TopProfileId.IsErased; }
        }

        public bool IsBaseValid
        {
            get { return BaseProfileId != ObjectId.Null && !BaseProfileId.IsErased; }
        }

        /// <summary>
        /// Whether the strata's top profile should be drawn
        /// </summary>
        public bool TopDraw { get; set; }

        /// <summary>
        /// Whether the strata's base profile should be drawn
        /// </summary>
        public bool BaseDraw { get; set; }

        /// <summary>
        /// Wether the strata is displayed in the Profile View using its profiles
        /// </summary>
        public bool Displayed
        {
            // Needs both profiles drawn; with only one drawn, neither Displayed nor Hidden is
            // true.
            get { return TopDraw && BaseDraw; }
        }

        /// <summary>
        /// Wether the strata is hidden from the Profile View
        /// </summary>
        public bool Hidden
        {
            get { return !TopDraw && !BaseDraw; }
        }
    }
}
