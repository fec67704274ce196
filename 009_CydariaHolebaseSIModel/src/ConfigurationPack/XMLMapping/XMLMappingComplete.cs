/*
 * Bundles a named mapping with its XML document and mapping type, keyed on Name plus Type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq.Expressions;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    public class XMLMappingComplete : CPMEntity
    {
        public String Name { get; set; }

        public XmlDocument XML { get; set; }

        public XMLMappingType Type { get; set; }


        public override List<string> KeyProperties()
        {
            List<string> lstProperties = new List<string>();

            // Name and Type together form the key, so one name can appear once for each type.
            lstProperties.Add(GetPropertyName<XMLMappingComplete, String>(this, p => p.Name));
            lstProperties.Add(GetPropertyName<XMLMappingComplete, XMLMappingType>(this, p => p.Type));
        
            return lstProperties;
        }
   
    }
}
