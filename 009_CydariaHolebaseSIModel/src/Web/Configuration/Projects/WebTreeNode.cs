using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;

namespace Cydaria.HolebaseSI.Model.Web.Configuration.Projects
{
    /// <summary>
    /// Class containing a <see cref="Cydaria.HolebaseSI.Model.ConfigurationPack.Tree.TreeNodeDefinition">Tree Node Definition</see>
    /// </summary>
    public class WebTreeNode
    {
        /// <summary>
        /// The tree node title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The tree node entity name.
        /// </summary>
        public string EntityName { get; set; }

        /// <summary>
        /// The node grid identifier.
        /// </summary>
        public Guid? GridId { get; set; }

        /// <summary>
        /// Whether to display a count of the results contained relative to this node in the tree node.
        /// </summary>
        public bool ShowCount { get; set; }

        /// <summary>
        /// Whether the tree node definition displays its children beneath it.
        /// </summary>
        public bool Expanded { get; set; }

        /// <summary>
        /// The search definition used to retrieve results for this tree node.
        /// </summary>
        public Guid? SearchDefinitionId { get; set; } 

        /// <summary>
        /// The node type, i.e. Folder.
        /// </summary>
        public TreeNodeDefinition.NodeTypes NodeType { get; set; }

        /// <summary>
        /// A collecion of child nodes related to this node.
        /// </summary>
        public IEnumerable<WebTreeNode> Children { get; set; }

    }
}
