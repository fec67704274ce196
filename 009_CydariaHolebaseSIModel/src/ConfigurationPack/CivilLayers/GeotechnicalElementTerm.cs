namespace Cydaria.HolebaseSI.Model.ConfigurationPack.CivilLayers
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A direct term defintion from the geotechnical element to a Geotechnical element
    /// </summary>
    public class GeotechnicalElementTerm : CPMEntity
    {
        /// <summary>
        /// Geotechnical element this term names; it is also the key property.
        /// </summary>
        public virtual GeotechnicalElement Name { get; set; }
        public virtual string Term { get; set; }

        /// <summary>
        /// Keyed by Name, so one term per geotechnical element.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return new List<string>
                       {
                           this.GetPropertyName(this, (GeotechnicalElementTerm p) => p.Name)
                       };
        }
    }
}
