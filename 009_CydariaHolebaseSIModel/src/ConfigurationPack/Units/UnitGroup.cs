/*
 * Groups units under a name and a description, keyed on Name.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Units
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.Units")]
    public class UnitGroup : CPMEntity
    {
        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual string Description { get; set; }

        private List<string> _keyProperties;
        public override List<string> KeyProperties()
        {
            // The list is built on the first call and cached, so each call returns the same
            // instance and any change a caller makes to it appears in later results.
            if (_keyProperties == null)
            {
                // A literal name, not GetPropertyName, so renaming Name would not update this
                // entry.
                _keyProperties = new List<string>(new string[] { "Name" });
            }

            return _keyProperties;
        }
    }
}
