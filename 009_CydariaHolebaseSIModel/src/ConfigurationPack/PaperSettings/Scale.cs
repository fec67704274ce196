/*
 * Scale entity stored as two integers and shown as Numerator:Denominator, with no key properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cydaria.HolebaseSI.Model.Common;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings
{
    [DataContractAttribute(Namespace = "http://www.vendor.example/Cydaria.HolebaseSI.Model.ConfigurationPack.PaperSettings")]
    public class Scale : CPMEntity
    {
        [DataMember]
        public virtual int Numerator { get; set; }

        [DataMember]
        public virtual int Denominator { get; set; }

        /// <summary>
        /// Formats the two integers with a colon, so 1 and 500 give "1:500". The ratio is not
        /// reduced and zero is not checked.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}:{1}", Numerator, Denominator);
        }

        /// <summary>
        /// Returns null rather than a list, so any caller of KeyProperties has to cope with getting
        /// no list back for this type.
        /// </summary>
        public override List<string> KeyProperties()
        {
            return null;
        }
    }
}
