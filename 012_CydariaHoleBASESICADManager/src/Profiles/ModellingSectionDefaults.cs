namespace Cydaria.HoleBASESI_CAD.Manager.Profiles
{
    using Cydaria.HoleBASESI_CAD.Manager.ACADObject;
    using Cydaria.HoleBASESI_CAD.Manager.Document;
    using System;
    using System.Linq;

    /// <summary>
    /// Default settings for a modelling section view; only some fields are saved to the drawing by
    /// ModellingSectionDefaultsManager.
    /// </summary>
    public class ModellingSectionDefaults
    {
        /// <summary>
        /// Object Id Name pair for the currently selected profile view style
        /// </summary>
        public ObjectIdToName ProfileViewStyle { get; set; }

        public string ProfileViewStyleName { get; set; }

        public string ProfileViewBandSetName { get; set; }

        public bool Hatch { get; set; }

        /// <summary>
        /// Null means no buffer was set; saving then removes the stored value.
        /// </summary>
        public double? Buffer { get; set; }

        public bool Dynamic { get; set; }

        /// <summary>
        /// The currently selected holebase simple style group for the strips in profile view
        /// </summary>
        public Guid? StripStyle { get; set; }

        /// <summary>
        /// The currenlty selected holebase simple style group for the strata in profile view
        /// </summary>
        public Guid? StrataGroupFilter { get; set; }

        public string ProfileViewName { get; set; }

        /// <summary>
        /// Dynamic and ProfileViewName are never saved, so these constructor values are what every
        /// load returns.
        /// </summary>
        public ModellingSectionDefaults()
        {
            Dynamic = true;
            ProfileViewName = "Modelling Section View";
        }

        #region Accessors

        /// <summary>
        /// Returns the profile view style if it exists
        /// if it does not exist the first available profile will be returned
        /// </summary>
        public ObjectIdToName GetProfileViewStyle()
        {
            ObjectIdToName value = null;
            var profileViewStyles = ObjectIdToName.GetProfileViewStyles();

            if (ProfileViewStyleName != null)
            {
                // Matches by exact, case-sensitive name, so a renamed style falls back to the
                // first one.
                value = profileViewStyles.FirstOrDefault(x => x.Name == ProfileViewStyleName);
            }

            if (value == null)
            {
                // Stays null only when the drawing has no profile view styles at all.
                value = profileViewStyles.FirstOrDefault();
            }

            return value;
        }

        /// <summary>
        /// Returns the profile view band set style if it exists
        /// if it does not exist the first available profile will be returned
        /// </summary>
        internal ObjectIdToName GetProfileViewBandSet()
        {
            ObjectIdToName value = null;
            var profileViewBandSets = ObjectIdToName.GetProfileViewBands();

            if (ProfileViewBandSetName != null)
            {
                value = profileViewBandSets.FirstOrDefault(x => x.Name == ProfileViewBandSetName);
            }

            if (value == null)
            {
                // Falls back to the first band set; returns null when the drawing has none.
                value = profileViewBandSets.FirstOrDefault();
            }

            return value;
        }

        public Guid? GetStripStyle()
        {
            if (!StripStyle.HasValue)
            {
                // With no strip style saved, the document's style group is used, which may also be
                // null.
                return DocumentManager.GetStyleGroupId();
            }
            return StripStyle;
        }

        #endregion Accessors
    }
}
