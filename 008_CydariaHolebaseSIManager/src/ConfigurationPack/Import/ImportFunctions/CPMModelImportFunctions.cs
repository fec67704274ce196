/*
 * Imports entity and property definitions from a configuration package into the CPM model,
 * collecting every validation error into one ValidationErrors result instead of stopping at the
 * first failure. ImportEntities validates and imports each entity through
 * CPMImportFunctions.SetupAndValidate and CPMImportFunctions.Import, then imports that entity's
 * properties through the private ImportProperties. On that first pass a property with an active
 * calculated field is imported with the field switched off and its package item flagged
 * RequiredAdditionalProcessing. ImportCalculatedProperties later re-imports the flagged items with
 * the field left on, putting referenced properties first, and ResetSystem clears the model's
 * BulkImport flag once the import is over.
 */
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    public static class CPMModelImportFunctions
    {
        public static ValidationErrors ImportEntities(
            CPMImportPackage package)
        {

            // The query is lazy, so it is re-run against package.Items each time it is filtered
            // for an entity further down.
            var propertyItems = package.Items.Where(i =>
                   i.ItemType.CLRType == typeof(PropertyDefinition));

            var masterValidation = new ValidationErrors();

            // Entities are handled one at a time in package order, and each gets its own error
            // list that is merged into masterValidation at the end of the loop.
            foreach (var importPackage in package.Items.Where(i =>
                   i.ItemType.CLRType == typeof(EntityDefinition)))
            {
                var validation = new ValidationErrors();

                // Cast it to the correct type for import
                EntityDefinition importEntityDefinition = (EntityDefinition)importPackage.Item;

                // The local entity with the same KeyId, if there is one, is handed to
                // SetupAndValidate together with both an add and an update validator.
                EntityDefinition currentEntityDefinition = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<EntityDefinition>(importEntityDefinition.KeyId);

                // The parent is found through a property item marked IsParent on this entity; only
                // the first such item is used.
                var parentPackage = package.Items.FirstOrDefault(i => i.ItemType.CLRType == typeof(PropertyDefinition) 
                    && ((PropertyDefinition)i.Item).IsParent  
                    && ((PropertyDefinition)i.Item).EntityName == importEntityDefinition.EntityName);

                EntityDefinition parentEntity = null;

                // With no parent property in the package, parentEntity stays null for the
                // validators and for the add or update call.
                if (parentPackage != null)
                {
                    var parentProperty = (PropertyDefinition)parentPackage.Item;
                    // The parent property's NHibernateType names the parent entity, which is
                    // looked up in the local model.
                    parentEntity = ServiceLocator.CPM.Model.GetEntity(parentProperty.NHibernateType);
                }

                if (!validation.HasValidationErrors)
                {
                    validation = CPMImportFunctions.SetupAndValidate(package, importPackage, currentEntityDefinition,
                        () => ServiceLocator.CPM.Model.ValidateAddEntity(importEntityDefinition, parentEntity),
                        () => ServiceLocator.CPM.Model.ValidateUpdateEntity(importEntityDefinition, parentEntity));

                    if (!validation.HasValidationErrors)
                    {
                        // Reached only when the entity passed validation, so an entity with errors
                        // never has its properties imported from here.
                        CPMImportFunctions.Import(package, importPackage,
                            () => ServiceLocator.CPM.Model.AddEntityWithGrid(importEntityDefinition, parentEntity),
                            () => ServiceLocator.CPM.Model.UpdateEntity(importEntityDefinition, parentEntity));

                        // Picks this entity's properties by matching EntityName, from all property
                        // items in the package whether already imported or not.
                        var packageProperties = propertyItems.Where(p => ((PropertyDefinition)p.Item).EntityName == importEntityDefinition.EntityName);

                        // An explicit list is passed, so the "not yet imported" default of
                        // ImportProperties does not apply, and calculated fields are switched off
                        // for this first pass.
                        var propertyValidation = ImportProperties(package, packageProperties);

                        validation.AddRange(propertyValidation);
                    }
                }

                masterValidation.AddRange(validation);
            }

            return masterValidation;
        }

        /// <summary>
        /// Passing null makes the private overload take every property item in the package not yet
        /// marked Imported.
        /// </summary>
        public static ValidationErrors ImportProperties(
            CPMImportPackage package)
        {

            var masterValidation = new ValidationErrors();

            masterValidation.AddRange(ImportProperties(package, null));

            return masterValidation;

        }

        /// <summary>
        /// Reports no errors; it always returns an empty ValidationErrors.
        /// </summary>
        public static ValidationErrors ResetSystem(
            CPMImportPackage package)
        {
            // Callback here once everything is done for the import
            ServiceLocator.CPM.Model.BulkImport = false;

            return new ValidationErrors();

        }

        /// <summary>
        /// Second pass over the properties that the first pass flagged
        /// RequiredAdditionalProcessing, importing them with their calculated fields active.
        /// </summary>
        public static ValidationErrors ImportCalculatedProperties(CPMImportPackage package)
        {
            var properties = package.Items.Where(i =>
                   i.ItemType.CLRType == typeof(PropertyDefinition) && i.RequiredAdditionalProcessing);

            //get the parents
            var orderedList = new List<CPMImportPackageItem>();

            foreach (var propertyPackage in properties)
            {
                PropertyDefinition importProperty = (PropertyDefinition)propertyPackage.Item;

                // Each returned pair gives an entity name (Item1) and a property name (Item2) that
                // the calculated expression refers to.
                var props = ServiceLocator.Manager.Model.ExtractPropertiesFromExpression(importProperty.EntityName, importProperty.Expression);

                foreach (var property in props)
                {
                    // Only references to other flagged properties count; properties outside this
                    // set do not affect the order.
                    var foundItem = properties.FirstOrDefault(i => ((PropertyDefinition)i.Item).EntityName == property.Item1 && ((PropertyDefinition)i.Item).PropertyName == property.Item2);

                    if (foundItem != null)
                    {
                        // Duplicates are checked by Item.Id, so a property referred to by several
                        // expressions is queued once, at its first reference.
                        if (!orderedList.Any(i => i.Item.Id == foundItem.Item.Id))
                        {
                            orderedList.Add(foundItem);
                        }
                    }
                }
            }

            // Flagged properties that no expression refers to are appended afterwards in package
            // order. Example: if A's expression uses B and both are flagged, the list becomes [B,
            // A].
            foreach (var packageItem in properties)
            {
                if (!orderedList.Any(i => i.Item.Id == packageItem.Item.Id))
                {
                    orderedList.Add(packageItem);
                }
            }
            
            // ImportProperties sorts again by HasActiveCalculatedField, but OrderBy is stable, so
            // this dependency order survives within each group.
            return ImportProperties(package, orderedList, true);
        }



        /// <summary>
        /// Core property import: collection and parent properties are marked Exclude, reference
        /// properties become references between entities, and the rest are added or updated as
        /// plain properties.
        /// </summary>
        private static ValidationErrors ImportProperties(CPMImportPackage package,
            IEnumerable<CPMImportPackageItem> propertyItems, bool processCalculatedFields = false)
        {
            var calculatedFields = new List<PropertyDefinition>();

            // Sort properties so that if some properties have a calculated field the import
            // does not fail  Order by where HasActiveCalculatedField

            if (propertyItems == null)
            {
                // Materialised with ToList so the query is not re-run while items change during
                // the loop.
                propertyItems = package.Items.Where(i =>
                 i.ItemType.CLRType == typeof(PropertyDefinition) && !i.Imported).ToList();
            }

            // Properties without an active calculated field come first; OrderBy is stable, so
            // [C(true), P(false), Q(true)] becomes [P, C, Q].
            propertyItems = propertyItems.OrderBy(x => ((PropertyDefinition)x.Item).HasActiveCalculatedField);

            var masterValidation = new ValidationErrors();

            if (!masterValidation.HasValidationErrors)
            {

                foreach (var packageItem in propertyItems)
                {
                    ValidationErrors validation = new ValidationErrors();

                    // Cast it to the correct type for import
                    PropertyDefinition importProperty = (PropertyDefinition)packageItem.Item;

                    // First pass only: the field is switched off before the add or update, and the
                    // item is flagged so ImportCalculatedProperties picks it up later.
                    if (importProperty.HasActiveCalculatedField && !processCalculatedFields)
                    {
                        //turn off the calculated field for now
                        //store it for reprocessing later
                        packageItem.RequiredAdditionalProcessing = true;
                        importProperty.IsCalculatedFieldActive = false;
                        calculatedFields.Add(importProperty);
                    }

                    if (importProperty.IsCollection || importProperty.IsParent)
                    {
                        //skip over the collection properties as these conflict with the references imported at this time.
                        //We only import normal properties here.
                        packageItem.Exclude = true;
                    }
                    else if (importProperty.IsReference)
                    {
                        // The target entity is named by the property's NHibernateType; the owning
                        // entity comes from the property itself.
                        EntityDefinition referenceEntity = ServiceLocator.CPM.Model.GetEntity(importProperty.NHibernateType);

                        var thisEntity = ServiceLocator.CPM.Model.GetEntity(importProperty);

                        if (referenceEntity == null)
                        {

                            // A missing target entity is reported as an error and the property is
                            // not imported.
                            validation.Add(new ValidationError("Unable to find reference group : " 
                                + importProperty.NHibernateType + " for header : " + importProperty.EntityName + "." +
                                importProperty.PropertyName, ValidationStatus.Error, ValidationSource.Invalid));
                        }
                        else
                        {

                            //there is extra processing in Add Reference if its to self, so we don't run validation (it will always fail), so just exclude/skip the import

                            if (ServiceLocator.CPM.Model.GetReferencesForEntity(thisEntity).Contains(referenceEntity))
                            {
                                // When the owning entity already has a reference to the target,
                                // the item is marked Exclude and no reference is added.
                                packageItem.Exclude = true;
                            }
                            else
                            {
                                // Key column wins over nullability: IsKeyColumn true with
                                // IsNullable false gives KeyField, IsKeyColumn false with
                                // IsNullable false gives Required, otherwise Optional.
                                ModelCPM.ReferenceFieldSetting referenceSetting = ModelCPM.ReferenceFieldSetting.Optional;

                                if (importProperty.IsKeyColumn)
                                {
                                    referenceSetting = ModelCPM.ReferenceFieldSetting.KeyField;
                                }
                                else if (!importProperty.IsNullable)
                                {
                                    referenceSetting = ModelCPM.ReferenceFieldSetting.Required;
                                }
                                else
                                {
                                    referenceSetting = ModelCPM.ReferenceFieldSetting.Optional;
                                }

                                // No existing item is passed and the same collection validator is
                                // used for both the add and the update path.
                                validation = CPMImportFunctions.SetupAndValidate(package, packageItem, null,
                                    () => ServiceLocator.CPM.Model.ValidateAddCollection(referenceEntity, thisEntity, true, referenceSetting),
                                       () => ServiceLocator.CPM.Model.ValidateAddCollection(referenceEntity, thisEntity, true, referenceSetting));



                                if (!validation.HasValidationErrors)
                                {
                                    // Both paths call AddRefernce with the same arguments, so a
                                    // reference is always added rather than updated.
                                    CPMImportFunctions.Import(package, packageItem,
                                        () => ServiceLocator.CPM.Model.AddRefernce(thisEntity, referenceEntity, referenceSetting, true),
                                        () => ServiceLocator.CPM.Model.AddRefernce(thisEntity, referenceEntity, referenceSetting, true));
                                }


                            }
                        }
                    }
                    else
                    {
                        // property is 100% ready to be inserted



                        PropertyDefinition currentProperty = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<PropertyDefinition>(importProperty.KeyId);
                        // The owning entity is found by name; its local Id then replaces the
                        // package's entity id on the property.
                        EntityDefinition currentEntity = ServiceLocator.CPM.Model.GetEntity(importProperty.EntityName);

                        if (currentEntity == null)
                        {
                            validation.Add(new ValidationError("Could not find group : " + importProperty.EntityName + ", for field : " + importProperty.DisplayNameShort,
                                   ValidationStatus.Error, ValidationSource.Invalid));
                        }
                        else
                        {
                            importProperty.uui_entityDefinition = currentEntity.Id;

                            // uui_unitDefinition holds a package-side id, which IdHistoryLookup
                            // maps to the unit object carried in the package.
                            if (importProperty.uui_unitDefinition != null)
                            {
                                //Find the unit definition in the package, if it exists.
                                
                                var foundUnitDefinition = package.IdHistoryLookup[(Guid)importProperty.uui_unitDefinition] as UnitDefinition;

                                // A unit missing from the package throws instead of adding a
                                // validation error, which ends the whole import rather than just
                                // this property.
                                if (foundUnitDefinition == null)
                                {
                                    throw new ConfigImportException(ConfigImportException.ErrorType.NullData, "Unable to find unit definition with ID : " + importProperty.uui_unitDefinition + ", on property " + importProperty.ToString());
                                }
                                
                                // A local unit with the same KeyId is tried first; its Id replaces
                                // the package-side id.
                                var foundUnitCPM = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<UnitDefinition>(foundUnitDefinition.KeyId);

                                // When no unit with the same KeyId exists, the unit is matched by
                                // value and type. A match found that way supplies the local
                                // uui_unitDefinition, and is recorded under its own id for the
                                // calculated-field pass; no match is reported as an error.
                                if (foundUnitCPM == null)
                                {
                                    foundUnitCPM = ServiceLocator.CPM.Unit.GetUnitFromValue(foundUnitDefinition.Value, foundUnitDefinition.Type);

                                    if (foundUnitCPM == null)
                                    {
                                        validation.Add(new ValidationError("Could not find unit : " + foundUnitDefinition.Value + ", for field : " + importProperty.DisplayNameShort,
                                           ValidationStatus.Error, ValidationSource.Invalid));
                                    }
                                    else
                                    {
                                        importProperty.uui_unitDefinition = foundUnitCPM.Id;
                                        package.IdHistoryLookup[foundUnitCPM.Id] = foundUnitCPM;
                                    }
                                }
                                else
                                {
                                    importProperty.uui_unitDefinition = foundUnitCPM.Id;
                                }
                            }


                            // The secondary unit goes through the same resolution as the primary
                            // unit.
                            if (importProperty.uui_SecondaryUnitDefinition != null)
                            {
                                //Find the unit definition in the package, if it exists.

                                var foundUnitDefinition = package.IdHistoryLookup[(Guid)importProperty.uui_SecondaryUnitDefinition] as UnitDefinition;

                                // As for the primary unit, a missing package unit throws rather
                                // than being reported.
                                if (foundUnitDefinition == null)
                                {
                                    throw new ConfigImportException(ConfigImportException.ErrorType.NullData, "Unable to find unit definition with ID : " + importProperty.uui_SecondaryUnitDefinition + ", on property " + importProperty.ToString());
                                }

                                var foundUnitCPM = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<UnitDefinition>(foundUnitDefinition.KeyId);

                                // Same lookup as for the primary unit; a match by value and type
                                // again supplies the local Id.
                                if (foundUnitCPM == null)
                                {
                                    foundUnitCPM = ServiceLocator.CPM.Unit.GetUnitFromValue(foundUnitDefinition.Value, foundUnitDefinition.Type);

                                    if (foundUnitCPM == null)
                                    {
                                        validation.Add(new ValidationError("Could not find unit : " + foundUnitDefinition.Value + ", for field : " + importProperty.DisplayNameShort,
                                           ValidationStatus.Error, ValidationSource.Invalid));
                                    }
                                    else
                                    {
                                        importProperty.uui_SecondaryUnitDefinition = foundUnitCPM.Id;
                                        package.IdHistoryLookup[foundUnitCPM.Id] = foundUnitCPM;
                                    }
                                }
                                else
                                {
                                    importProperty.uui_SecondaryUnitDefinition = foundUnitCPM.Id;
                                }
                            }

                            // Validation is skipped when a unit could not be resolved, so the unit
                            // errors are what get reported.
                            if (!validation.HasValidationErrors)
                            {
                                validation = CPMImportFunctions.SetupAndValidate(package, packageItem, currentProperty,
                                    () => ServiceLocator.CPM.Model.ValidateAddProperty((PropertyDefinition)packageItem.Item),
                                    () => ServiceLocator.CPM.Model.ValidateUpdateProperty((PropertyDefinition)packageItem.Item));
                            }

                            // Add or update runs only after clean validation; the property is read
                            // back from packageItem.Item, which is the same object whose unit ids
                            // were rewritten above.
                            if (!validation.HasValidationErrors)
                            {
                                CPMImportFunctions.Import(package, packageItem,
                                    () => ServiceLocator.CPM.Model.AddProperty((PropertyDefinition)packageItem.Item),
                                    () => ServiceLocator.CPM.Model.UpdateProperty((PropertyDefinition)packageItem.Item));
                            }

                            // Give the property back what it had
                            foreach (var item in calculatedFields)
                            {
                                // Runs after this property's add or update, so the model saw the
                                // field switched off, and it re-enables every property collected
                                // so far, not only this one.
                                item.IsCalculatedFieldActive = true;
                            }

                        }
                    }

                    // Add property that failed to validation message
                    masterValidation.AddRange(validation);
                }
            }

            // Excluded items contribute no errors; the result holds the errors of every property
            // that failed.
            return masterValidation;
        }
    }
}
