namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A import specific stip style
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle")]
    public class GeotechnicalPlanStripStyle : CPMEntity, IGeotechnicalStripStyle
    {
        /// <summary>
        /// Parameterless constructor for serialization and object creation; properties start at
        /// their type defaults.
        /// </summary>
        public GeotechnicalPlanStripStyle()
        { }

        /// <summary>
        /// X offset for strips
        /// </summary>
        [DataMember]
        public virtual decimal XOffset { get; set; }

        /// <summary>
        /// Y offset for strips
        /// </summary>
        [DataMember]
        public virtual decimal YOffset { get; set; }

        /// <summary>
        /// Flags if the leader lines should be displayed
        /// </summary>
        [DataMember]
        public virtual bool ShowLeaderLine { get; set; }

        /// <summary>
        /// Creates a new instance of the GeotechnicalPlanStripStyle without cloning the CreatedBy reference or Id
        /// </summary>
        public virtual GeotechnicalPlanStripStyle ShallowClone()
        {
            // IsProtected, CreatedOn, uui_CreatedBy and Id are not copied, so the
            // clone starts unprotected.
            var clone = new GeotechnicalPlanStripStyle
            {
                Name = Name,
                ShowLeaderLine = ShowLeaderLine,
                HeaderStyleName = HeaderStyleName,
                TemplateDocumentName = TemplateDocumentName,
                XOffset = XOffset,
                YOffset = YOffset,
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
        /// Strip and text scales are copied by ShallowClone alongside the offsets.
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

        /// <summary>
        /// A list of properties that are key to the object
        /// </summary>
        public override List<string> KeyProperties()
        {
            // Name alone is the key, so two plan strip styles with the same Name count as the same
            // record.
            return new List<string>
                        {
                            this.GetPropertyName(this, (GeotechnicalPlanStripStyle p) => p.Name)
                        };
        }
    }
}
