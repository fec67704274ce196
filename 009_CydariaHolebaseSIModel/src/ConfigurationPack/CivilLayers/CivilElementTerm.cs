namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// A direct term defintion from the geotechnical element to a Civil element
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers")]
    public class CivilElementTerm : CivilTerm
    {
        /// <summary>
        /// The civil element this term maps to
        /// </summary>
        [DataMember]
        public virtual CivilElement ElementName { get; set; }

        /// <summary>
        /// The mapped civil element alone is the key, so two terms for the same element count as
        /// duplicates.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return new List<string>
                       {
                           this.GetPropertyName(this, (CivilElementTerm p) => p.ElementName)                               
                       };
        }
    }
}
