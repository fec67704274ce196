/*
 * Holds a named vector symbol as XAML drawing text, keyed on both its name and its drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols")]
    public class VectorSymbol : CPMEntity
    {
        [DataMember]
        public virtual string Name { get; set; }

        [DataMember]
        public virtual String XamlDrawingGroup { get; set; }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Both properties go into the key, so two symbols with the same name but different
        /// drawings are distinct.
        /// </summary>
        public override List<string> KeyProperties()
        {
            List<string> lstProperties = new List<string>();

            lstProperties.Add(GetPropertyName<VectorSymbol, String>(this, p => p.Name));
            lstProperties.Add(GetPropertyName<VectorSymbol, String>(this, p => p.XamlDrawingGroup));

            return lstProperties;
        }

    }
}
