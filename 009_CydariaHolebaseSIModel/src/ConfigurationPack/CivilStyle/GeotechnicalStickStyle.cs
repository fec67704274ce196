namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A stick style for the holebase to autocad import
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle")]
    public class GeotechnicalStickStyle : CPMEntity, IGeotechnicalStyle
    {
        /// <summary>
        /// Parameterless constructor for serialization; Diameter starts at zero.
        /// </summary>
        public GeotechnicalStickStyle()
        { }

        /// <summary>
        /// The name of the style
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        /// <summary>
        /// The diameter of a stick
        /// </summary>
        [DataMember]
        public virtual decimal Diameter { get; set; }

        /// <summary>
        /// Creates a new instance of the GeotechnicalStickStyle without cloning the CreatedBy reference or Id
        /// </summary>
        public virtual GeotechnicalStickStyle ShallowClone()
        {
            // Only Name and Diameter are copied; IsProtected, CreatedOn, uui_CreatedBy and Id stay
            // at defaults.
            var clone = new GeotechnicalStickStyle
            {
                Name = Name,
                Diameter = Diameter
            };
            return clone;
        }

        /// <summary>
        /// The creator of the style
        /// </summary>
        public virtual Guid? uui_CreatedBy { get; set; }

        /// <summary>
        /// The time the style was created
        /// </summary>
        [DataMember]
        public virtual DateTime CreatedOn { get; set; }

        /// <summary>
        /// If the style is protected. This will be true for all default styles.
        /// </summary>
        [DataMember]
        public virtual bool IsProtected { get; set; }

        /// <summary>
        /// The system name of the style
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override List<string> KeyProperties()
        {
            // Name is the only key property, so stick style names act as the uniqueness rule.
            return new List<string>
                        {
                            this.GetPropertyName(this, (GeotechnicalStickStyle p) => p.Name)
                        };
        }
    }
}
