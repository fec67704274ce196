namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.CivilStyle
{
    /// <summary>
    /// Simple wrapper class that maps a geology to a colour index.
    /// </summary>
    public class GeologyToColourIndex
    {
        #region Properties

        /// <summary>
        /// Gets or sets the geology.
        /// </summary>
        /// <value>The geology.</value>
        public string Geology
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index of the colour.
        /// </summary>
        /// <value>The index of the colour.</value>
        public int ColourIndex
        {
            get;
            set;
        }

        #endregion
    }
}
