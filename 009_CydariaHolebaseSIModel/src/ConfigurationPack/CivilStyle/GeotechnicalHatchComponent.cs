namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The component of a geotechnical hatch
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle")]
    public class GeotechnicalHatchComponent : CPMEntity
    {
        /// <summary>
        /// The parent style
        /// </summary>
        [DataMember]
        public virtual Guid uui_GeotechnicalHatch { get; set; }

        /// <summary>
        /// The layer order
        /// </summary>
        [DataMember]
        public virtual int Order { get; set; }

        /// <summary>
        /// The name of the hatch to use
        /// </summary>
        [DataMember]
        public virtual string HatchName { get; set; }

        /// <summary>
        /// The hatch type
        /// </summary>
        [DataMember]
        public virtual int HatchPatternType { get; set; }

        /// <summary>
        /// The hatch colour
        /// </summary>
        [DataMember]
        public virtual int Colour { get; set; }

        /// <summary>
        /// The angle of the hatch
        /// </summary>
        [DataMember]
        public virtual decimal Angle { get; set; }

        /// <summary>
        /// The scale of the hatch
        /// </summary>
        [DataMember]
        public virtual decimal Scale { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public GeotechnicalHatchComponent()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GeotechnicalHatchComponent(int order, string hatchName, int hatchType, int hatchColour, decimal angle, decimal scale)
        {
            // uui_GeotechnicalHatch is left as Guid.Empty; the owning hatch id must be set
            // separately.
            Order = order;
            HatchName = hatchName;
            HatchPatternType = hatchType;
            Colour = hatchColour;
            Angle = angle;
            Scale = scale;
        }

        public override string ToString()
        {
            // Returns HatchName, which may be null when built with the parameterless constructor.
            return HatchName;
        }

        public override List<string> KeyProperties()
        {
            // Returns null, so components have no key of their own and callers must handle null.
            return null;
        }
    }
}
