namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A translation pair mapping a fixed input to a civil object/element
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers")]
    public abstract class CivilTerm : CPMEntity
    {
        /// <summary>
        /// Protected, so only derived term types can be created.
        /// </summary>
        protected CivilTerm()
        {}

        /// <summary>
        /// The named term
        /// </summary>
        [DataMember]
        public virtual string Term { get; set; }
    }
}
