namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The style definition used for geotechnical exports
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle")]
    public class GeotechnicalStyle : CPMEntity
    {
        /// <summary>
        /// Parameterless constructor for serialization; the style group id starts as Guid.Empty.
        /// </summary>
        public GeotechnicalStyle()
        {
        }

        /// <summary>
        /// The id of style collection this style belongs to
        /// </summary>
        [DataMember]
        public virtual Guid uui_GeotechnicalStyleGroup { get; set; }
        /// <summary>
        /// The geotechnical entity type
        /// </summary>
        [DataMember]
        public virtual string Type { get; set; }

        /// <summary>
        /// The name of the point style (Layer name) that is applied to objects of this type
        /// </summary>
        [DataMember]
        public virtual string PointStyle { get; set; }

        /// <summary>
        /// The name of the label style that is applied to labes of objects of this type
        /// </summary>
        [DataMember]
        public virtual string LabelStyle { get; set; }

        /// <summary>
        /// The id of the 3D stick style that is applied to objects of this type
        /// </summary>
        [DataMember]
        public virtual Guid? StickStyle3d { get; set; }

        /// <summary>
        /// The id of the 2D strip style that is applied to objects of this type
        /// </summary>
        [DataMember]
        public virtual Guid? StripStyle2d { get; set; }

        /// <summary>
        /// The id of the 2D strip layout style that is applied to objects of this type
        /// </summary>
        [DataMember]
        public virtual Guid? PlanStripStyle2d { get; set; }

        /// <summary>
        /// Clones the object without the Id into the given style group
        /// </summary>
        public virtual GeotechnicalStyle ShallowClone(Guid styleGroupId)
        {
            // The clone points at the same stick, strip and plan strip style ids, so those
            // referenced styles are shared, not copied.
            var clone = new GeotechnicalStyle
            {
                uui_GeotechnicalStyleGroup = styleGroupId,
                Type = Type,
                PointStyle = PointStyle,
                LabelStyle = LabelStyle,
                StickStyle3d = StickStyle3d,
                StripStyle2d = StripStyle2d,
                PlanStripStyle2d = PlanStripStyle2d,
            };
            return clone;
        }

        /// <summary>
        /// Equality is by Id only, so two unsaved styles that share the same Id are equal whatever
        /// their other values.
        /// </summary>
        public override bool Equals(object obj)
        {
            var style = obj as GeotechnicalStyle;
            if (style != null)
            {
                var other = style;
                // Equals is overridden here without GetHashCode in this class, so hashed
                // collections depend on the inherited GetHashCode.
                return other.Id == Id;
            }

            return false;
        }

        /// <summary>
        /// A list of property names that identify the object as unique
        /// </summary>
        public override List<string> KeyProperties()
        {
            // Returns null; styles are told apart by Id rather than by key properties.
            return null;
        }
    }
}
