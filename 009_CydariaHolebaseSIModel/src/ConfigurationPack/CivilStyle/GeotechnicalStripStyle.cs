namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A import specific stip style
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle")]
    public class GeotechnicalStripStyle : CPMEntity, IGeotechnicalStripStyle
    {
        /// <summary>
        /// Parameterless constructor for serialization and object creation.
        /// </summary>
        public GeotechnicalStripStyle()
        { }

        /// <summary>
        /// Creates a copy of the GeotechnicalStripStyle without id or CreatedBy reference
        /// </summary>
        public virtual GeotechnicalStripStyle ShallowClone()
        {
            // IsProtected, CreatedOn, uui_CreatedBy and Id are not copied, so a clone of a default
            // style is not protected.
            var clone = new GeotechnicalStripStyle
            {
                Name = Name,
                HeaderStyleName = HeaderStyleName,
                TemplateDocumentName = TemplateDocumentName,
                StripScale = StripScale,
                TextScale = TextScale
            };
            return clone;
        }

        /// <summary>
        /// The name of the style
        /// </summary>
        [DataMember]
        public virtual string Name { get; set; }

        /// <summary>
        /// Header style name; copied by ShallowClone.
        /// </summary>
        [DataMember]
        public virtual string HeaderStyleName { get; set; }

        [DataMember]
        public virtual string TemplateDocumentName { get; set; }

        /// <summary>
        /// The creator  of the style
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
        /// Strip and text scales are copied by ShallowClone.
        /// </summary>
        [DataMember]
        public virtual decimal StripScale { get; set; }

        [DataMember]
        public virtual decimal TextScale { get; set; }

        /// <summary>
        /// The system name of the style
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override List<string> KeyProperties()
        {
            // Name is the only key property for strip styles.
            return new List<string>
                        {
                            this.GetPropertyName(this, (GeotechnicalStripStyle p) => p.Name)
                        };
        }
    }
}
