/*
 * Describes a row of an XML mapping, which sits under an output group and holds field definitions
 * along with a condition, merge flags and a sort order. Parent points to the output and keeps
 * uui_XMLMappingOutputDefinition equal to that output's Id at the time of assignment.
 * KeyProperties never supplies a key, and fields key themselves on this row's id instead.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping")]
    public class XMLMappingRowDefinition: XMLMappingItem
    {
        #region Private Fields
        private XMLMappingOutputDefinition _parent;
        #endregion

        #region Public Methods
        [DataMember]
        public virtual string Condition { get; set; }

        [DataMember]
        public virtual bool Merge { get; set; }

        [DataMember]
        public virtual bool MergeOnly { get; set; }

        /// <summary>
        /// Marked [DataMember], so a data-contract serialization carries fields downward under
        /// their row; Parent and the uui_ ids have no such mark and stay unset after that kind of
        /// deserialization.
        /// </summary>
        [DataMember]
        public virtual List<XMLMappingFieldDefinition> FieldMappings { get; set; }

        /// <summary>
        /// The setter is protected, so outside code changes this id only through Parent.
        /// </summary>
        public virtual Guid? uui_XMLMappingOutputDefinition { get; protected set; }

        public virtual XMLMappingOutputDefinition Parent
        {
            get { return _parent; }
            set
            {
                // The output's Id is copied on assignment; assigning null clears the id as well as
                // the link.
                _parent = value;
                if (value != null)
                {
                    uui_XMLMappingOutputDefinition = value.Id;
                }
                else
                {
                    uui_XMLMappingOutputDefinition = null;
                }
            }
        }

        /// <summary>
        /// Publicly settable and taken from the constructor argument, not from the output's chain
        /// of parents.
        /// </summary>
        public virtual Guid? uui_XMLMappingDefinition { get; set; } 

        [DataMember]
        public virtual Decimal Order { get; set; }
        #endregion

        #region Constructors
        protected XMLMappingRowDefinition()
        {
            // Runs first in the public constructor, so FieldMappings is never null after
            // construction.
            this.FieldMappings = new List<XMLMappingFieldDefinition>();
        }

        public XMLMappingRowDefinition(XMLMappingDefinition xmlMappingDefinition, XMLMappingOutputDefinition parent, bool isCustom)
            : this()
        {
            // Reads Id from the argument directly, so a null definition throws here before Parent
            // is set.
            this.uui_XMLMappingDefinition = xmlMappingDefinition.Id;
            Parent = parent;
            IsCustom = isCustom;
        }
        #endregion

        public override List<string> KeyProperties()
        {
            // Rows are not keyed for either import or export mappings, so this always returns null
            return null;
        }
    }
}
