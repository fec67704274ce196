namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// XYZ Transformer Map
    /// </summary>
    public struct XYZTransformerMap
    {
        /// <summary>
        /// Id of transform
        /// </summary>
        public int IdIndex { get; set; }

        /// <summary>
        /// Id of location
        /// </summary>
        public int LocationIdIndex { get; set; }

        /// <summary>
        /// X coordinate
        /// </summary>
        public int XIndex { get; set; }

        /// <summary>
        /// Y coordinate
        /// </summary>
        public int YIndex { get; set; }

        /// <summary>
        /// Z coordinate
        /// </summary>
        public int ZIndex { get; set; }

        /// <summary>
        /// Geolog Level
        /// </summary>
        public int GlIndex { get; set; }

        /// <summary>
        /// V Value Index
        /// </summary>
        public int VIndex { get; set; }
    }
}
