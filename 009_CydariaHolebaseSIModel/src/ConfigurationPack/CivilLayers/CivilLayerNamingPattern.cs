namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A collection of properties that make up layer name used in the holebase Holebase to autocad application.
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers")]
    public class CivilLayerNamingPattern : CPMEntity
    {
        /// <summary>
        /// The first component of the layer name.
        /// </summary>
        [DataMember]
        public virtual string Prefix { get; set; }

        /// <summary>
        /// The final component of the layer name.
        /// </summary>
        [DataMember]
        public virtual string Suffix { get; set; }

        /// <summary>
        /// If true, then all generated layers will use their lithology or material geotechnical properties as a suffix to the layer name.
        /// </summary>
        [DataMember]
        public virtual bool RefineByHatch { get; set; }

        /// <summary>
        /// The first part of the layer name, excluding the prefix
        /// </summary>
        [DataMember]
        public virtual CivilLayerNamingComponent Component1 { get; set; }

        /// <summary>
        /// The second part of the layer name, excluding the prefix
        /// </summary>
        [DataMember]
        public virtual CivilLayerNamingComponent Component2 { get; set; }

        /// <summary>
        /// The third part of the layer name, excluding the prefix
        /// </summary>
        [DataMember]
        public virtual CivilLayerNamingComponent Component3 { get; set; }

        /// <summary>
        /// Character used as a separator for the first and second component of the layer name. This can only be one character wide.
        /// </summary>
        [DataMember]
        public virtual string Delimiter1 { get; set; }

        /// <summary>
        /// Character used as a separator for the second and third component of the layer name. This can only be one character wide.
        /// </summary>
        [DataMember]
        public virtual string Delimiter2 { get; set; }

        /// <summary>
        /// Keyed by config pack and project, so each such pair holds at most one naming pattern.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return new List<string>
                                  {
                                      this.GetPropertyName(this, (CivilLayerNamingPattern p) => p.uui_ConfigPack),
                                      this.GetPropertyName(this, (CivilLayerNamingPattern p) => p.uui_Project)
                                  };
        }

        /// <summary>
        /// Copies the naming parts onto the base clone; RefineByHatch is not set here and comes
        /// only from what base.Clone copies.
        /// </summary>
        public override object Clone()
        {
            // If base.Clone does not return a CivilLayerNamingPattern, the cast yields null and
            // the next line throws.
            var newPattern = base.Clone() as CivilLayerNamingPattern;
            newPattern.Component1 = Component1;
            newPattern.Component2 = Component2;
            newPattern.Component3 = Component3;
            newPattern.Delimiter1 = Delimiter1;
            newPattern.Delimiter2 = Delimiter2;
            newPattern.Prefix = Prefix;
            newPattern.Suffix = Suffix;
            return newPattern;
        }
    }
}
