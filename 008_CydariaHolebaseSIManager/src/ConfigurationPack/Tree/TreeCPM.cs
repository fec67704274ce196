using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Extensions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Tree;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Tree
{
    /// <summary>
    /// Handle loading tree data from the database and populating in-memory cpm tree structure
    /// </summary>
    [Serializable]
    public class TreeCPM
    {
        /// <summary>
        /// Reference to the name of the report folder in the tree.
        /// </summary>
        public const string REPORTS_FOLDER_NAME = "Reports";

        /// <summary>
        /// Reference to the name of the saved search folder in the tree.
        /// </summary>
        public const string SAVED_SEARCH_FOLDER_NAME = "Saved Searches";

        private bool _isInitalised;
        private bool _isSecurityFiltered;

        private readonly List<HierarchyTreeNodeDefinition> _nodes = new List<HierarchyTreeNodeDefinition>();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is initalised.
        /// </summary>
        /// <value><c>true</c> if this instance is initalised; otherwise, <c>false</c>.</value>
        public bool IsInitalised
        {
            get { return _isInitalised; }
            private set { _isInitalised = value; }
        }

        /// <summary>
        /// Gets or sets a value which indicates whether the tree has been security filtered
        /// </summary>
        public bool IsSecurityFiltered
        {
            get { return _isSecurityFiltered; }
            private set { _isSecurityFiltered = value; }
        }

        /// <summary>
        /// Gets the node definitions which are at the root of the tree.
        /// </summary>
        /// <returns>List of TreeNodeDefinition objects</returns>
        public List<TreeNodeDefinition> GetRootNodes()
        {
            IEnumerable<HierarchyTreeNodeDefinition> rootNodes = _nodes.FindAll(x => x.NodeDef.ParentId == null);
            
            rootNodes = ApplySecurity(rootNodes);

            List<TreeNodeDefinition> result = new List<TreeNodeDefinition>();

            if (rootNodes == null || rootNodes.Count() == 0)
            {
                Log.Debug("Cannot find any root tree nodes");
            }
            else
            {
                foreach (HierarchyTreeNodeDefinition node in rootNodes)
                {
                    result.Add(node.NodeDef);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets node definitions which are in the branch of an entity definition. 
        /// </summary>
        /// <remarks>Useful to produce a hierarchy tree to a config pack entities </remarks>
        /// <param name="entities">list of entities require</param>
        /// <returns>list of node definitions require</returns>
        public List<TreeNodeDefinition> GetNodeInBranchFromEntities(List<IEntityDefinition> entities)
        {
            List<TreeNodeDefinition> result = new List<TreeNodeDefinition>();

            IEnumerable<HierarchyTreeNodeDefinition> nodeDefs = _nodes.FindAll(
                n => entities.Exists(e => e.EntityName == n.NodeDef.EntityName));

            nodeDefs = ApplySecurity(nodeDefs);

            foreach (HierarchyTreeNodeDefinition nodeDef in nodeDefs)
            {
                // Only the matched nodes are security filtered; ancestors are added without
                // filtering, and a shared ancestor is listed once for each matched node under it.
                HierarchyTreeNodeDefinition def = nodeDef;
                result.Add(def.NodeDef);

                // Walks up to the root so the branch from the entity node to its top folder is
                // returned, child first.
                while (def.ParentNode != null)
                {
                    def = def.ParentNode;
                    result.Add(def.NodeDef);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the node definitions which are below the supplied one in the tree.
        /// </summary>
        /// <param name="parent">The parent tree node definition to get child nodes of</param>
        /// <returns>List of TreeNodeDefinition objects</returns>
        public List<TreeNodeDefinition> GetChildNodes(TreeNodeDefinition parent)
        {
            if (parent == null)
            {
                throw new TreeException(TreeException.ErrorType.NullMethodParameter, "parent node definition is null in GetChildNodes");
            }
            
            HierarchyTreeNodeDefinition parentHierarchy = _nodes.Find(x => x.NodeDef.Id == parent.Id);

            // A parent hidden by security is reported as not found, not as an empty child list.
            parentHierarchy = ApplySecurity(parentHierarchy);

            if (parentHierarchy == null)
            {
                throw new TreeException(TreeException.ErrorType.NodeDefinitionNotFound, "Could not find nodedefinition id : " + parent.Id + ", Title : " + parent.Title + " in hierarchy cache");
            }

            List<TreeNodeDefinition> children = new List<TreeNodeDefinition>();

            foreach (HierarchyTreeNodeDefinition child in parentHierarchy.ChildrenNodes)
            {
                HierarchyTreeNodeDefinition filteredNode = ApplySecurity(child);

                if (filteredNode != null)
                {
                    children.Add(filteredNode.NodeDef);
                }
            }

            return children;
        }

        /// <summary>
        /// Gets all the folders in the tree (including their children)
        /// </summary>
        /// <remarks>Useful to bootstrap the tree in the GUI</remarks>
        /// <returns>List of TreeNodeDefinitions which are folders</returns>
        public List<HierarchyTreeNodeDefinition> GetTreeFolders()
        {
            // Only root folders are taken, in Order, as starting points; the ParentNode check in
            // the loop always holds for them.
            List<HierarchyTreeNodeDefinition> folders = _nodes
                    .FindAll(n => n.NodeDef.NodeType == TreeNodeDefinition.NodeTypes.folder && n.ParentNode == null)
                    .OrderBy(f => f.NodeDef.Order)
                    .ToList();

            List<HierarchyTreeNodeDefinition> results = new List<HierarchyTreeNodeDefinition>();

            foreach (HierarchyTreeNodeDefinition folder in folders)
            {
                //Only want root folder
                if (folder.ParentNode == null)
                {
                    Action<HierarchyTreeNodeDefinition> traverse = null;

                    // Recursion stops at any non-folder node, so folders sit in
                    // parent-before-child order and anything below a leaf is left out.
                    traverse = n =>
                               {
                                   if (n.NodeDef.NodeType == TreeNodeDefinition.NodeTypes.folder)
                                   {
                                       results.Add(n);
                                       n.ChildrenNodes.ForEach(traverse);
                                   }
                               };

                    traverse(folder);
                }
            }

            // Security runs after the traversal, so a removed folder's sub-folders are kept if
            // they are not private themselves.
            results = ApplySecurity(results).ToList();

            return results;
        }

        /// <summary>
        /// This is the (reports) top folder node in the tree.
        /// </summary>
        /// <returns>The report folder as a Folder object</returns>
        public TreeNodeDefinition GetReportFolderNode()
        {
            // Matches only a root folder titled exactly Reports.
            var node = _nodes.Find(n =>
                                   n.NodeDef.NodeType == TreeNodeDefinition.NodeTypes.folder &&
                                   n.NodeDef.Title == REPORTS_FOLDER_NAME &&
                                   n.ParentNode == null);

            return node != null ? node.NodeDef : null;
        }
        
        /// <summary>
        ///   This is the (reports or saved searches) top folder node in the tree.
        /// </summary>
        /// <param name="folderName">Either 'Saved Searches' or 'Reports'</param>
        /// <returns> The report folder as a Folder object</returns>
        public TreeNodeDefinition GetReportFolderNode(string folderName)
        {
            // Matches a root folder of that name, or a folder directly under a folder titled
            // Reports.
            var node = _nodes.Find(n =>
                                       n.NodeDef.NodeType == TreeNodeDefinition.NodeTypes.folder &&
                                       n.NodeDef.Title == folderName &&
                                       (n.ParentNode == null ||
                                       n.ParentNode.NodeDef.NodeType == TreeNodeDefinition.NodeTypes.folder &&
                                       n.ParentNode.NodeDef.Title == REPORTS_FOLDER_NAME));

            return node != null ? node.NodeDef : null;
        }

        /// <summary>
        /// Deletes the tree node for entity.
        /// </summary>
        /// <param name="entity">The entity to remove from the tree</param>
        public void DeleteNodeForEntity(IEntityDefinition entity)
        {
            HierarchyTreeNodeDefinition nodeDef = GetTreeNodeForEntity(entity);

            if (nodeDef != null)
            {
                // The database row is deleted first, then the node is unlinked from its parent and
                // from _nodes without a full reload.
                ServiceLocator.Persistance.Delete(nodeDef.NodeDef);

                nodeDef.ParentNode.ChildrenNodes.Remove(nodeDef);
                _nodes.Remove(nodeDef);
            }
        }

        /// <summary>
        /// Gets the actual tree node containing the supplied entity (as opposed to the folder) 
        /// </summary>
        /// <param name="entity">The IEntity object to find the tree node for</param>
        /// <returns>TreeNode</returns>
        public HierarchyTreeNodeDefinition GetTreeNodeForEntity(IEntityDefinition entity)
        {
            // Returns the first node of any type whose EntityName matches, or null when none
            // matches or it is hidden by security.
            HierarchyTreeNodeDefinition folder = _nodes.Find(n => n.NodeDef.EntityName == entity.EntityName);

            folder = ApplySecurity(folder);

            return folder;
        }

        /// <summary>
        /// Gets the tree folder (top level node in the tree) for an entity definition
        /// </summary>
        /// <remarks>Doesn't mean that the tree has node nodes created for an entity. Just the folder linked to it.</remarks>
        /// <param name="entity">The IEntity object to find the tree folder node for</param>
        /// <returns>TreeNode</returns>
        public HierarchyTreeNodeDefinition GetTreeFolderForEntity(IEntityDefinition entity)
        {
            HierarchyTreeNodeDefinition def = _nodes.Find(n => n.NodeDef.EntityName == entity.EntityName);

            if (def != null)
            {
                // Climbs from the entity's node to the nearest folder above it; a folder linked to
                // the entity itself is returned as is.
                while (def.NodeDef.NodeType != TreeNodeDefinition.NodeTypes.folder)
                {
                    def = def.ParentNode;
                }
            }

            def = ApplySecurity(def);

            return def;
        }
        
        /// <summary>
        /// Saves a TreeNodeDefinition object to the database.
        /// <param name="nodeDef">The TreeNodeDefinition object to save to the database</param>
        /// </summary>
        public void AddTreeNodeDefinition(TreeNodeDefinition nodeDef)
        {
            if (nodeDef == null)
            {
                throw new TreeException(TreeException.ErrorType.NullMethodParameter, "TreeNodeDefinition is null passed into AddTreeNodeDefinition");	
            }

            ValidationErrors errors = this.ValidateNodeDefinition(nodeDef);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Node Def : " + nodeDef.Id + " - Failed validation while loading from database", errors);
            }

            // Order is set before saving so the stored row already has its position.
            nodeDef.Order = GetOrder(nodeDef);

            ServiceLocator.Persistance.Save(nodeDef);
            
            // A full reload links the new node into the hierarchy and restores PrivateToUserId
            // values.
            LoadNodeHierarchy();
        }

        /// <summary>
        /// update a TreeNodeDefinition object to the database.
        /// </summary>
        /// <param name="nodeDef">The TreeNodeDefinition object to update in database</param>
        public void UpdateTreeNodeDefinition(TreeNodeDefinition nodeDef)
        {
            if (nodeDef == null)
            {
                throw new TreeException(TreeException.ErrorType.NullMethodParameter, "TreeNodeDefinition is null passed into AddTreeNodeDefinition");
            }

            ValidationErrors errors = this.ValidateNodeDefinition(nodeDef);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Node Def : " + nodeDef.Id + " - Failed validation while loading from database", errors);
            }

            // Recomputed on every update, so a changed Title or parent moves the node among its
            // siblings.
            nodeDef.Order = GetOrder(nodeDef);

            ServiceLocator.Persistance.Update(nodeDef);

            LoadNodeHierarchy();
        }

        /// <summary>
        /// Get the order decimal for a savedsearch or report node definition.  Taking into account ordering on Title
        /// </summary>
        /// <remarks>It will make up a decimal within the parent nodes decimal order.  So if the parent node as an order
        /// of 10 then the child wil be between 10 and 11</remarks>
        /// <param name="node">node definition required</param>
        /// <returns>advised order for the node</returns>
        public decimal GetOrder(TreeNodeDefinition node)
        {
            // Folders start counting from 1000, so a first folder under a parent gets 1001, or
            // 1000.1 when it sorts before the first sibling.
            const int folderBase = 1000;

            HierarchyTreeNodeDefinition parentNode = _nodes.Find(n => n.NodeDef.Id == node.ParentId);

            decimal order = node.Order;

            if (parentNode != null)
            {
                //Used to determine the highest order for children that are less than this node
                decimal currentMaxOrder = 0;

                if (node.NodeType == TreeNodeDefinition.NodeTypes.folder)
                {
                    currentMaxOrder = folderBase;
                }

                // This walk relies on ChildrenNodes being in Order then Title sequence, as built
                // in LoadNodeHierarchy; siblings of another node type are skipped.
                foreach (HierarchyTreeNodeDefinition childNode in parentNode.ChildrenNodes)
                {
                    if (node.NodeType == childNode.NodeDef.NodeType)
                    {
                        //find me in list to check sibling ordered < mine to order in front of them
                        if (String.Compare(node.Title, childNode.NodeDef.Title) < 0)
                        {
                            // Only 0.1 is added, so the new node sits after the last lower sibling
                            // and before the first higher one without renumbering the others.
                            return (currentMaxOrder + 0.1M);
                        }

                        currentMaxOrder = childNode.NodeDef.Order;
                    }
                }

                // Reached when no same-type sibling sorts after this node, so it goes one whole
                // step past the highest one seen.
                order = currentMaxOrder + 1;
            }

            return order;
        }

        /// <summary>
        /// Validates the node definition.
        /// </summary>
        /// <param name="nodeDef">The node def.</param>
        /// <returns></returns>
        public ValidationErrors ValidateNodeDefinition(TreeNodeDefinition nodeDef)
        {
            ValidationErrors errors = new ValidationErrors();

            if (nodeDef == null)
            {
                throw new TreeException(TreeException.ErrorType.NullMethodParameter, "Null node def passed to ValidateNodeDefinition");
            }
            
            switch (nodeDef.NodeType)
            {
                case TreeNodeDefinition.NodeTypes.grid:

                    // Leaf nodes must point at a group the model can find; folders need no check.
                    if (ServiceLocator.CPM.Model.GetEntity(nodeDef.EntityName) == null)
                    {
                        errors.Add(
                            new ValidationError("Project explorer node is linked to group : " + nodeDef.EntityName +
                                                " which cannot be found", ValidationStatus.Error,
                                                ValidationSource.Entity));
                    }

                    break;
                case TreeNodeDefinition.NodeTypes.folder:

                    break;
                default:
                    // Any node type other than Leaf or Folder aborts validation and, during load,
                    // the whole tree load.
                    throw new NotImplementedException(nodeDef.GetType().ToString() +
                                                      " : this node type is not implemented");
            }

            return errors;
        }

        /// <summary>
        /// Changes the tree node entity names following a semanticid change in model
        /// </summary>
        /// <param name="originalEntityName">The original entity name.</param>
        /// <param name="newEntityName">The new entity name.</param>
        public void ChangeEntityName(
            string originalEntityName, 
            string newEntityName)
        {
            // Only in-memory definitions and their rows are changed; no reload is done, so the
            // hierarchy links stay as they are.
            List<HierarchyTreeNodeDefinition> entityNodes = _nodes.FindAll(n => n.NodeDef.EntityName == originalEntityName);

            foreach (HierarchyTreeNodeDefinition node in entityNodes)
            {
                node.NodeDef.EntityName = newEntityName;

                ServiceLocator.Persistance.Update(node.NodeDef);
            }
        }

        /// <summary>
        /// Sets the tree node for an entity.  Either updates the current one, creates a new one or moves an existing one
        /// </summary>
        /// <param name="folderNodeDef">The folder node.</param>
        /// <param name="entityDefinition">The entity definition.</param>
        /// <param name="gridDefinitionName">Name of the grid definition.</param>
        public void SetTreeNodeForEntity(TreeNodeDefinition folderNodeDef, EntityDefinition entityDefinition, string gridDefinitionName = null)
        {
            // Leaves cannot hold entity nodes; the entity node must always go under a folder.
            if (folderNodeDef.NodeType != TreeNodeDefinition.NodeTypes.folder)
            {
                throw new TreeException(TreeException.ErrorType.InvalidNodeType, "Nodes of type : " + folderNodeDef.NodeType + " cannot be linked to entity : " + entityDefinition.EntityName);
            }

            // origFolder is read before any change, as it decides below between updating in place
            // and moving.
            HierarchyTreeNodeDefinition origFolder = GetTreeFolderForEntity(entityDefinition);
            HierarchyTreeNodeDefinition folderNode = _nodes.Find(n => n.NodeDef.Id == folderNodeDef.Id);
            HierarchyTreeNodeDefinition nodeDef = _nodes.Find(n => n.NodeDef.EntityName == entityDefinition.EntityName);

            if (folderNode == null)
            {
                throw new TreeException(
                    TreeException.ErrorType.NodeDefinitionNotFound,
                    "Cannot find folder node : " + folderNodeDef.Title);
            }

            //Add it to the tree
            if (nodeDef == null)
            {
                TreeNodeDefinition newNodeDef = new TreeNodeDefinition
                                            {
                                                NodeType = TreeNodeDefinition.NodeTypes.grid,
                                                Title = entityDefinition.Title,
                                                EntityName = entityDefinition.EntityName,
                                                ParentId = folderNodeDef.Id,
                                                uui_Project = entityDefinition.uui_Project,
                                                GridDefinitionName = gridDefinitionName,
                                                ShowCount = true
                                            };

                // Ordered before the container is added, so the new node is compared only with its
                // existing siblings.
                newNodeDef.Order = GetOrder(newNodeDef);

                ServiceLocator.Persistance.Save(newNodeDef);

                // Linked by hand into both _nodes and the folder's children instead of reloading
                // the tree.
                HierarchyTreeNodeDefinition newHierarchy = new HierarchyTreeNodeDefinition(newNodeDef)
                {
                    ParentNode = folderNode
                };

                _nodes.Add(newHierarchy);
                folderNode.ChildrenNodes.Add(newHierarchy);
            }
            else if (origFolder != null && origFolder.NodeDef.Id == folderNodeDef.Id)
            {
                nodeDef.NodeDef.Title = entityDefinition.Title;
                nodeDef.NodeDef.GridDefinitionName = gridDefinitionName;
                nodeDef.NodeDef.Order = GetOrder(nodeDef.NodeDef);
                
                ServiceLocator.Persistance.Update(nodeDef.NodeDef);
            }
            else
            {
                //We need to move it to the new folder/parent

                nodeDef.ParentNode?.ChildrenNodes.Remove(nodeDef);
                nodeDef.ParentNode = folderNode;

                nodeDef.NodeDef.ParentId = folderNodeDef.Id;
                nodeDef.NodeDef.GridDefinitionName = gridDefinitionName;
                
                // Order is worked out after ParentId changes, so it is placed among the new
                // folder's children.
                nodeDef.NodeDef.Order = GetOrder(nodeDef.NodeDef);
                ServiceLocator.Persistance.Update(nodeDef.NodeDef);

                folderNode.ChildrenNodes.Add(nodeDef);
            }
        }

        /// <summary>
        /// Initialises the tree
        /// </summary>
        /// <remarks>
        /// Overriden for GOD classes.
        /// </remarks>
        public virtual void Init()
        {
            LoadNodeHierarchy();
            // Set only after a full load succeeds; an exception while loading leaves it false.
            this.IsInitalised = true;
        }
    
        /// <summary>
        /// Gets the node definitions which match the supplied search query.
        /// </summary>
        /// <remarks>This excludes folder nodes.</remarks>
        /// <param name="searchQuery">Terms to search tree nodes for</param>
        /// <returns>List of TreeNodeDefinition objects</returns>
        public List<TreeNodeDefinition> GetSearchNodes(string searchQuery)
        {
            List<TreeNodeDefinition> result = new List<TreeNodeDefinition>();

            // have to use CompareInfo.IndexOf as it projects null values as not found i.e null != a
            // string.Contains does not.  Need to match it.
            // http://stackoverflow.com/questions/444798/case-insensitive-containsstring
            CompareInfo compareInfo = CultureInfo.CurrentCulture.CompareInfo;

            // An empty searchQuery is found at index 0 in any title, so every non-folder node
            // matches; folder titles are never searched.
            IEnumerable<HierarchyTreeNodeDefinition> treeNodes = _nodes.Where(
                n => n.NodeDef.NodeType != TreeNodeDefinition.NodeTypes.folder &&
                     compareInfo.IndexOf(n.NodeDef.Title, searchQuery, CompareOptions.IgnoreCase) >= 0);

            treeNodes = ApplySecurity(treeNodes);

            if (treeNodes == null || treeNodes.Count() == 0)
            {
                Log.Debug("Cannot find any searchNodes tree nodes");
            }
            else
            {
                foreach (HierarchyTreeNodeDefinition node in treeNodes)
                {
                    result.Add(node.NodeDef);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds a saved search to the tree under the saved searches folder.
        /// </summary>
        /// <param name="grid">The grid definition the saved search refers to</param>
        /// <param name="searchDefinition">The saved search</param>
        public void AddSavedSearchToTree(IGridDefinition grid, SearchDefinition searchDefinition)
        {
            // The saved search folder must be a root folder with this exact title, or adding
            // fails.
            HierarchyTreeNodeDefinition savedSearchFolder = _nodes.Find(
                n => 
                    n.NodeDef.NodeType == TreeNodeDefinition.NodeTypes.folder &&
                    n.NodeDef.Title == SAVED_SEARCH_FOLDER_NAME &&
                    n.ParentNode == null);

            if (savedSearchFolder == null)
            {
                throw new TreeException(TreeException.ErrorType.NodeDefinitionNotFound, "Could not find saved search tree folder with name : Saved Searches");
            }

            string gridDefinitionName = null;

            // View grids are referred to by view name, other grids by grid name;
            // UpdateSavedSearchToTree follows the same rule.
            if (grid is ViewGridDefinition)
            {
                gridDefinitionName = (grid as ViewGridDefinition).ViewName;
            }
            else
            {
                gridDefinitionName = grid.Name;
            }

            var newNode = new TreeNodeDefinition
                          {
                              EntityName = grid.EntityName,
                              Title = searchDefinition.Name,
                              Expanded = false,//restore default expanded as retained Value was not according to visibility in tree
                              GridDefinitionName = gridDefinitionName,
                              IsActive = true,
                              NodeType = TreeNodeDefinition.NodeTypes.grid,
                              ParentId = savedSearchFolder.NodeDef.Id,
                              ShowCount = true,
                              uui_SearchDefinition = searchDefinition.Id
                          };

            // AddTreeNodeDefinition recomputes Order, so this value is replaced by the same
            // calculation.
            newNode.Order = GetOrder(newNode);

            this.AddTreeNodeDefinition(newNode);

            // The service cache entry keyed by this type's name is cleared so other readers pick
            // up the changed tree.
            ServiceLocator.ServiceCache.InvalidateDatabase(GetType().Name);
        }

        /// <summary>
        /// Update a saved search tree node for a grid.
        /// </summary>
        /// <param name="grid">
        /// The grid.
        /// </param>
        /// <param name="searchDefinition">
        /// The search definition.
        /// </param>
        public void UpdateSavedSearchToTree(IGridDefinition grid, SearchDefinition searchDefinition)
        {
            // Every node pointing at the search definition is updated, not just the first.
            IEnumerable<HierarchyTreeNodeDefinition> nodes =
                this._nodes.FindAll(n => n.NodeDef.uui_SearchDefinition == searchDefinition.Id);

            foreach (HierarchyTreeNodeDefinition node in nodes)
            {
                string gridDefinitionName = null;
                TreeNodeDefinition gridNode = node.NodeDef;

                // With a null grid, only the Title and order change and the grid and entity links
                // stay.
                if (grid != null)
                {
                    if (grid is ViewGridDefinition)
                    {
                        gridDefinitionName = (grid as ViewGridDefinition).ViewName;
                    }
                    else
                    {
                        gridDefinitionName = grid.Name;
                    }

                    gridNode.GridDefinitionName = gridDefinitionName;
                    gridNode.EntityName = grid.EntityName;
                }

                gridNode.Title = searchDefinition.Name;
                gridNode.Order = this.GetOrder(gridNode);

                // Each update reloads the whole hierarchy, so node references held from before the
                // loop are detached from the live tree after the first pass.
                this.UpdateTreeNodeDefinition(gridNode);
            }
        }

        /// <summary>
        /// Removes a saved search from the tree.
        /// </summary>
        /// <param name="searchDefinition">The SearchDefinition object to remove</param>
        public void RemoveSavedSearchFromTree(SearchDefinition searchDefinition)
        {
            // Only the first leaf for this search definition is removed.
            HierarchyTreeNodeDefinition matchingNode = _nodes.Find(n => n.NodeDef.NodeType == TreeNodeDefinition.NodeTypes.grid && n.NodeDef.uui_SearchDefinition == searchDefinition.Id);

            if (matchingNode != null)
            {
                // The node is unlinked in memory and its row deleted without a reload, then the
                // service cache is cleared.
                matchingNode.ParentNode.ChildrenNodes.Remove(matchingNode);
                ServiceLocator.Persistance.Delete(matchingNode.NodeDef);
                _nodes.Remove(matchingNode);

                ServiceLocator.ServiceCache.InvalidateDatabase(GetType().Name);
            }
        }

        /// <summary>
        /// Removes nodes that are security excluded
        /// </summary>
        /// <param name="treeNodes"> nodes </param>
        /// <returns> the allowed nodes for the security profile </returns>
        private IEnumerable<HierarchyTreeNodeDefinition> ApplySecurity(IEnumerable<HierarchyTreeNodeDefinition> treeNodes)
        {
            // Copying to a list keeps RemoveAll from touching _nodes or the caller's sequence.
            var applyNodes = treeNodes.ToList();

            // Users with the manage-saved-searches role see every node; others lose nodes private
            // to another user, while nodes with no PrivateToUserId stay visible to all.
            if (!ServiceLocator.Manager.Auth.CurrentUserHasRole(AuthRoleConstants.CAN_MANAGE_SAVED_SEARCHES))
            {
                applyNodes.RemoveAll(
                    t => t.PrivateToUserId != null && t.PrivateToUserId != ServiceLocator.Manager.Auth.CurrentUserId);
            }
            
            return applyNodes;
        }

        /// <summary>
        /// Removes nodes that are security excluded
        /// </summary>
        /// <param name="treeNodes"> nodes </param>
        /// <returns> the allowed nodes for the security profile </returns>
        private HierarchyTreeNodeDefinition ApplySecurity(HierarchyTreeNodeDefinition treeNode)
        {
            // Same rule as the list overload; a null node passes through as null.
            if (!ServiceLocator.Manager.Auth.CurrentUserHasRole(AuthRoleConstants.CAN_MANAGE_SAVED_SEARCHES) &&
                treeNode != null)
            {
                if (treeNode.PrivateToUserId != null &&
                    treeNode.PrivateToUserId != ServiceLocator.Manager.Auth.CurrentUserId)
                {
                    return null;
                }
            }

            return treeNode;
        }

        /// <summary>
        /// Gets the sub branch of the tree from a tree node 
        /// </summary>
        /// <param name="startingPoint">The starting node definition</param>
        /// <returns><see cref="HierarchyTreeNodeDefinition"/></returns>
        private HierarchyTreeNodeDefinition GetHierarchy(TreeNodeDefinition startingPoint)
        {
            if (startingPoint == null)
            {
                throw new TreeException(TreeException.ErrorType.NullMethodParameter, "startingPoint definition is null in GetHierarchy");
            }

            return _nodes.Find(x => x.NodeDef.Id == startingPoint.Id);
        }

        /// <summary>
        /// Loads the nodes into the _nodes object
        /// </summary>
        private void LoadNodeHierarchy()
        {
            //LINQ doesn't support join So instead we can build a sparse list and finagle it to work with the assumption that both Children and the Definition are linked from the db. i.e. Node.Definition.Item == actual.Item
            SQLCriteria criteria = SQLCriteria.For<TreeNodeDefinition>();

            // The config pack filter limits the load to the tree nodes of the active configuration
            // pack.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(TreeNodeDefinition), criteria);

            // Order then Title is the sibling sequence that FindAll keeps in ChildrenNodes below
            // and that GetOrder scans.
            criteria.AddOrder("[Order]");
            criteria.AddOrder("Title");

            IList<TreeNodeDefinition> unorderedHierarchy = ServiceLocator.DirectSQLManager.List<TreeNodeDefinition>(criteria);

            if (unorderedHierarchy == null)
            {
                throw new TreeException(TreeException.ErrorType.NullDatabaseResult, "Null result querying all tree node definitions");
            }

            // The list is rebuilt from scratch, so every HierarchyTreeNodeDefinition held from an
            // earlier load is no longer part of the tree.
            _nodes.Clear();

            foreach (TreeNodeDefinition nodeDef in unorderedHierarchy)
            {
                // A leaf linked to a group missing from the model stops the whole load with a
                // validation exception.
                ValidationErrors errors = this.ValidateNodeDefinition(nodeDef);

                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Node Def : " + nodeDef.Id + " - Failed validation while loading from database", errors);
                }
                
                HierarchyTreeNodeDefinition nodeContainer = new HierarchyTreeNodeDefinition(nodeDef);

                _nodes.Add(nodeContainer);
            }

            // Linking is a second pass because every container must exist in _nodes before parents
            // and children can be looked up by Id.
            for (int i = 0; i < _nodes.Count; i++)
            {
                // Can't do lazy loading from DirectSQLManager so have to recursively build the hierarchy
                _nodes[i].ParentNode = _nodes.Find(x => x.NodeDef.Id == _nodes[i].NodeDef.ParentId);
                // A node whose ParentId matches no loaded node gets a null ParentNode and is
                // treated as a root.
                _nodes[i].ChildrenNodes = _nodes.FindAll(x => x.NodeDef.ParentId == _nodes[i].NodeDef.Id);
            }

            //Set the level depth to be able to build a tree structure quickly for debugging
            for (int i = 0; i < _nodes.Count; i++)
            {
                // Root nodes have depth 0, their children 1, and so on up the ParentNode chain.
                int depth = 0;

                if (_nodes[i].ParentNode != null)
                {
                    HierarchyTreeNodeDefinition node = _nodes[i];
                    while (node.ParentNode != null)
                    {
                        node = node.ParentNode;
                        depth++;
                    }
                }

                _nodes[i].TreeDepth = depth;
            }
            
            // Must run after the containers are rebuilt, since it looks nodes up in _nodes and the
            // fresh containers carry no PrivateToUserId yet.
            this.SetUserIdOnSecureNodes();
        }

        /// <summary>
        /// Need to set a user ID on secure nodes.
        /// </summary>
        private void SetUserIdOnSecureNodes()
        {
            // Picks only non-public saved searches that have an owner and a tree node, in the
            // current project; a null IsPublic counts as private.
            const string sql = @"
    
                SELECT sd.Id, sd.Owner FROM CPM_SearchDefinition sd
                INNER JOIN CPM_TreeNodeDefinition t ON t.SearchDefinition = sd.Id
                WHERE (sd.IsPublic = 0 or sd.IsPublic is null)
                AND sd.Owner is not null
                AND sd.Project = @ProjectId
            ";

            var directSql = new DirectSQLQuery(sql);
            directSql.AddParameter("@ProjectId", ServiceLocator.Manager.Project.CurrentProjectID);

            // The "t" alias applies the config pack filter to the tree node table joined in the
            // query.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(TreeNodeDefinition), 
                directSql,
                "t");
            
            using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(directSql))
            {
                while (reader.Read())
                {
                    Guid searchDefinitionId = reader.GetGuid(0);
                    Guid userId = reader.GetGuid(1);

                    HierarchyTreeNodeDefinition node = _nodes.Find(n => n.NodeDef.uui_SearchDefinition == searchDefinitionId);

                    // The owner stored here is what ApplySecurity compares with the current user
                    // to hide the node.
                    node.PrivateToUserId = userId;
                }
            }

            this.IsSecurityFiltered = true;
        }
    }
}
