/*
 * Imports tree node definitions. For each node whose parent appears in IdHistoryLookup, it points
 * ParentId at the parent's CPM id, validates the node and, when there are no critical errors,
 * imports it right away. Nodes without a parent, or whose parent is not in the lookup, are marked
 * Exclude. Because nodes are imported inside the same loop, a parent that comes earlier in package
 * order is already in the CPM when its children are reached.
 */
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Tree;
using System.Linq;
using System.Collections.Generic;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMTreeImportFunctions
    {
        /// <summary>
        /// Returns the validation errors of every node that was processed, including nodes that
        /// were still imported because their errors were not critical.
        /// </summary>
        public static ValidationErrors ImportTree(CPMImportPackage package)
        {
            var errors = new ValidationErrors();

            if (!errors.HasValidationErrors)
            {
                foreach (var packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(TreeNodeDefinition)))
                {
                    var itemErrors = new ValidationErrors();

                    TreeNodeDefinition importTreeNodeDefinition = (TreeNodeDefinition)packageItem.Item;

                    TreeNodeDefinition existingTreeNodeDefinition = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<TreeNodeDefinition>(importTreeNodeDefinition.KeyId);
                    
                    // A node without a parent is a top-level node and is excluded.
                    if (importTreeNodeDefinition.ParentId != null)
                    {
                        if (package.IdHistoryLookup.ContainsKey(importTreeNodeDefinition.ParentId.Value))
                        {
                            var importTreeNodeDefinitionParent = package.IdHistoryLookup[importTreeNodeDefinition.ParentId.Value] as TreeNodeDefinition;
                            // The parent might have been updated/added so make sure we retrieve the correct id in the CPM
                            var existingTreeNodeDefinitionParent = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<TreeNodeDefinition>(importTreeNodeDefinitionParent.KeyId);

                            if (existingTreeNodeDefinitionParent == null)
                            {
                                // Throwing here ends the whole tree import instead of recording an
                                // error for just this node.
                                throw new ConfigImportException(ConfigImportException.ErrorType.NullData, "Could not find Tree parent node, name : " + importTreeNodeDefinitionParent.Title + ", keyID : " + importTreeNodeDefinitionParent.KeyId);
                            }

                            importTreeNodeDefinition.ParentId = existingTreeNodeDefinitionParent.Id;

                            itemErrors = CPMImportFunctions.SetupAndValidate(package, packageItem, existingTreeNodeDefinition, () => ServiceLocator.CPM.Tree.ValidateNodeDefinition(importTreeNodeDefinition), () => ServiceLocator.CPM.Tree.ValidateNodeDefinition(importTreeNodeDefinition));

                            // Non-critical errors do not block the import, but they are still
                            // added to the returned errors.
                            if (!itemErrors.HasCriticalErrors)
                            {
                                CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.Tree.AddTreeNodeDefinition((TreeNodeDefinition)packageItem.Item), () => ServiceLocator.CPM.Tree.UpdateTreeNodeDefinition((TreeNodeDefinition)packageItem.Item));
                            }

                            errors.AddRange(itemErrors);
                        }
                        else
                        {
                            // A node whose parent is not in the package lookup is excluded from
                            // the import.
                            packageItem.Exclude = true;
                        }
                    }
                    else
                    {
                        // Top Level Item - Ignore
                        packageItem.Exclude = true;
                    }
                }
            }

            return errors;
        }
    }
}
