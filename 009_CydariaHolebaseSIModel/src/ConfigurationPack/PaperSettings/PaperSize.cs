/*
 * Serializable paper size entity with a name and a width and height held as doubles in unspecified
 * units. Name is the only property that KeyProperties lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings
{
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings")]
    public class PaperSize : CPMEntity
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual double Width { get; set; }
        [DataMember]
        public virtual double Height { get; set; }

        /// <summary>
        /// Builds a new list on every call, holding only the name of the Name property as picked
        /// out by the lambda.
        /// </summary>
        public override List<string> KeyProperties()
        {
            var keyProps = new List<string>();
            keyProps.Add(this.GetPropertyName((PaperSize p) => p.Name));
            return keyProps;
        }
    }
}
