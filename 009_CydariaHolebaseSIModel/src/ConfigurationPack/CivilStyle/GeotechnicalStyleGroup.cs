namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A group of holebase to autocad styles
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle")]
    public class GeotechnicalStyleGroup : CPMEntity, IGeotechnicalStyle
    {
        public GeotechnicalStyleGroup()
        { }

        /// <summary>
        /// Clones the object without the Id
        /// </summary>
        public virtual GeotechnicalStyleGroup ShallowClone()
        {
            // The clone is always unprotected, even when copied from a protected default group.
            var clone = new GeotechnicalStyleGroup {Name = Name, IsProtected = false};
            // DefaultStyle must be non-null here, or this throws; the cloned default style is
            // placed in the new group's Id.
            clone.DefaultStyle = DefaultStyle.ShallowClone(clone.Id);
            // Keeps the id field in step with the cloned default style object.
            clone.uui_DefaultStyle = clone.DefaultStyle.Id;
            // Styles must be non-null; with no styles, clone.Styles is never assigned and stays
            // null.
            if (Styles.Count > 0)
            {
                clone.Styles = new List<GeotechnicalStyle>();
                foreach (GeotechnicalStyle style in Styles)
                {
                    // The source default style is skipped so it is not cloned twice; clone.Styles
                    // therefore excludes the cloned DefaultStyle.
                    if (!style.Id.Equals(uui_DefaultStyle))
                    {
                        clone.Styles.Add(style.ShallowClone(clone.Id));
                    }
                }
            }


            return clone;
        }

        /// <summary>
        /// The creator of the style collection
        /// </summary>
        public virtual Guid? uui_CreatedBy { get; set; }

        /// <summary>
        /// The time the object was created
        /// </summary>
        [DataMember]
        public virtual DateTime CreatedOn { get; set; }

        /// <summary>
        /// If the object is protected. This will be true for default styles.
        /// </summary>
        [DataMember]
        public virtual bool IsProtected { get; set; }

        /// <summary>
        /// The unique name of the style collection
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        /// <summary>
        /// The id of the default style used for Autocad layers
        /// </summary>
        [DataMember]
        public virtual Guid uui_DefaultStyle { get; set; }

        /// <summary>
        /// The default style used for Autocad layers
        /// </summary>
        public virtual GeotechnicalStyle DefaultStyle { get; set; }

        /// <summary>
        /// The list of all styles in the collection. This is a list of the GeotechnicalTypes in the application.
        /// </summary>
        public virtual IList<GeotechnicalStyle> Styles { get; set; }

        /// <summary>
        /// Returns the group Name for display.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override List<string> KeyProperties()
        {
            // Name is the key, so group names are expected to be unique.
            return new List<string>()
                        {
                            this.GetPropertyName(this, (GeotechnicalStyleGroup p) => p.Name)
                        };
        }
    }
}
