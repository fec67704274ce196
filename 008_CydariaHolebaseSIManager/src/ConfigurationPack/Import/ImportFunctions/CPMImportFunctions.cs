/*
 * Provides the shared steps that the per-type import functions use. SetupAndValidate decides
 * whether each package item is an insert or an update, resets its Id and records it in
 * package.IdHistoryLookup through ResetId. It also runs the supplied check and the edit-permission
 * check, then sets IsSuccessfullyValidated. Import must come after SetupAndValidate for the same
 * item, because it relies on the IsNew and IsSuccessfullyValidated flags set there. Distinct and
 * MergeExportDictionaries combine and de-duplicate per-type lists of entities.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.Dynamic;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMImportFunctions
    {
        /// <summary>
        /// The existingEntity argument decides which path runs: null means insert, with a fresh Id
        /// and IsNew set to true. Otherwise the item takes the existing entity's identity and IsNew
        /// is false. ResetId runs before the supplied check, so the check sees the reset Id.
        /// </summary>
        public static ValidationErrors SetupAndValidate(CPMImportPackage package, CPMImportPackageItem packageItem, CPMEntity existingEntity,
            Func<ValidationErrors> validateForInsertAction, Func<ValidationErrors> validateForUpdateAction)
        {
            ValidationErrors resultValidationErrors = new ValidationErrors();

            // Is this a new version of the item that already exists in the configuration pack.
            if (existingEntity == null)
            {
                ResetId(package, packageItem.Item);
                packageItem.IsNew = true;

                if (!package.DisableValidation)
                    resultValidationErrors.AddRange(validateForInsertAction());
            }
            else
            {
                ResetId(package, packageItem.Item, existingEntity);
                packageItem.IsNew = false;

                if (!package.DisableValidation)
                    resultValidationErrors.AddRange(validateForUpdateAction());
            }

            // An existing entity that the current context cannot edit produces an error. The
            // message says who owns it: the configuration pack when a project is open, the project
            // named by the item's uui_Project when it has one, or an unnamed project, logged as a
            // warning, otherwise. This check is also skipped when DisableValidation is set.
            if (!package.DisableValidation && existingEntity != null && !ServiceLocator.CPM.Manager.CanEdit(existingEntity))
            {
                if (ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    resultValidationErrors.Add(new ValidationError($"Cannot edit {packageItem.ItemType.UserFriendlyName} : {packageItem.Item.ToString()} as it is" +
                        " owned by the configuration pack"));
                }
                else if (packageItem.Item.uui_Project.HasValue)
                {
                    // Else the item is actually owned by a project
                    DynamicModel project = ServiceLocator.Manager.Project.GetProject(packageItem.Item.uui_Project.Value);
                    resultValidationErrors.Add(new ValidationError($"Cannot edit {packageItem.ItemType.UserFriendlyName} : {packageItem.Item.ToString()}" +
                        $" as it is owned by project : {project.Get<string>("ProjectID")}"));
                }
                else
                {
                    // Belts and braces
                    Log.Warning($"CPMEntity : {packageItem.Item.ToString()} was expected to have a project id, but didn't");
                    resultValidationErrors.Add(new ValidationError($"Cannot edit {packageItem.ItemType.UserFriendlyName} : {packageItem.Item.ToString()} as it is" +
                        " owned by a project"));
                }
            }

            //if the item has errors dont let it be processed
            packageItem.IsSuccessfullyValidated = !resultValidationErrors.HasCriticalErrors;
            // The per-item flag depends only on critical errors. The returned collection may still
            // hold non-critical errors, which callers test with HasValidationErrors.
            return resultValidationErrors;
        }

        /// <summary>
        /// Runs the insert or update action only for an item that passed validation and is not
        /// excluded. It also requires that the item is not yet imported, or that it needs
        /// additional processing. The progress update after it always runs, and counts imported
        /// items across the whole package, not just this item type.
        /// </summary>
        public static void Import(CPMImportPackage package, CPMImportPackageItem packageItem,
            Action InsertAction, Action UpdateAction)
        {
            //Ignore any items that have failed validation
            if (packageItem.IsSuccessfullyValidated && !packageItem.Exclude)
            {
                if (!packageItem.Imported || packageItem.RequiredAdditionalProcessing)
                {
                    // An item whose IsNew was never set by SetupAndValidate runs neither action
                    // and stays not imported.
                    if (packageItem.IsNew.HasValue)
                    {
                        if (packageItem.IsNew.Value)
                        {
                            //add the item to holebase
                            InsertAction();
                        }
                        else
                        {
                            //update the item in holebase
                            UpdateAction();
                        }
                        packageItem.Imported = true;
                    }
                }
            }

            // update progress
            ServiceLocator.CPM.Import.UpdateProgress(package.Items.Count(i => i.Imported), package.Items.Count());
        }

        /// <summary>
        /// Builds a new dictionary with the same type keys, keeping the first entity for each Id
        /// and dropping nulls. For example, [A(id1), null, B(id1), C(id2)] becomes [A, C]. A type
        /// whose list ends up empty still keeps its key.
        /// </summary>
        public static Dictionary<Type, List<CPMEntity>> Distinct(Dictionary<Type, List<CPMEntity>> dictionary)
        {
            Dictionary<Type, List<CPMEntity>> newDictionary = new Dictionary<Type, List<CPMEntity>>();
            foreach (Type type in dictionary.Keys)
            {
                newDictionary.Add(type, new List<CPMEntity>());
                List<Guid> ids = new List<Guid>();
                foreach (CPMEntity entity in dictionary[type])
                {
                    if ((entity != null) && (!ids.Contains(entity.Id)))
                    {
                        ids.Add(entity.Id);
                        newDictionary[type].Add(entity);
                    }
                }
            }
            return newDictionary;
        }

        /// <summary>
        /// Adds every non-empty list from additionDictionary into masterDictionary, changing and
        /// returning the master itself. For a type the master lacks, the addition's list object
        /// itself is stored, so later additions to that type also change additionDictionary's list.
        /// Duplicates are kept; Distinct removes them.
        /// </summary>
        public static Dictionary<Type, List<CPMEntity>> MergeExportDictionaries(Dictionary<Type, List<CPMEntity>> masterDictionary,
            Dictionary<Type, List<CPMEntity>> additionDictionary)
        {
            foreach (Type type in additionDictionary.Keys.Where(k => additionDictionary[k].Count > 0))
            {
                if (masterDictionary.ContainsKey(type))
                {
                    masterDictionary[type].AddRange(additionDictionary[type]);
                }
                else
                {
                    masterDictionary.Add(type, additionDictionary[type]);
                }
            }
            return masterDictionary;
        }


        /// <summary>
        /// Skips everything when donorObject has the same Id as entity. Otherwise the entity takes
        /// the donor's identity, or a fresh one when there is no donor, and is recorded in
        /// IdHistoryLookup under its Id after the reset.
        /// </summary>
        public static void ResetId(CPMImportPackage package, CPMEntity entity, CPMEntity donorObject = null)
        {
            // we have 3 scenario
            // the entity is the donorObject
            // the entity has an existing object in.
            // the entity has not got an existing object in (e.g brand new insert)

            //if the id of the entity is not equal to the id of the doner object we must store the previous object.
            if ((donorObject != null && entity.Id != donorObject.Id) || donorObject == null)
            {
                if (donorObject != null)
                {
                    entity.ResetId(donorObject);
                }
                else
                {
                    entity.ResetId();
                }

                // Removing any entry with that key first lets Add succeed, and the last entity set
                // up with a given Id replaces the earlier one.
                if (package.IdHistoryLookup.ContainsKey(entity.Id))
                {
                    package.IdHistoryLookup.Remove(entity.Id);
                }

                package.IdHistoryLookup.Add(entity.Id, entity);
            }
        }
    }
}
