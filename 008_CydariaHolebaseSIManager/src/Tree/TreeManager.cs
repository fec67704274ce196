/*
 * Builds the navigation tree lazily from the configuration pack's tree node definitions, and runs
 * the searches and counts that tree nodes need. GetTree makes a synthetic root and hands it to
 * ProcessNode, which makes one TreeNode per child definition and skips folders whose entity is
 * inactive. ProcessFolderNode then gives each new node one placeholder child named "dummy" per
 * subordinate definition. LoadChildData later spots that placeholder, clears it and runs
 * ProcessNode again, so the tree grows one level per expansion. Filter items pass from parent to
 * child and are turned into Id filters by BuildSearchDefinition, which CountGridDataAsync uses to
 * get a row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Model;
using Cydaria.HolebaseSI.Model.Tree;
using Cydaria.HolebaseSI.Manager.Tree;

namespace Cydaria.HolebaseSI.Manager.Tree
{
    /// <summary>
    /// Handles building the Treeview
    /// </summary>
    public class TreeManager
    {
        /// <summary>
        /// Gets the tree.
        /// </summary>
        public TreeNode GetTree()
        {

            // The root is never displayed data; its empty definition only anchors the root node
            // definitions so that ProcessNode can treat it like any other parent.
            TreeNode root = new TreeNode("root");
            root.NodeDefinition = new TreeNodeDefinition();

            // get and store the root nodes
            List<TreeNodeDefinition> rootChildren = ServiceLocator.CPM.Tree.GetRootNodes();
            if (rootChildren == null)
            {
                // The TreeException constructor also writes the error to the global logger before
                // the exception propagates.
                throw new TreeException(TreeException.ErrorType.NullNodeDefinition, "List of root tree node definitions is null");
            }
            foreach (TreeNodeDefinition nodeDef in rootChildren)
            {
                // ProcessNode iterates ChildNodeDefinitions, not TreeNodes, so the definitions
                // must be copied in before it is called.
                root.ChildNodeDefinitions.Add(nodeDef);
            }

            // Process the nodes - identify folders and embed children.
            // When it encounters a node that needs further decoding, it deals with it by recursively passing the node down
            root = this.ProcessNode(root);

            return root;
        }

        /// <summary>
        /// Loads the child data.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <returns></returns>
        public TreeNode LoadChildData(TreeNode parentNode)
        {
            if (parentNode == null)
            {
                throw new TreeException(TreeException.ErrorType.NullMethodParameter, "parentNode passed into LoadChildData is null");
            }

            Log.Debug($"Loading child data for Node name : {parentNode.Name}, nodeDefinition Id : {parentNode.NodeDefinition.Id}");

            // A first child named "dummy" marks a node that ProcessFolderNode gave placeholders
            // but whose real children were never built; any other state means the node was already
            // expanded or had no subordinate definitions.
            if (parentNode.TreeNodes.Count > 0 && parentNode.TreeNodes[0].Name == "dummy")
            {
                // Placeholders must be removed first, or ProcessNode would append real children
                // after them.
                parentNode.TreeNodes.Clear();
                // ProcessNode reuses the ChildNodeDefinitions filled in by ProcessFolderNode, so
                // each real child gets its own placeholders one level further down.
                parentNode = this.ProcessNode(parentNode);
            }
            else
            {
                Log.Debug($"Children already loaded or has not children, Node name : {parentNode.Name}, nodeDefinition Id : {parentNode.NodeDefinition.Id}");
            }

            return parentNode;
        }

        /// <summary>
        /// Gets the combo data.
        /// </summary>
        /// <param name="entityName">Name of the entity.</param>
        /// <param name="displayPropertyName">Name of the display property.</param>
        /// 
        /// <returns></returns>
        public DynamicModel[] GetComboData(string entityName, string displayPropertyName, List<TreeNodeFilterItem> filterItems)
        {
            // get the entity definition
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entityName);

            // get the display property
            PropertyDefinition displayProperty = ServiceLocator.CPM.Model.GetProperty(entityDefinition, displayPropertyName);

            // build and perform the search

            SearchDefinition newSearchDefinition = new SearchDefinition(entityDefinition);
            
           


            // A fresh group replaces whatever the new SearchDefinition held; with no filter items
            // the group stays empty and the search is left unfiltered.
            newSearchDefinition.FilterGroup = new FilterGroup();
            foreach (var nodeFilter in filterItems)
            {
                var id = ServiceLocator.CPM.Model.GetProperty(nodeFilter.EntityName, "Id");
                // Setting And to false on each pass makes the Id filters alternatives, so a row
                // matching any one filter item's Id is returned.
                newSearchDefinition.FilterGroup.And = false;
                newSearchDefinition.FilterGroup.Filters.Add(new Filter(id, Operator.Equals, nodeFilter.Id));
            }


            newSearchDefinition.Orderings.Add(new Ordering(displayProperty, true));

            // IncludeMainEntityId adds the row's own Id to each result alongside the projected
            // display value.
            Criteria criteria = new Criteria(newSearchDefinition) { IncludeMainEntityId = true, IncludeDataCriteria = true };
            criteria.Projections.Add(new Projection(displayProperty));
            var searchResults = ServiceLocator.Manager.Model.Execute<object[]>(criteria);
            var results = searchResults.Results;
                

            // build the list of dynamic models
            List<DynamicModel> resultsList = new List<DynamicModel>();
            // The loop relies on each row holding the display value at index 0 and the entity Id
            // at index 1.
            foreach (object[] item in results)
            {
                Guid id =(Guid) item[1];
                // One lightweight model per row, carrying only the Id and the display property,
                // which is enough to fill a combo.
                DynamicModel dm = new DynamicModel(entityName, id);

                // Don't need all the notifications
                dm.DisableEvents();

                // Need to set as loading otherwise the model will search for invalid properties and blow up
                dm.IsLoading = true;
                dm[displayPropertyName] = item[0];
                dm.IsLoading = false;
                resultsList.Add(dm);
            }

            // An empty search result gives an empty array rather than null.
            return resultsList.ToArray();
        }

        /// <summary>
        /// Search throug all the tree
        /// </summary>
        /// <returns></returns>
        public List<TreeNode> Search(string searchString)
        {
            // Unlike GetTree, the matches come back as a flat list with no placeholder children
            // and no filter items.
            List<TreeNodeDefinition> searchList = ServiceLocator.CPM.Tree.GetSearchNodes(searchString);
            List<TreeNode> searchResults = new List<TreeNode>();

            //Filter out Node definitions with an ActivationDefinition
            foreach (var node in searchList)
            {
                // Same activation check as ProcessNode, so search never offers a folder the tree
                // itself would hide.
                if (node.NodeType == TreeNodeDefinition.NodeTypes.folder && !string.IsNullOrEmpty(node.EntityName))
                {
                    var entity = ServiceLocator.CPM.Model.GetEntity(node.EntityName);
                    if (!entity.IsActive)
                    {
                        continue;
                    }
                }

                TreeNode newNode = new TreeNode(node.Title);
                newNode.NodeDefinition = node;
                searchResults.Add(newNode);
            }

            return searchResults;
        }

        #region Private

        /// <summary>
        /// Process the nodes given the list of child nodes and the current parent node.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        private TreeNode ProcessNode(TreeNode parentNode)
        {
            if (parentNode == null)
            {
                throw new TreeException(TreeException.ErrorType.NullMethodParameter, "parentNode passed into ProcessNode is null");
            }

            // Non-folder definitions and folders without an entity name skip the activation check
            // and are always added.
            foreach (TreeNodeDefinition nodeDefinition in parentNode.ChildNodeDefinitions)
            {
                // Check activation rule
                if (nodeDefinition.NodeType == TreeNodeDefinition.NodeTypes.folder && !string.IsNullOrEmpty(nodeDefinition.EntityName))
                {
                    var entity = ServiceLocator.CPM.Model.GetEntity(nodeDefinition.EntityName);
                    if (!entity.IsActive)
                    {
                        continue;
                    }
                }


                TreeNode childNode = new TreeNode(nodeDefinition.Title);
                // The child carries the parent's filter items, so a folder reached under a
                // filtered node is later searched and counted with the same Id restriction.
                childNode.FilterItems = parentNode.FilterItems;

                // store the definition and the original parent node
                childNode.NodeDefinition = nodeDefinition;

                // if the node is a folder or groundmodel, then embed the children
                switch (nodeDefinition.NodeType)
                {
                    case TreeNodeDefinition.NodeTypes.folder:
                    // Both folder and data definitions are expanded the same way; they differ only
                    // in how later code uses them.
                    case TreeNodeDefinition.NodeTypes.data:
                    {
                        // Process the node
                        childNode = this.ProcessFolderNode(childNode, nodeDefinition);

                        // add the node to the parent
                        parentNode.TreeNodes.Add(childNode);
                        break;
                    }

                    default:
                    {
                        // Any other node type stops the whole build rather than leaving that node
                        // out.
                        throw new NotImplementedException("Tree node type : " + nodeDefinition.NodeType + " is not implemented");
                    }
                }
            }

            // return the parent
            return parentNode;
        }

        /// <summary>
        /// Processes the folder node.
        /// </summary>
        /// <param name="childNode">The child node.</param>
        /// <param name="childNodeDefinition">The child node definition.</param>
        /// <returns></returns>
        private TreeNode ProcessFolderNode(TreeNode childNode, TreeNodeDefinition childNodeDefinition)
        {
            // get the subordinate node definitions for the subordinate node based on the node definition
            List<TreeNodeDefinition> subordinateDefinition = ServiceLocator.CPM.Tree.GetChildNodes(childNodeDefinition);
            // An empty list is allowed and yields a node with no placeholders; only a null list is
            // an error.
            if (subordinateDefinition == null)
            {
                throw new TreeException(TreeException.ErrorType.NullNodeDefinition, "Child node def are null for : " + childNodeDefinition.Title);
            }
            foreach (TreeNodeDefinition nodeDefinition in subordinateDefinition)
            {
                // The placeholder is named "dummy" so that LoadChildData can recognise it, and its
                // definition is set so the node can show an expand marker before children are
                // loaded.
                TreeNode node = new TreeNode("dummy");
                node.NodeDefinition = nodeDefinition;
                childNode.ChildNodeDefinitions.Add(nodeDefinition);
                childNode.TreeNodes.Add(node);
            }

            // Return the node with subordinate (dummy) nodes
            return childNode;
        }

        /// <summary>
        /// Returns null when the node has neither filter items nor a saved search id, so callers
        /// must accept a null search.
        /// </summary>
        private async Task<SearchDefinition> BuildSearchDefinition(TreeNode node)
        {
            SearchDefinition savedSearch = null;
            if ((node.FilterItems != null && node.FilterItems.Count > 0) || node.NodeDefinition.uui_SearchDefinition != null)
            {
                TreeNodeDefinition nodeDefinition = node.NodeDefinition;
                Guid? projectId = ServiceLocator.Manager.Project.CurrentProjectID;
                var entity = ServiceLocator.CPM.Model.GetEntity(nodeDefinition.EntityName);
                if (node.NodeDefinition.uui_SearchDefinition != null)
                {
                    // If loading gives null, a blank search on the node's entity is used instead.
                    savedSearch = ServiceLocator.Manager.SavedSearch.Load(node.NodeDefinition.uui_SearchDefinition.Value);
                }
                if (savedSearch == null)
                {
                    savedSearch = new SearchDefinition(entity);
                }
                if (node.FilterItems != null && node.FilterItems.Count > 0)
                {
                    var filterGroup = new FilterGroup { Or = true };
                    // Only filter items of the first item's entity are applied. For example, items
                    // Hole A, Hole B, Sample C give two OR-ed Id filters on Hole, and Sample C is
                    // logged and dropped.
                    var filterEntity = node.FilterItems[0].EntityName;
                    var filterProperty = ServiceLocator.CPM.Model.GetProperty(filterEntity, "Id");

                    // This entity check happens only on the filter path; the saved-search-only
                    // path uses the entity without checking it.
                    if (entity == null)
                    {
                        throw new TreeException(TreeException.ErrorType.UnknownEntityName, "Could not find entity definition for : " + nodeDefinition.EntityName + ". Node Definition ID : " + nodeDefinition.Id);
                    }
                    if (filterProperty == null)
                    {
                        throw new TreeException(TreeException.ErrorType.UnknownEntityName, "Could not find filter entity definition for : " + filterEntity);
                    }
                    List<Guid> filterIds = new List<Guid>();
                    foreach (var nodeFilter in node.FilterItems)
                    {
                        if (nodeFilter.EntityName == filterEntity)
                        {
                            filterGroup.Filters.Add(new Filter(filterProperty, Operator.Equals, nodeFilter.Id));
                            filterIds.Add(nodeFilter.Id);
                        }
                        else
                        {
                            Log.Error("Attempting to filter tree on different types. " + nodeFilter.EntityName + " not equal " + filterEntity);
                        }
                    }
                    // Exceeding the limit only logs an error; the search is still built with every
                    // id.
                    if (filterIds.Count > 1500)
                    {
                        Log.Error("Filter with : " + filterIds.Count + " give, This has only been tested with 1500 id, any more could crash due to query length");
                    }
                    // When the saved search already has filters, the OR group is nested inside it,
                    // so it is combined by that outer group's own setting.
                    if (savedSearch.FilterGroup == null)
                    {
                        savedSearch.FilterGroup = filterGroup;
                    }
                    else
                    {
                        savedSearch.FilterGroup.FilterGroups.Add(filterGroup);
                    }
                }
            }
            return savedSearch;
        }

        /// <summary>
        /// Counts the grid data.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public async Task<int> CountGridDataAsync(TreeNode node)
        {
            // The result is 0 when the node has no definition, -1 when it is not a folder with an
            // entity or the count service returns nothing, otherwise the service's count.
            int dataCount = -1;
            if (node.NodeDefinition == null)
            {
                return 0;
            }
            TreeNodeDefinition nodeDefinition = node.NodeDefinition;
            if (!string.IsNullOrEmpty(nodeDefinition.EntityName) && nodeDefinition.NodeType == TreeNodeDefinition.NodeTypes.folder)
            {
                CacheDataCount cdc = null;
                // Task.Run unwraps the returned Task, so the await yields the SearchDefinition
                // itself, which may be null.
                var search = await Task.Run(() => BuildSearchDefinition(node));
                // The search is passed as built, so an unfiltered node is counted over the whole
                // entity.
                cdc = await ServiceLocator.Manager.DataCount.GetForEntity(nodeDefinition.EntityName, search);
                if (cdc != null)
                {
                    dataCount = cdc.Count;
                }
            }

            return dataCount;
        }
        #endregion
    }
}
