using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Model.Tree
{
    /// <summary>
    /// A tree node.
    /// </summary>
    public class TreeNode
    {
        private bool _initialCountZero;

        /// <summary>
        /// The Collection of Child Nodes
        /// </summary>
        public List<TreeNode> TreeNodes { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Collection of child Node Definitions
        /// </summary>
        public List<TreeNodeDefinition> ChildNodeDefinitions { get; set; }

        /// <summary>
        /// Node Definition
        /// </summary>
        public TreeNodeDefinition NodeDefinition { get; set; }

        /// <summary>
        /// Holds the data record this node represents.
        /// </summary>
        public DynamicModel dataItem { get; set; }

        /// <summary>
        /// Whether the count of this node was initially set to zero,
        /// to avoid running any queries.
        /// </summary>
        public bool InitialCountZero
        {
            get { return _initialCountZero; }
            set { _initialCountZero = value; }
        }

        /// <summary>
        /// The list of tree node filter items.
        /// </summary>
        public List<TreeNodeFilterItem> FilterItems { get; set; }

        /// <summary>
        /// Creates a new <see cref="TreeNode"/>.
        /// </summary>
        public TreeNode()
        {
            // The child lists start out empty, so children can be added right away. FilterItems is
            // not created and stays null.
            TreeNodes = new List<TreeNode>();
            ChildNodeDefinitions = new List<TreeNodeDefinition>();
        }

        /// <summary>
        /// Creates a new <see cref="TreeNode"/> with the specified name.
        /// </summary>
        /// <param name="name">The tree node name.</param>
        public TreeNode(string name)
            : this()
        {
            this.Name = name;
        }
    }

    /// <summary>
    /// A tree node filter item.
    /// </summary>
    public class TreeNodeFilterItem
    {
        /// <summary>
        /// The id of the filter item.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The entity name of the filter item.
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// The associated dynamic model data.
        /// </summary>
        public DynamicModel Data { get; set; }

        /// <summary>
        /// Creates a new <see cref="TreeNodeFilterItem"/> with the specified id and entity name.
        /// </summary>
        /// <param name="id">The unique filter item identifier.</param>
        /// <param name="entityName">The name of the entity model.</param>
        public TreeNodeFilterItem(Guid id, string entityName)
        {
            Id = id;
            EntityName = entityName;
        }

        /// <summary>
        /// Creates a new <see cref="TreeNodeFilterItem"/> with the specified dynamic model data.
        /// </summary>
        /// <param name="data">A dynamic model containing the data for this filter item.</param>
        public TreeNodeFilterItem(DynamicModel data)
        {
            // data must not be null. The Id and entity name are copied from it and the model
            // itself is kept in Data.
            Id = data.Id;
            EntityName = data.Type;
            Data = data;
        }
    }
}
