/*
 * Describes an output group of an XML mapping: it sits under an input group, holds row
 * definitions, and carries a duplicate-prevention flag and a sort order. Parent points to the
 * input and keeps uui_XMLMappingInputDefinition in step with it, while uui_XMLMappingDefinition
 * comes from the constructor argument. KeyProperties gives a key only when the root, reached
 * through the input's Parent, has the Import bit set.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping")]
    public class XMLMappingOutputDefinition : XMLMappingGroup
    {
        #region Private Fields
        private XMLMappingInputDefinition _parent;
        #endregion

        #region Public Methods
        [DataMember]
        public virtual bool PreventDuplicates { get; set; }

        [DataMember]
        public virtual List<XMLMappingRowDefinition> RowMappings { get; set; }

        /// <summary>
        /// The setter is protected, so outside code changes this id only through Parent.
        /// </summary>
        public virtual Guid? uui_XMLMappingInputDefinition { get; protected set; } 

        public virtual XMLMappingInputDefinition Parent
        {
            get { return _parent; }
            set
            {
                // The input's Id is copied when Parent is assigned; a later change to that Id is
                // not carried over.
                _parent = value;
                if (value != null)
                {
                    uui_XMLMappingInputDefinition = value.Id;
                }
                else
                {
                    uui_XMLMappingInputDefinition = null;
                }
            }
        }

        /// <summary>
        /// Publicly settable and taken from the constructor argument, not from Parent.Parent, so it
        /// can point to a different root than the chain of parents.
        /// </summary>
        public virtual Guid? uui_XMLMappingDefinition { get; set; } 

        [DataMember]
        public virtual Decimal Order { get; set; }

        #endregion

        #region Constructors
        protected XMLMappingOutputDefinition()
        {
            // Runs first in the public constructor, so RowMappings is never null after
            // construction.
            this.RowMappings = new List<XMLMappingRowDefinition>();
        }

        public XMLMappingOutputDefinition(XMLMappingDefinition xmlMappingDefinition, XMLMappingInputDefinition parent, bool isCustom)
            : this()
        {
            // Reads Id from the argument directly, so a null definition throws here before Parent
            // is set.
            this.uui_XMLMappingDefinition = xmlMappingDefinition.Id;
            Parent = parent;
            IsCustom = isCustom;
        }
        #endregion

        public override string ToString()
        {
            return Group;
        }

        public override List<string> KeyProperties()
        {
            // Both the input and the root must be present, or the method returns null.
            if (Parent != null && Parent.Parent != null)
            {
                if ((Parent.Parent.Type & XMLMappingType.Import) != 0)
                {
                    List<string> lstProperties = new List<string>();
                    // Group and the root id together form the import key, so a group name is
                    // unique within one mapping definition.
                    lstProperties.Add(GetPropertyName<XMLMappingOutputDefinition, String>(this, p => p.Group));
                    lstProperties.Add(GetPropertyName<XMLMappingOutputDefinition, Guid?>(this, p => p.uui_XMLMappingDefinition));

                    return lstProperties;
                }
                else
                {
                    // The export keying is irelevant as its a One to many mapping so we return null
                    return null;
                }
            }

            return null;
        }
    }
}
