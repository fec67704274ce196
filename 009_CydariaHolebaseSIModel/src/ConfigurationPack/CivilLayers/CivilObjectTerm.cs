namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// A direct term defintion from the geotechnical object to a Civil object
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers")]
    public class CivilObjectTerm : CivilTerm
    {
        /// <summary>
        /// The civil object this term maps to
        /// </summary>
        [DataMember]
        public virtual CivilObject ObjectName { get; set; }

        /// <summary>
        /// The mapped civil object alone is the key for this term.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return new List<string>
                       {
                           this.GetPropertyName(this, (CivilObjectTerm p) => p.ObjectName),
                       };
        }
    }
}
