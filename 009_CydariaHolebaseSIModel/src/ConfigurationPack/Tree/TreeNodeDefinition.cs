/*
 * Defines one node of a navigation tree: its title, entity and grid names, sort order, expansion
 * and count flags, parent id and search definition. The node type is stored internally as text and
 * exposed as an enum. KeyProperties returns an empty list, not null, so the node has no key
 * fields.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.Common;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Tree
{
    [Serializable]
    [DataContract(Namespace = "http://www.cydaria.example/Cydaria.HolebaseSI.Model.ConfigurationPack.Tree")]
    public class TreeNodeDefinition : CPMEntity, IEntityDefinition
    {
        [DataMember]
        public virtual String Title { get; set; }

        [DataMember]
        public virtual String EntityName { get; set; }

        [DataMember]
        public virtual String GridDefinitionName { get; set; }

        [DataMember]
        public virtual decimal Order { get; set; }

        [DataMember]
        public virtual bool ShowCount { get; set; }

        [DataMember]
        public virtual bool Expanded { get; set; }

        [DataMember]
        public virtual Guid? ParentId { get; set; }

        [DataMember]
        public virtual Guid? uui_SearchDefinition { get; set; }

        /// <summary>
        /// Holds the lowercase enum name; it has no [DataMember], so the data contract carries the
        /// type through NodeType instead.
        /// </summary>
        private string _nodeType;

        [DataMember]
        public virtual NodeTypes NodeType
        {
            get
            {
                // Falls back to folder for null, which a new instance has, and for any text other
                // than the three names.
                NodeTypes nodeType = NodeTypes.folder;

                switch(_nodeType) 
                {
                    case "grid" :
                        nodeType = NodeTypes.grid;
                        break;
                    case "folder" :
                        nodeType = NodeTypes.folder;
                        break;
                    case "data" :
                        nodeType = NodeTypes.data;
                        break;
                }

                return nodeType;            
            }
            // Enum names are lowercase, so ToString yields exactly the strings the getter matches;
            // for example, setting data stores "data", which reads back as data.
            set { _nodeType = value.ToString(); }
        }

        public enum NodeTypes 
        {
            grid,
            folder,
            data
        }

        public override string ToString()
        {
            // Returns null when Title has not been set.
            return Title;
        }

        public override List<string> KeyProperties()
        {
            // An empty list rather than null: the key is defined, but it contains no properties.
            List<string> lstProperties = new List<string>();

            return lstProperties;
        }

        #region Constructors
        public TreeNodeDefinition() : base()
        {

        }
        #endregion

    }
}
