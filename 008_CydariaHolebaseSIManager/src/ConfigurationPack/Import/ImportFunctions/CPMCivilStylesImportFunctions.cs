/*
 * Imports geotechnical civil styles from a configuration pack package, with one function per
 * entity kind. Each function filters the package items by CLR type and looks up an existing entity
 * with the same KeyId. It then calls CPMImportFunctions.SetupAndValidate and, where the result has
 * no critical errors, calls CPMImportFunctions.Import with a save delegate and a replace/update
 * delegate. Two functions only set up and validate: ProcessGeotechnicalHatchComponent must run
 * before ImportHatches, and ProcessStyle runs for styles that ImportStyleGroup later gathers.
 * Style references are rewritten through package.IdHistoryLookup, so the referenced entities must
 * already be in that lookup.
 */
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.CivilStyle;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Import;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions
{
    /// <summary>
    /// Stateless; everything is carried on the CPMImportPackage passed in, including per-item
    /// validation flags and the IdHistoryLookup.
    /// </summary>
    public static class CPMCivilStylesImportFunctions
    {
        /// <summary>
        /// Process Geotechnical Hatch Component
        /// Precondition: Geotechnical Hatch has been imported
        /// mapping history
        /// </summary>
        /// <param name="package">CPMImportPackage</param>
        /// <returns>ValidationError</returns>
        public static ValidationErrors ProcessGeotechnicalHatchComponent(CPMImportPackage package)
        {
            /**
             * Process Item / set ID history / Set mappings for package items
             */
            ValidationErrors validationErrors = new ValidationErrors();

            // Geotechnical Hatch Component
            foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(GeotechnicalHatchComponent)))
            {
                GeotechnicalHatchComponent importHatchComponent = packageItem.Item as GeotechnicalHatchComponent;
                // The existing counterpart is found by KeyId, not Id, so a package item and a
                // stored entity with the same KeyId are treated as the same hatch component.
                GeotechnicalHatchComponent existingItem = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<GeotechnicalHatchComponent>(importHatchComponent.KeyId);

                // The same validation delegate is passed for both delegate arguments, so
                // components get one check either way; nothing is saved here, components are saved
                // later as part of their hatch.
                var validationError = CPMImportFunctions.SetupAndValidate(package, packageItem, existingItem, () => ServiceLocator.CPM.CivilStyles.ValidateGeotechnicalHatchComponent(importHatchComponent), () => ServiceLocator.CPM.CivilStyles.ValidateGeotechnicalHatchComponent(importHatchComponent));
                validationErrors.AddRange(validationError);
            }

            // Returns only what SetupAndValidate reported; component items that failed are kept
            // out of their hatch later through IsSuccessfullyValidated.
            return validationErrors;
        }

        /// <summary>
        /// Process Geotechnical Hatch
        /// Precondition: Geotechnical Hatch Component have been imported, and geotechnical hatch component packages have had performed set up and validation
        /// utilizing ProcessGeotechnicalHatchComponent(CPMImportPackage package) function
        /// mapping history
        /// </summary>
        /// <param name="package">CPMImportPackage</param>
        /// <returns>ValidationErrors</returns>
        public static ValidationErrors ImportHatches(CPMImportPackage package)
        {
            // Geotechnical Hatch
            ValidationErrors validationErrors = new ValidationErrors();

            if (!validationErrors.HasValidationErrors)
            {
                foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(GeotechnicalHatch)))
                {
                    GeotechnicalHatch hatchDefinition = packageItem.Item as GeotechnicalHatch;
                    GeotechnicalHatch existingItem = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<GeotechnicalHatch>(hatchDefinition.KeyId);

                    //Get components for Hatch
                    List<CPMImportPackageItem> hatchComponents = package.Items.Where(i => i.ItemType.CLRType == typeof(GeotechnicalHatchComponent) && ((GeotechnicalHatchComponent)i.Item).uui_GeotechnicalHatch == hatchDefinition.Id).ToList();

                    var validationError = CPMImportFunctions.SetupAndValidate(package, packageItem, existingItem, () => ServiceLocator.CPM.CivilStyles.Validate(hatchDefinition), () => ServiceLocator.CPM.CivilStyles.Validate(hatchDefinition));

                    // Any components the hatch carried in the package are dropped, and only
                    // components from this package that passed validation are attached.
                    hatchDefinition.Components = new List<GeotechnicalHatchComponent>();

                    foreach (CPMImportPackageItem componentPackageItem in hatchComponents)
                    {
                        GeotechnicalHatchComponent hatchComponent = componentPackageItem.Item as GeotechnicalHatchComponent;
                        // Example: a hatch with three component items, one of which failed
                        // validation, is saved with two components and gets one warning naming the
                        // failed one.
                        if (componentPackageItem.IsSuccessfullyValidated)
                        {
                            // Components are restamped with the hatch's Id as it is after
                            // SetupAndValidate, so they point at the hatch that is saved.
                            hatchComponent.uui_GeotechnicalHatch = hatchDefinition.Id;
                            hatchDefinition.Components.Add(hatchComponent);
                        }
                        else
                        {
                            // The warning goes into this hatch's own errors, which are checked for
                            // critical errors before saving.
                            validationError.Add(new ValidationError($"Civil Hatch has invalid components : {hatchComponent.ToString()}", ValidationStatus.Warning, ValidationSource.BusinessLogic));
                        }
                    }

                    if (!validationError.HasCriticalErrors)
                    {
                        // The save delegate creates the hatch under the current user's id, and the
                        // replace delegate overwrites an existing hatch; in both cases the
                        // filtered component list goes with it.
                        CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.CivilStyles.SaveHatch(hatchDefinition, hatchDefinition.Components, ServiceLocator.Manager.Auth.CurrentUserId), () => ServiceLocator.CPM.CivilStyles.ReplaceHatch(hatchDefinition, hatchDefinition.Components.ToList()));
                    }

                    // Errors are collected whether or not the hatch was saved.
                    validationErrors.AddRange(validationError);
                }
            }
            return validationErrors;
        }

        /// <summary>
        /// Rewrites each style's references to other styles and validates the style, without
        /// saving; ImportStyleGroup saves styles as part of their group.
        /// </summary>
        public static ValidationErrors ProcessStyle(CPMImportPackage package)
        {
            /**
             * Process Item / set ID history / Set mappings for package items
             */
            ValidationErrors validationErrors = new ValidationErrors();

            // Geotechnical Style
            foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(GeotechnicalStyle)))
            {
                GeotechnicalStyle importStyle = packageItem.Item as GeotechnicalStyle;
                GeotechnicalStyle existingItem = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<GeotechnicalStyle>(packageItem.Item.KeyId);
                // Each nullable reference holds a package Guid and is swapped for the Id of the
                // entity the lookup maps it to: if PlanStripStyle2d is A and the lookup maps A to
                // an entity whose Id is B, the field becomes B.
                if (importStyle.PlanStripStyle2d != null)
                {
                    if(package.IdHistoryLookup.ContainsKey((Guid)importStyle.PlanStripStyle2d))
                    {
                        IGeotechnicalStyle planStripStyle = package.IdHistoryLookup[(Guid)importStyle.PlanStripStyle2d] as IGeotechnicalStyle;
                        importStyle.PlanStripStyle2d = planStripStyle.Id;
                    }
                    else
                    {
                        // A reference missing from the lookup is only logged; the field keeps its
                        // package value and the style still goes on to validation.
                        Log.Error($"Plan 2D Strip Style not included in package for GeotechnicalStyle : {importStyle.ToString()}");
                    }
                }

                if (importStyle.StickStyle3d != null)
                {
                    if (package.IdHistoryLookup.ContainsKey((Guid)importStyle.StickStyle3d))
                    {
                        IGeotechnicalStyle stickStyle = package.IdHistoryLookup[(Guid)importStyle.StickStyle3d] as IGeotechnicalStyle;
                        importStyle.StickStyle3d = stickStyle.Id;
                    }
                    else
                    {
                        Log.Error($"3D Stick Style not included in package for GeotechnicalStyle : {importStyle.ToString()}");
                    }
                }

                if (importStyle.StripStyle2d != null)
                {
                    if (package.IdHistoryLookup.ContainsKey((Guid)importStyle.StripStyle2d))
                    {
                        IGeotechnicalStyle sectionStripStyle = package.IdHistoryLookup[(Guid)importStyle.StripStyle2d] as IGeotechnicalStyle;
                        importStyle.StripStyle2d = sectionStripStyle.Id;
                    }
                    else
                    {
                        Log.Error($"2D Strip Style not included in package for GeotechnicalStyle : {importStyle.ToString()}");
                    }
                }

                // Runs after the references are rewritten, so validation sees the remapped Ids.
                var validationErrorsForItem = CPMImportFunctions.SetupAndValidate(package, packageItem, existingItem, () => ServiceLocator.CPM.CivilStyles.ValidateStyle(importStyle), () => ServiceLocator.CPM.CivilStyles.ValidateStyle(importStyle));
                validationErrors.AddRange(validationErrorsForItem);
            }

            return validationErrors;
        }

        /// <summary>
        /// Saves each style group with its styles, once the group's default style reference can be
        /// remapped.
        /// </summary>
        public static ValidationErrors ImportStyleGroup(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();
            foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(GeotechnicalStyleGroup)))
            {
                var validationErrorsForItem = new ValidationErrors();

                GeotechnicalStyleGroup styleGroup = packageItem.Item as GeotechnicalStyleGroup;
                GeotechnicalStyleGroup existingItem = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<GeotechnicalStyleGroup>(packageItem.Item.KeyId);
                // The default style must already be in IdHistoryLookup; its key is the package
                // Guid, and the group is pointed at the mapped entity's Id.
                var importedDefaultStyle = package.IdHistoryLookup.ContainsKey(styleGroup.uui_DefaultStyle);
                if (importedDefaultStyle)
                {
                    CPMEntity defaultStyle = package.IdHistoryLookup[styleGroup.uui_DefaultStyle];
                    styleGroup.uui_DefaultStyle = defaultStyle.Id;
                }
                else
                {
                    // This warning sits in the group's own error list, which gates the rest of the
                    // work below.
                    validationErrorsForItem.Add(new ValidationError($"Could not find default style for style group : {styleGroup.ToString()}", ValidationStatus.Warning, ValidationSource.BusinessLogic));
                }

                // When this check fails, the group is neither validated nor saved, but its errors
                // are still reported.
                if (!validationErrorsForItem.HasValidationErrors)
                {
                    // Styles are matched to the group by its Id before SetupAndValidate runs for
                    // the group; unlike hatch components, they are attached without checking their
                    // own validation flag.
                    List<CPMImportPackageItem> geotechnicalStyles = package.Items.Where(i => i.ItemType.CLRType == typeof(GeotechnicalStyle) && ((GeotechnicalStyle)i.Item).uui_GeotechnicalStyleGroup == styleGroup.Id).ToList();
                    validationErrorsForItem.AddRange(CPMImportFunctions.SetupAndValidate(package, packageItem, existingItem, () => ServiceLocator.CPM.CivilStyles.Validate(styleGroup), () => ServiceLocator.CPM.CivilStyles.Validate(styleGroup)));

                    styleGroup.Styles = new List<GeotechnicalStyle>();

                    foreach (CPMImportPackageItem stylePackage in geotechnicalStyles)
                    {
                        var importStyle = stylePackage.Item as GeotechnicalStyle;
                        // Each style is restamped with the group's Id after SetupAndValidate, so
                        // saved styles point at the stored group.
                        importStyle.uui_GeotechnicalStyleGroup = styleGroup.Id;
                        styleGroup.Styles.Add(importStyle);
                    }

                    if (!validationErrorsForItem.HasCriticalErrors)
                    {
                        // Both delegates get a new list built from styleGroup.Styles, not the list
                        // held on the group.
                        CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.CivilStyles.SaveStyleGroup(styleGroup, styleGroup.Styles.ToList()), () => ServiceLocator.CPM.CivilStyles.ReplaceStyleGroup(styleGroup, styleGroup.Styles.ToList()));
                    }
                }
                validationErrors.AddRange(validationErrorsForItem);
            }

            return validationErrors;
        }

        /// <summary>
        /// Stick styles carry no child items, so each one is just validated and then saved or
        /// updated if it has no critical errors.
        /// </summary>
        public static ValidationErrors ImportGeotechnicalStickStyles(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();
            foreach (CPMImportPackageItem packageItem in package.Items.Where(i => i.ItemType.CLRType == typeof(GeotechnicalStickStyle)))
            {
                GeotechnicalStickStyle importStickStyle = packageItem.Item as GeotechnicalStickStyle;
                GeotechnicalStickStyle existingItem = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<GeotechnicalStickStyle>(packageItem.Item.KeyId);

                var validationError = CPMImportFunctions.SetupAndValidate(package, packageItem, existingItem, () => ServiceLocator.CPM.CivilStyles.Validate(importStickStyle), () => ServiceLocator.CPM.CivilStyles.Validate(importStickStyle));

                if (!validationError.HasCriticalErrors)
                {
                    CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.CivilStyles.SaveStickStyle(importStickStyle), () => ServiceLocator.CPM.CivilStyles.UpdateStickStyle(importStickStyle));
                }
                validationErrors.AddRange(validationError);
            }
            return validationErrors;
        }

        public static ValidationErrors ImportGeotechnicalStripStyles(CPMImportPackage package)
        {
            ValidationErrors validationErrors = new ValidationErrors();
            // The filter checks assignability to IGeotechnicalStripStyle rather than one exact
            // type, so every item type that implements the interface is imported here.
            foreach (CPMImportPackageItem packageItem in package.Items.Where(i => typeof(IGeotechnicalStripStyle).IsAssignableFrom(i.ItemType.CLRType)))
            {
                IGeotechnicalStripStyle importStripStyle = packageItem.Item as IGeotechnicalStripStyle;
                IGeotechnicalStripStyle existingItem = ServiceLocator.CPM.Manager.GetCPMEntityByKeyId<IGeotechnicalStripStyle>(packageItem.Item.KeyId);

                // The existing entity is fetched through the interface and cast to CPMEntity to
                // fit SetupAndValidate; when no match exists the null passes through the cast.
                var validationError = CPMImportFunctions.SetupAndValidate(package, packageItem, (CPMEntity)existingItem, () => ServiceLocator.CPM.CivilStyles.Validate(importStripStyle), () => ServiceLocator.CPM.CivilStyles.Validate(importStripStyle));

                if (!validationError.HasCriticalErrors)
                {
                    CPMImportFunctions.Import(package, packageItem, () => ServiceLocator.CPM.CivilStyles.SaveStripStyle(importStripStyle), () => ServiceLocator.CPM.CivilStyles.UpdateStripStyle(importStripStyle));
                }
                validationErrors.AddRange(validationError);
            }
            return validationErrors;
        }
    }
}
