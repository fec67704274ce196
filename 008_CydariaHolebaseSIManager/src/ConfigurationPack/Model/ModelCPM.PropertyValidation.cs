/*
 * Checks a property definition against the configuration pack model and returns the problems it
 * finds as a ValidationErrors collection. Only a null property makes it throw.
 * ValidatePropertyDefinition runs its checks in stages, and each stage after the first is guarded
 * by HasValidationErrors, so it runs only while nothing has been reported yet. ValidateAddProperty
 * calls ValidatePropertyDefinition first, then adds checks that only matter when adding a
 * property: clashes with the target entity's existing properties, child groups and parent, then
 * persistence field lengths and a name reserved on the Project group. Entities are looked up
 * through GetEntity and _entities, and units, expressions and uniqueness through ServiceLocator
 * services.
 */
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{
    using System;
    using log4net;
    using FileIOPermission = System.Security.Permissions.FileIOPermission;
    using FileIOPermissionAccess = System.Security.Permissions.FileIOPermissionAccess;
    using Cydaria.HolebaseSI.Manager.Common;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model.Common.Validation;
    using Cydaria.HolebaseSI.Model.ConfigurationPack;

    public partial class ModelCPM : IDisposable
    {
        /// <summary>
        /// Builds the error list stage by stage: basic entity and unit consistency, naming, unit
        /// existence, first character, display type, data type, length and decimals, calculated
        /// expression, clashes, depth roles, and length limits. Once any stage adds an error, the
        /// later guarded stages are skipped, so the caller usually sees the errors of a single
        /// stage.
        /// </summary>
        public ValidationErrors ValidatePropertyDefinition(PropertyDefinition property)
        {
            ValidationErrors valErrors = new ValidationErrors();

            // A null property is thrown as a ModelCPMException, not added to the list, because
            // every later check reads its members.
            if (property == null)
            {
                throw new ModelCPMException(ModelCPMException.ErrorType.NullProperty, "Property Definition is null");
            }

            if (!valErrors.HasValidationErrors)
            {
                #region Basic Validation
                // The checks in this basic stage are not guarded against each other, so several
                // errors can pile up here. A null EntityName and an empty one produce different
                // messages.
                if (property.EntityName == null)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityName, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNullEntityName));
                }
                else if (property.EntityName == string.Empty)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityName, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityTitleEmpty));
                }
                // The entity is found by its id, not by name. The name comparison below then
                // catches a property whose EntityName disagrees with the entity its id points to.
                var foundEntity = GetEntity(property.uui_entityDefinition);
                if (foundEntity == null)
                {
                    valErrors.Add(new ValidationError("uui_entityDefinition", string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.InternalErrorCouldNotFindEntityWithId, property.uui_entityDefinition)));
                }
                else
                {
                    if (foundEntity.EntityName != property.EntityName)
                    {
                        valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityName, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.InternalErrorDoesNotMatchEntityNameWhichHasNameOf, property.EntityName, foundEntity.EntityName)));
                    }
                    // A custom key column on a custom entity must belong to the same configuration
                    // pack as that entity.
                    if (property.IsKeyColumn)
                    {
                        if (foundEntity.IsCustom && property.IsCustom)
                        {
                            if (foundEntity.uui_ConfigPack != property.uui_ConfigPack)
                            {
                                valErrors.Add(
                                    new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.Key,
                                        HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources
                                            .PropertyCustomProjectKey));
                            }
                        }
                    }
                }
                // A secondary unit needs a primary unit, both must exist, and both must be in the
                // same unit group. For example, a known primary unit and a known secondary unit
                // from different groups give SecondaryUnitFromDifferentGroup on
                // uui_SecondaryUnitDefinition.
                if (property.uui_SecondaryUnitDefinition.HasValue)
                {
                    if (!property.uui_unitDefinition.HasValue)
                    {
                        valErrors.Add(new ValidationError("uui_SecondaryUnitDefinition", HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.SecondaryUnitDefinedWithoutMainUnit));
                    }
                    else
                    {
                        // Both units are fetched before either is tested. If the primary unit is
                        // missing, only that is reported and the secondary unit is not checked.
                        var primaryUnitDef = ServiceLocator.CPM.Unit.GetUnitDefinition(property.uui_unitDefinition.Value);
                        var secondaryUnitDef = ServiceLocator.CPM.Unit.GetUnitDefinition(property.uui_SecondaryUnitDefinition.Value);
                        if (primaryUnitDef == null)
                        {
                            valErrors.Add(new ValidationError("uui_unitDefinition", HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.UnitNotFound));
                        }
                        else if (secondaryUnitDef == null)
                        {
                            valErrors.Add(new ValidationError("uui_SecondaryUnitDefinition", HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.UnitNotFound));
                        }
                        else if (primaryUnitDef.uui_UnitGroup != secondaryUnitDef.uui_UnitGroup)
                        {
                            valErrors.Add(new ValidationError("uui_SecondaryUnitDefinition", HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.SecondaryUnitFromDifferentGroup));
                        }
                    }
                }
                #endregion
            }

            if (!valErrors.HasValidationErrors)
            {
                // A null name and an empty name give the same message. The NAME_REGEX test runs
                // only on a non-empty name.
                if (property.PropertyName == null)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyName, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyNullPropertyName));
                }
                else if (property.PropertyName == string.Empty)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyName, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyNullPropertyName));
                }
                else if (!ModelNames.NAME_REGEX.IsMatch(property.PropertyName))
                {
                    valErrors.Add(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyName, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyNameInvalidChars, property.PropertyName));
                }
                // The short display name is optional and is matched against the same regex only
                // when it has text.
                if (!string.IsNullOrEmpty(property.DisplayNameShort) && !ModelNames.NAME_REGEX.IsMatch(property.DisplayNameShort))
                {
                    valErrors.Add(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.DisplayNameShort, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyShortDisplayInvalidChars, property.DisplayNameShort));
                }
            }

            // This is a second unit check, which looks the unit up from the property itself. When
            // it fails, the unit id is appended to the message.
            if (!valErrors.HasValidationErrors && property.uui_unitDefinition.HasValue)
            {
                if (ServiceLocator.CPM.Unit.GetUnitDefinition(property) == null)
                {
                    valErrors.Add(
                        new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.UnitDefinition,
                            HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.UnitNotFound + " Unit ID : " +
                            property.uui_unitDefinition.ToString()));
                }
            }

            // To get here the naming stage must have passed, so PropertyName is non-empty and
            // index 0 exists. A name such as "3Layer" is rejected unless the property is a
            // collection.
            if (!valErrors.HasValidationErrors && !property.IsCollection && char.IsNumber(property.PropertyName.ToCharArray()[0]))
            {
                valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyName, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyNumberNotAllowAsFirstChar));
            }

            // Dynamic properties need no DisplayType, and every other type must have one.
            if (!valErrors.HasValidationErrors && property.Type != DataType.Dynamic)
            {
                if (property.DisplayType is null)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyDisplayTypeNotSet));
                }
            }

            if (!valErrors.HasValidationErrors)
            {
                // This stage runs after the display type stage. A None-typed property with no
                // display type therefore reports the display type error and not this one.
                if (property.Type == DataType.None)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.Type, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyDataTypeNotSet));
                }
            }

            if (!valErrors.HasValidationErrors)
            {
                // For String and Decimal, both a null Length and a Length of 0 count as missing.
                if (property.Type == DataType.String || property.Type == DataType.Decimal)
                {
                    if (property.Length == null || property.Length == 0)
                    {
                        valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.Length, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyLengthRequired));
                    }
                }

                if (property.Type == DataType.Decimal)
                {
                    // Only HasValue is tested, so zero decimal places is accepted.
                    if (!property.DecimalPlaces.HasValue)
                    {
                        valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.DecimalPlaces, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyDecimalPlacesRequired));
                    }
                }
            }

            if (!valErrors.HasValidationErrors)
            {
                // An active calculated field needs a non-blank expression. Problems found by
                // TestCalculatedFieldExpression are added with Warning status, not as plain
                // errors.
                if (property.IsCalculatedFieldActive)
                {
                    if (string.IsNullOrWhiteSpace(property.Expression))
                    {
                        valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PleaseEnterACalculation));
                    }
                    else
                    {
                        var expressionValidationErrors = ServiceLocator.Manager.Model.TestCalculatedFieldExpression(property);
                        if (expressionValidationErrors.HasValidationErrors)
                        {
                            valErrors.AddRange(expressionValidationErrors, ValidationStatus.Warning);
                        }
                    }
                }    
            }

            if (!valErrors.HasValidationErrors)
            {
                #region Clashes (Key, Short Display and Name)
                // The entity lookup repeats the one in the basic stage. Reaching this point means
                // that lookup succeeded, because a missing entity would already have added an
                // error.
                var entity = GetEntity(property.uui_entityDefinition);
                var keyProperties = GetKeyPropertiesForTree(entity, false, false);
                // Names are compared case-insensitively through ToLower. A match with the same Id
                // is the property itself and is ignored, and clashes are not reported on view
                // entities.
                PropertyDefinition existUserKey = keyProperties.FirstOrDefault((p => p.PropertyName.ToLower() == property.PropertyName.ToLower()));
                if ((existUserKey != null) && ((existUserKey.Id != property.Id) && !entity.IsView))
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyName, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyKeyUniqueOnAllParents, property.PropertyName, existUserKey.EntityName)));
                }
                if (property.DisplayNameShort != null)
                {
                    // Key properties without a short display name are skipped, and matching is
                    // again case-insensitive. For example, "Dep" clashes with an existing "DEP".
                    existUserKey = keyProperties.FirstOrDefault((p => ((p.DisplayNameShort != null) && (p.DisplayNameShort.ToLower() == property.DisplayNameShort.ToLower()))));
                    if ((existUserKey != null) && ((existUserKey.Id != property.Id) && !entity.IsView))
                    {
                        valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.DisplayNameShort, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyKeyShortDisplayUniqueOnAllParents, property.DisplayNameShort, existUserKey.EntityName)));
                    }
                }

                // A key column must stay active.
                if (property.IsActive == false && property.IsKeyColumn)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.NoneActiveKeyField));
                }

                // "Id" is reserved in any casing, so "ID" and "id" are rejected too.
                if (property.PropertyName.ToLower() == "Id".ToLower())
                {
                    valErrors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.InvalidPropertyName, property.PropertyName)));
                }
                #endregion
            }

            if (!valErrors.HasValidationErrors)
            {
                #region Advanced Property Validaton
                // Order must lie between -999 and 1000 inclusive. For example, 1000 passes, while
                // 1001 and -1000 fail.
                if (property.Order > 1000 || property.Order < -999)
                {
                    valErrors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.Order, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.OrderMustBeLessThan1000));
                }
                // Only one property may hold each depth role: depth join, top depth or base depth.
                // The lookup returns the current holder, and it counts as a duplicate only when it
                // is not this property.
                if (property.IsDepthJoin)
                {
                    var depthJoiner = GetDepthJoinProperty(property);
                    if (depthJoiner != null && !depthJoiner.Equals(property))
                    {
                        valErrors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.DuplicateDepthJoin, depthJoiner.PropertyName)));
                    }
                }
                if (property.IsTopDepth)
                {
                    var topDepth = GetTopDepthProperty(property);
                    if (topDepth != null && !topDepth.Equals(property))
                    {
                        valErrors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.DuplicateTopDepth, topDepth.PropertyName)));
                    }
                }
                if (property.IsBaseDepth)
                {
                    var baseDepth = GetBaseDepthProperty(property);
                    if (baseDepth != null && !baseDepth.Equals(property))
                    {
                        valErrors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.DuplicateBaseDepth, baseDepth.PropertyName)));
                    }
                }
                #endregion
            }

            if (!valErrors.HasValidationErrors)
            {
                #region Check length limits
                // The limits are in characters. For example, a 129-character PropertyName or a
                // 51-character DisplayNameShort fails.
                const int COLUMN_LENGTH_MAX_LIMIT = 128;
                const int SHORT_DESCRIPTION_LENGTH_MAX_LIMIT = 50;

                if (property.PropertyName.Length > COLUMN_LENGTH_MAX_LIMIT)
                {
                    valErrors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.Resources.PropertyName_is_too_large_detail, "Colunm Name", COLUMN_LENGTH_MAX_LIMIT)));
                }
                if (property.DisplayNameShort != null && property.DisplayNameShort.Length > SHORT_DESCRIPTION_LENGTH_MAX_LIMIT)
                {
                    valErrors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.Resources.PropertyName_is_too_large_detail, "Short Display Name", SHORT_DESCRIPTION_LENGTH_MAX_LIMIT)));
                }
                #endregion
            }

            return valErrors;
        }

        /// <summary>
        /// Runs the full definition validation first, and runs the add-only checks only when that
        /// found nothing. Plain fields, meaning not collection, parent or reference, are also
        /// checked against their entity's existing contents.
        /// </summary>
        public ValidationErrors ValidateAddProperty(PropertyDefinition property)
        {
            ValidationErrors errors = ValidatePropertyDefinition(property);
            if (!errors.HasValidationErrors)
            {
                if (!property.IsCollection && !property.IsParent && !property.IsReference)
                {
                    // Here the entity is found in _entities by EntityName, whereas
                    // ValidatePropertyDefinition looks it up by id.
                    HierarchyEntityDefinition entity = _entities.Find(m => m.EntityName == property.EntityName);
                    if (entity == null)
                    {
                        errors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityName, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.InternalErrorUnableToAddPropertyBecuaseTheEntityDoesNotExsistInTheModel, property.PropertyName, property.EntityName)));
                    }
                    else
                    {
                        // A core (non-custom) property on a non-view entity cannot be added while
                        // a project is open.
                        if (!property.IsCustom && !entity.Entity.IsView)
                        {
                            if(ServiceLocator.Manager.Project.HasCurrentProject)
                                errors.Add(new ValidationError("Cannot add a core header when a Project is open"));
                        }

                        // Both sides have their prefix removed by RemoveIdPrefixFromPropertyName
                        // before comparing, so two names that differ only by that prefix count as
                        // duplicates. The comparison is case-sensitive.
                        string strippedPropertyName = RemoveIdPrefixFromPropertyName(property.PropertyName);
                        if (entity._properties.Find((p) => RemoveIdPrefixFromPropertyName(p.PropertyName) == strippedPropertyName) != null)
                        {
                            errors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyDuplicatePropertyName, property.PropertyName, property.EntityName)));
                        }

                        // Unlike the key clash check, this short display name comparison is exact
                        // and case-sensitive.
                        if (property.DisplayNameShort != null && entity._properties.Find((p) => p.DisplayNameShort == property.DisplayNameShort) != null)
                        {
                            errors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyDuplicateShortDescription, property.DisplayNameShort, property.EntityName)));
                        }

                        // A new key column is refused on an entity that already has non-depth
                        // children.
                        if (entity.NonDepthChildren.Count() > 0 && property.IsKeyColumn)
                        {
                            errors.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.PropertyNewKeyColumnOnGroupWithChildren));
                        }

                        // A field may not share its name with a child group returned by
                        // GetChildrenForEntity, nor with the parent group checked below.
                        int propertyCount = this.GetChildrenForEntity(entity, true).Count(e => e.EntityName == property.PropertyName);
                        if (propertyCount > 0)
                        {
                            errors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.FieldWithSameNameAsChildGroup, property.PropertyName)));
                        }

                        EntityDefinition parent = GetParentForEntity(entity);
                        if(parent != null && parent.EntityName == property.PropertyName)
                        {
                            errors.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.FieldSameNameAsParentGroup, property.PropertyName)));
                        }

                        // Results from ValidateIsUnique are appended as they are, without
                        // filtering.
                        errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(property));
                    }
                }
            }

            // Collection, parent and reference properties skip the block above but still reach
            // these checks when the definition itself was valid.
            if (!errors.HasValidationErrors)
            {
                // The persistence layer's field length checks are appended.
                errors.AddRange(ServiceLocator.Persistance.ValidateFieldLengths(property));

                if (property.EntityName == ModelNames.Project.EntityName)
                {
                    // On the Project group, the name of the Current property of ViewProjectUser is
                    // reserved. It is compared case-insensitively, so "current" is rejected as
                    // well.
                    if (property.PropertyName.ToLower() == ModelNames.GetPropertyName<Cydaria.HolebaseSI.Model.Project.ViewProjectUser>(x => x.Current).ToLower())
                    {
                        errors.Add(new ValidationError("Cannot add a header with name 'Current' to the Project group"));
                    }
                }
            }
            return errors;
        }
    }
}
