/*
 * Describes an input group of an XML mapping, the first level below the root XMLMappingDefinition,
 * holding the output groups that belong to it. Parent points to the root and keeps
 * uui_XMLMappingDefinition equal to the root's Id at the time of assignment. KeyProperties returns
 * no key for import mappings or when there is no parent; for other mappings it keys the input on
 * Group within the root.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping")]
    public class XMLMappingInputDefinition : XMLMappingGroup
    {
        #region Private Fields
        private XMLMappingDefinition _parent;
        #endregion

        #region Public Methods
        [DataMember]
        public virtual List<XMLMappingOutputDefinition> OutputMappings { get; set; }

        [DataMember]
        public virtual Decimal Order { get; set; }

        /// <summary>
        /// The setter is protected, so outside code changes this id only through Parent.
        /// </summary>
        public virtual Guid? uui_XMLMappingDefinition { get; protected set; } 

        public virtual XMLMappingDefinition Parent
        {
            get { return _parent; }
            set
            {
                // The root's Id is copied when Parent is assigned and is not refreshed if that Id
                // changes afterwards.
                _parent = value;
                if (value != null)
                {
                    uui_XMLMappingDefinition = value.Id;
                }
                else
                {
                    uui_XMLMappingDefinition = null;
                }
            }
        }
        #endregion

        #region Constructors
        protected XMLMappingInputDefinition()
        {
            // Runs before the public constructor's body, so OutputMappings is never null after
            // construction.
            this.OutputMappings = new List<XMLMappingOutputDefinition>();
        }

        public XMLMappingInputDefinition(XMLMappingDefinition xmlMappingDef, bool isCustom)
            : this()
        {
            IsCustom = isCustom;
            // Assigned after IsCustom; assigning Parent is what sets uui_XMLMappingDefinition, so
            // the id is filled in only if this assignment runs.
            Parent = xmlMappingDef;
        }
        #endregion

        public override string ToString()
        {
            return Group;
        }


        public override List<string> KeyProperties()
        {

            if (Parent != null)
            {
                // Reads Type from the root directly; any value that includes the Import bit takes
                // the branch that returns null.
                if ((Parent.Type & XMLMappingType.Import) != 0) 
                {
                    // This is an import mapping so this isnt relevant so return nothing
                    return null;
                }
                else
                {
                    List<string> lstProperties = new List<string>();
                    // Group and the root id together form the key, so group names need to be
                    // unique only within one mapping definition.
                    lstProperties.Add(GetPropertyName<XMLMappingInputDefinition, String>(this, p => p.Group));
                    lstProperties.Add(GetPropertyName<XMLMappingInputDefinition, Guid?>(this, p => p.uui_XMLMappingDefinition));

                    return lstProperties;
                }
            }

            // An input with no parent has no key.
            return null;
        }
    }
}
