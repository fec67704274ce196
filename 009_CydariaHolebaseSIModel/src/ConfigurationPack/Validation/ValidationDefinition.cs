/*
 * Names a validation by its name, description and class name text, keyed on Name.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Validation
{
    [Serializable]
    public class ValidationDefinition : CPMEntity
    {
        public virtual String Name { get; set; }

        public virtual String Description { get; set; }

        public virtual String ClassName { get; set; }

        public virtual Boolean IsActive { get; set; }

        public override List<string> KeyProperties()
        {
            List<string> lstProperties = new List<string>();

            // The key holds only Name, so two definitions with the same name match whatever their
            // ClassName or Description.
            lstProperties.Add(GetPropertyName<ValidationDefinition, String>(this, p => p.Name));

            return lstProperties;
        }
    }
}
