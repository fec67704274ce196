/*
 * Describes the leaf of an XML mapping tree, a single field with its source, destination,
 * expression, default, condition and unit and type hints. Its Parent is a row; the row's parent is
 * an output, the output's parent is an input, and the input's parent is the root
 * XMLMappingDefinition. KeyProperties walks those four links to the root and keys import mappings
 * on Destination and other mappings on Source, each within the parent row's id.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping")]
    public class XMLMappingFieldDefinition: XMLMappingItem
    {
        #region Private Fields
        private XMLMappingRowDefinition _parent;
        #endregion

        #region Public Methods
        [DataMember]
        public virtual XMLMappingMode Mode { get; set; }

        [DataMember]
        public virtual string Source { get; set; }

        [DataMember]
        public virtual string Destination { get; set; }

        [DataMember]
        public virtual bool Key { get; set; }

        [DataMember]
        public virtual string Expression { get; set; }

        [DataMember]
        public virtual string Default { get; set; }

        [DataMember]
        public virtual string Condition { get; set; }

        [DataMember]
        public virtual string UnitSource { get; set; }

        [DataMember]
        public virtual Decimal Order { get; set; }

        [DataMember]
        public virtual bool SafeMerge { get; set; }

        [DataMember]
        public virtual string ForcedType { get; set; }

        [DataMember]
        public virtual string AbbreviationSource { get; set; }

        /// <summary>
        /// The setter is protected, so outside code changes this id only through Parent, which
        /// keeps it in step with the row.
        /// </summary>
        public virtual Guid? uui_XMLMappingRowDefinition { get; protected set; }

        public virtual XMLMappingRowDefinition Parent
        {
            get { return _parent; }
            // The id is copied at the moment of assignment; if the row's Id changes later, for
            // example through ResetId, this value keeps the old id until Parent is assigned again.
            set
            {
                _parent = value;
                if (value != null)
                {
                    uui_XMLMappingRowDefinition = value.Id;
                }
                else
                {
                    uui_XMLMappingRowDefinition = null;
                }
            }
        }

        /// <summary>
        /// Set from the constructor argument and not derived from the chain of parents, so it can
        /// differ from the root reached through Parent.
        /// </summary>
        public virtual Guid? uui_XMLMappingDefinition { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves Parent and both ids null; the constructor below is the one that links the field
        /// into the tree.
        /// </summary>
        protected XMLMappingFieldDefinition()
        {

        }

        public XMLMappingFieldDefinition(XMLMappingDefinition xmlMappingDefinition, XMLMappingRowDefinition parent, bool isCustom)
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
            return Source + " :" + Destination;
        }


        public override List<string> KeyProperties()
        {
            // All four links, from row to output to input to root, must be present; if any one is
            // missing the method returns null rather than a key.
            if (Parent != null && Parent.Parent != null && Parent.Parent.Parent != null && Parent.Parent.Parent.Parent != null)
            {
                // For example, a root whose Type includes the Import bit makes this test true, and
                // the field is then keyed on Destination and the row id.
                if ((Parent.Parent.Parent.Parent.Type & XMLMappingType.Import) != 0) 
                {
                    // This is an import mapping so we match soley on destination
                    List<string> lstProperties = new List<string>();
                    lstProperties.Add(GetPropertyName<XMLMappingFieldDefinition, String>(this, p => p.Destination));
                    lstProperties.Add(GetPropertyName<XMLMappingFieldDefinition, Guid?>(this, p => p.uui_XMLMappingRowDefinition));

                    return lstProperties;
                }
                else
                {
                    // Any other type keys the field on Source within its row, so one source can be
                    // mapped once in each row.
                    List<string> lstProperties = new List<string>();
                    lstProperties.Add(GetPropertyName<XMLMappingFieldDefinition, String>(this, p => p.Source));
                    lstProperties.Add(GetPropertyName<XMLMappingFieldDefinition, Guid?>(this, p => p.uui_XMLMappingRowDefinition));

                    return lstProperties;
                }
            }

            return null;
        }

    }
}
