namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Hatching parameters used for a stratum
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle")]
    public class GeotechnicalHatch : CPMEntity, IGeotechnicalStyle
    {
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
        /// If the style is protected
        /// </summary>
        [DataMember]
        public virtual bool IsProtected { get; set; }

        /// <summary>
        /// Colour of the hatch
        /// </summary>
        [DataMember]
        public virtual int Colour { get; set; }

        /// <summary>
        /// Material of hatch
        /// </summary>
        [DataMember]
        public virtual string Material { get; set; }

        /// <summary>
        /// The name of the hatch
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        /// <summary>
        /// The category for the hatch. Used for grouping hatches in the grid
        /// </summary>
        [DataMember]
        public virtual string Category { get; set; }

        /// <summary>
        /// The description of the style
        /// </summary>
        [DataMember]
        public virtual string Description { get; set; }

        /// <summary>
        /// Not a DataMember, so components are not carried by data contract serialization.
        /// </summary>
        public virtual IList<GeotechnicalHatchComponent> Components { get; set; }

        public GeotechnicalHatch()
        {
            // Components is initialised here so the chained constructors can add to it without a
            // null check.
            Components = new List<GeotechnicalHatchComponent>();
        }

        public GeotechnicalHatch(string name, GeotechnicalHatchComponent defaultComponent) : this()
        {
            Name = name;
            // The given component is added as is, so a null argument puts a null entry in the
            // list.
            Components.Add(defaultComponent);
        }

        public GeotechnicalHatch(string name, List<GeotechnicalHatchComponent> components) : this()
        {
            Name = name;
            // Replaces the list made by this() with the caller's list by reference; later changes
            // through either reference are shared.
            Components = components;
        }

        public override string ToString()
        {
            return Name;
        }

        public override List<string> KeyProperties()
        {
            // Name is the only key property for hatches.
            return new List<string>()
                        {
                            this.GetPropertyName(this, (GeotechnicalHatch p) => p.Name)
                        };
        }
    }
}
