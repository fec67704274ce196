using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// XYZ V Transformer Map
    /// </summary>
    public struct XYZMVTransformerMap
    {
        /// <summary>
        /// Id Index
        /// </summary>
        public int IdIndex { get; set; }

        /// <summary>
        /// Location Id Index
        /// </summary>
        public int LocationIdIndex { get; set; }

        /// <summary>
        /// X Index
        /// </summary>
        public int XIndex { get; set; }

        /// <summary>
        /// Y Index
        /// </summary>
        public int YIndex { get; set; }

        /// <summary>
        /// Inclination Index
        /// </summary>
        public int InclinationIndex { get; set; }

        /// <summary>
        /// Orientation Index
        /// </summary>
        public int OrientationIndex { get; set; }

        /// <summary>
        /// Z Index
        /// </summary>
        public int? ZIndex { get; set; }

        /// <summary>
        /// Geology Level Index
        /// </summary>
        public int? GlIndex { get; set; }

        /// <summary>
        /// Secondary Z Index
        /// </summary>
        public int? SecondaryZIndex { get; set; }

        /// <summary>
        /// Dictionary storing property definition name with its index for the results
        /// </summary>
        public Dictionary<int, string> VIndices { get; set; }
    }
}
