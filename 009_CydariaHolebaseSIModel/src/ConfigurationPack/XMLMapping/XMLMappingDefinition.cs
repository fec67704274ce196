/*
 * Roots a tree of XML mappings: inputs hold outputs, outputs hold rows, and rows hold fields, and
 * each child links back through Parent. The descendants read Type from this root, testing its
 * Import bit to choose their own keys. The class also carries flat lists of rows and fields and
 * three lists of entities awaiting save, update or delete; the class itself does not act on any of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping
{
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping")]
    public class XMLMappingDefinition: CPMEntity
    {
        #region Public Methods

        [DataMember]
        public virtual String Name { get; set; }

        /// <summary>
        /// Descendants test this value with a bitwise AND against XMLMappingType.Import, so any
        /// value that includes that bit counts as an import.
        /// </summary>
        [DataMember]
        public virtual XMLMappingType Type { get; set; }

        /// <summary>
        /// Only Name, Type, InputMappings and the inherited data members are in the data contract;
        /// the remaining lists and flags are left out of it.
        /// </summary>
        [DataMember]
        public virtual List<XMLMappingInputDefinition> InputMappings { get; set; }

        public virtual List<XMLMappingOutputDefinition> OutputMappings { get; set; }

        public virtual List<XMLMappingRowDefinition> RowMappings { get; set; }

        public virtual List<XMLMappingFieldDefinition> FieldMappings { get; set; }

        public virtual Boolean Populated { get; set; }

        public virtual List<CPMEntity> AwaitingSave { get; set; }

        public virtual List<CPMEntity> AwaitingUpdate { get; set; }

        public virtual List<CPMEntity> AwaitingDelete { get; set; }

        public virtual Boolean IsSystem { get; set; }
        #endregion

        #region Contructors
        public XMLMappingDefinition()
        {
            // All lists start empty, so callers can add to them without null checks.
            this.InputMappings = new List<XMLMappingInputDefinition>();
            this.OutputMappings = new List<XMLMappingOutputDefinition>();
            this.RowMappings = new List<XMLMappingRowDefinition>();
            this.FieldMappings = new List<XMLMappingFieldDefinition>();

            this.AwaitingSave = new List<CPMEntity>();

            this.AwaitingUpdate = new List<CPMEntity>();

            this.AwaitingDelete = new List<CPMEntity>();
            //Default to active
            this.IsActive = true;
        }
        #endregion

        public override string ToString()
        {
            // Gives "Name : Type", for example "Orders : Import" when Name is Orders and Type is
            // Import.
            return Name + " : " + Type.ToString();
        }

        public override List<string> KeyProperties()
        {
            List<string> lstProperties = new List<string>();

            // Name and Type together form the key of the definition.
            lstProperties.Add(GetPropertyName<XMLMappingDefinition, String>(this, p => p.Name));
            lstProperties.Add(GetPropertyName<XMLMappingDefinition, XMLMappingType>(this, p => p.Type));

            return lstProperties;
        }
    }
}
