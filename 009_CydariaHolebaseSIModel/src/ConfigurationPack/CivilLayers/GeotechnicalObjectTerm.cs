namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A direct term defintion from the geotechnical object to a Geotechnical object
    /// </summary>
    public class GeotechnicalObjectTerm : CPMEntity
    {
        /// <summary>
        /// Geotechnical object this term names; it is also the key property.
        /// </summary>
        public virtual GeotechnicalObject Name { get; set; }
        public virtual string Term { get; set; }

        /// <summary>
        /// Keyed by Name, so one term per geotechnical object.
        /// </summary>
        public override System.Collections.Generic.List<string> KeyProperties()
        {
            return new List<string>
                       {
                           this.GetPropertyName(this, (GeotechnicalObjectTerm p) => p.Name)
                       };
        }
    }
}
