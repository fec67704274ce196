/*
 * Holds one option as a value stored against an OptionKey and keyed on that key alone.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Options
{
    public class OptionDefinition : CPMEntity
    {
        public virtual OptionKey Key { get; set; }

        public virtual string Value { get; set; }
     
        public override List<string> KeyProperties()
        {
            List<string> lstProperties = new List<string>();
            
            // The single key entry is the name of Key, so two definitions match when their keys
            // are equal.
            lstProperties.Add(GetPropertyName<OptionDefinition, OptionKey>(this, p => p.Key));

            return lstProperties;
        }
    }
}
