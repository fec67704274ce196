/*
 * Wraps a TreeNodeDefinition in an in-memory tree with a parent link, a child list and a depth.
 */
using System.Collections.Generic;
using System;

namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Tree
{
    [Serializable]
    public class HierarchyTreeNodeDefinition
    {
        /// <summary>
        /// Internal fields allow code in the same assembly to link nodes directly without going
        /// through the properties.
        /// </summary>
        internal HierarchyTreeNodeDefinition _parentNode;
        private TreeNodeDefinition _nodeDef;
        /// <summary>
        /// Starts empty, so ChildrenNodes is not null unless a caller assigns null.
        /// </summary>
        internal List<HierarchyTreeNodeDefinition> _childNodes = new List<HierarchyTreeNodeDefinition>();

        /// <summary>
        /// Setting a parent does not add this node to that parent's children, and adding a child
        /// does not set its parent; callers keep both sides consistent.
        /// </summary>
        public HierarchyTreeNodeDefinition ParentNode
        {
            get { return _parentNode; }
            set { _parentNode = value; }
        }

        public List<HierarchyTreeNodeDefinition> ChildrenNodes
        {
            get { return _childNodes; }
            set { _childNodes = value; }
        }

        public TreeNodeDefinition NodeDef
        {
            get { return _nodeDef; }
            set { _nodeDef = value; }
        }

        /// <summary>
        /// Not computed here; it holds whatever value the code that builds the tree assigns.
        /// </summary>
        public int TreeDepth { get; set; }

        public HierarchyTreeNodeDefinition(TreeNodeDefinition nodeDef)
        {
            this._nodeDef = nodeDef;
        }

        public Guid? PrivateToUserId { get; set; }
    }
}
