using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Model
{

	/// <summary>
	/// Manager class for interacting with Holebase model
	/// </summary>
	[Serializable]
	public partial class ModelCPM :IDisposable
	{
		/// <summary>
		/// Constant for the default Length of Character columns
		/// </summary>
		public const int DEFAULT_STRING_LENGTH = 4000;

		/// <summary> 
		/// Constant for the default Length of the Integer part of a decimal column
		/// </summary>
		public const int DEFAULT_DECIMAL_INTEGER_LENGTH = 9;

		/// <summary> 
		/// Constant for the default Length of Decimal columns
		/// </summary>
		public const int DEFAULT_DECIMAL_LENGTH = 19;

		/// <summary>
		/// Constant for the default Decimal Places after the decimal point of a Decimal column 
		/// </summary>
		public const int DEFAULT_DECIMAL_PLACES = 10;

		/// <summary>
		/// All entities defined in the model
		/// </summary>
		List<HierarchyEntityDefinition> _entities = new List<HierarchyEntityDefinition>();

		/// <summary>
		/// All properties defined in the model
		/// </summary>
		List<PropertyDefinition> _properties = new List<PropertyDefinition>();

		/// <summary>
		/// Calculated route (for all models)
		/// </summary>
		Dictionary<Tuple<IEntityDefinition, IEntityDefinition>, List<ModelRelationship>> _routesStatic = new Dictionary<Tuple<IEntityDefinition, IEntityDefinition>, List<ModelRelationship>>(new RouteComparer());


		/// <summary>
		/// Calculated route (based on current model)
		/// </summary>
		Dictionary<Tuple<IEntityDefinition, IEntityDefinition>, List<ModelRelationship>> _routesCache = new Dictionary<Tuple<IEntityDefinition, IEntityDefinition>, List<ModelRelationship>>(new RouteComparer());

		/// <summary>
		/// Syncronisation lock for cached routes
		/// </summary>
		object _routesCacheLock = new object();

        /// <summary>
        /// Marked non-serialised; these caches start empty after deserialisation and fill again on
        /// use.
        /// </summary>
        [NonSerialized] // Caches are re-built after deserialisation
        Dictionary<Guid, IList<GridDefinition>> _gridDefinitionCache = new Dictionary<Guid, IList<GridDefinition>>();

        [NonSerialized] // Caches are re-built after deserialisation
        Dictionary<Guid, IList<FormDefinition>> _formDefinitionCache = new Dictionary<Guid, IList<FormDefinition>>();

		/// <summary>
		/// Default constructor
		/// </summary>
		public ModelCPM()
		{

		}

		#region properties and private variables
		/// <summary>
		/// The Calculated Field Parameters 
		/// </summary>
		List<Tuple<PropertyDefinition, PropertyDefinition>> _calculatedFieldParameters = new List<Tuple<PropertyDefinition, PropertyDefinition>>();
		public List<Tuple<PropertyDefinition, PropertyDefinition>> CalculatedFieldParameters
		{
			get { return _calculatedFieldParameters; }
			set { _calculatedFieldParameters = value; }
		}

		/// <summary>
		/// List of the Trigger Property Definitions
		/// </summary>
		List<Tuple<PropertyDefinition, Guid, PropertyDefinition>> _triggerPropertyDefinitions = new List<Tuple<PropertyDefinition, Guid, PropertyDefinition>>();
		public List<Tuple<PropertyDefinition, Guid, PropertyDefinition>> TriggerPropertyDefinitions
		{
			get { return _triggerPropertyDefinitions; }
			set { _triggerPropertyDefinitions = value; }
		}

		/// <summary>
		/// Defined entities
		/// </summary>
		public HierarchyEntityDefinition[] Entities
		{
			get
			{
				// A copy is returned so callers cannot add or remove entities from the model list.
				return _entities.ToArray();
			}
		}

		/// <summary>
		/// Gets the name of the column to use to identify which project belongs to
		/// </summary>
		public string ProjectIdPropertyName
		{
			// The project column name is built from the configured reference prefix plus
			// "Project", so it changes with that setting.
			get { return ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX") + "Project"; }
		}

        /// <summary>
        /// Gets or sets the boolean flag which tells when this modelcpm object is nhibernate mapped
        /// </summary>
        public bool NHibernateMapped { get; set; }

        /// <summary>
        /// Gets or sets the config pack for the model
        /// </summary>
        public Cydaria.HolebaseSI.Model.ConfigurationPack.ConfigPack ConfigPack { get; set; }

		#region BulkImport
		private bool _bulkImport = false;

		/// <summary>
		/// Turns on or off the bulk update mode, used when doing a lot of model updates
		/// </summary>
		public bool BulkImport 
		{
			get
			{
				return _bulkImport;
			}
			set
			{
				_bulkImport = value;
				// Setting the flag to true prepares bulk mode and setting it false clears it, even
				// if the value did not change.
				if (value)
				{
					InitBulkImport();
				}
				else
				{
					ClearBulkImport();
				}
			}
		}

		private int _projectsCount = 0;

		#endregion
		#endregion

		/// <summary>
		/// Determine if model is empty or not
		/// </summary>
		/// <returns>Is the model empty</returns>
		public bool IsModelEmpty()
		{
			if (_entities.Count == 0)
			{
				//Model is empty
				return true;
			}
			else
			{
				//Tests passed, not empty
				return false;
			}
		}

		/// <summary>
		/// Validate the basic attributes of an Entity definition
		/// </summary>
		/// <param name="entity">Entity definition to validate</param>
		/// <returns>Collection of messages describing the validation failures</returns>
		public ValidationErrors ValidateEntityDefinition(EntityDefinition entity)
		{
			ValidationErrors returnValue = new ValidationErrors();

			//--Parameter check
			if (entity == null)
				returnValue.Add(new ValidationError("EntityDefinition is null", ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));

			//--Overall checks
			if (!returnValue.HasValidationErrors)
			{
				//Check Name
				if (entity.EntityName == null)
				{
					returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityName, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNullEntityName, null, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				}
				else if (entity.EntityName == string.Empty)
				{
					returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityName, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNullEntityName, null, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				}
				else if (!Manager.Persistance.ModelNames.ENTITYNAME_REGEX.IsMatch(entity.EntityName))
				{
					returnValue.Add(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityName, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNameInvalidChars, entity.EntityName), null);
				}

				//Check Title
				if (string.IsNullOrEmpty(entity.Title))
				{
					returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.Title, HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityTitleEmpty, null, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				}
				else if (!Manager.Persistance.ModelNames.NAME_REGEX.IsMatch(entity.Title))
				{
					returnValue.Add(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.Title, string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityTitleInvalidChars, entity.Title), null);
				}

				//Check the length of the name to determine if it is hibernate compliant
				if (entity.EntityName != null && entity.EntityName.Length > 128)
				{
					returnValue.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.Resources.PropertyName_is_too_large_detail, "Group Name", "128"), ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				} 				
			}

			return returnValue;
		}

		/// <summary>
		/// Validate the basic attribute sof a Full Entity before adding to the model
		/// </summary>
		/// <param name="entity">Entity definition to validate</param>
		/// <returns>Collection of messages describing the validation failures</returns>
		public ValidationErrors ValidateAddEntity(EntityDefinition entity)
		{
			ValidationErrors returnValue = ValidateEntityDefinition(entity);

			//--Overall checks
			if (!returnValue.HasValidationErrors)
			{
                //We want to restrict the creation of CORE Entities to the holebase admin space - needed for testing
                if (!entity.IsCustom && !entity.IsView && ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    returnValue.Add(new ValidationError("Cannot add a core group when a Project is open", ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
                }

				//Want to disallow addition of existing entityNames
				HierarchyEntityDefinition matchingEntity = _entities.Find(m => m.EntityName == entity.EntityName);

				if (matchingEntity != null)
				{
                    returnValue.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityAlreadyExists, entity.EntityName), ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				}

				//Need to validate the isUnique flags have all Reference and Property fields
				returnValue.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(entity));
			}

			// Field lengths are only checked once name, duplicate and unique checks have passed.
			if (!returnValue.HasValidationErrors)
			{
				returnValue.AddRange(ServiceLocator.Persistance.ValidateFieldLengths(entity));
			}

			return returnValue;
		}

		/// <summary>
		/// Validate the basic attributes of an Update to a Full Entity before updating the model
		/// </summary>
		/// <param name="entity">Entity definition to validate</param>
		/// <returns>Collection of messages describing the validation failures</returns>
		public ValidationErrors ValidateUpdateEntity(EntityDefinition entity)
		{
			ValidationErrors returnValue = ValidateEntityDefinition(entity);

			// The edit-location check runs even when basic validation already failed, so both
			// messages can be returned together.
			if (!ServiceLocator.CPM.Manager.CanEdit(entity)) {
				returnValue.Add(new ValidationError("Cannot edit group from current location", ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
			}

			if (!returnValue.HasValidationErrors)
			{
				HierarchyEntityDefinition matchingEntity = _entities.Find(e => e._entity.Id == entity.Id);

				if (matchingEntity == null)
				{
					returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.GroupNotFoundInModelWithMatchingId, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				}
				else if (!matchingEntity._entity.IsCustom) //We don't allow change of the entityName of core entities
				{
					if (matchingEntity.EntityName != entity.EntityName)
					{
						returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNameOnCore, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
					}
				}
				else //We don't want to allow deletion of entities that contain data or other referenced entities that have data
				{
					// Renaming a custom group is blocked when its Id field holds data, when it has
					// child groups, or when it is a depth join target, because stored rows and
					// links refer to the old name.
					if (matchingEntity.EntityName != entity.EntityName)
					{
						if (ServiceLocator.Manager.Model.DoesPropertyContainData(matchingEntity.IdPropertyDefinition))
						{
							returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNameWithData, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
						}
						if (matchingEntity.ChildrenEntities.Length != 0)
						{
							//Need to make sure the children are not referenced somewhere
							returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNameWithReferencedChildren, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
						}

						// Check if this entity is referenced as being a depth name join on any other entities
						if (matchingEntity.Entity.IsDepthJoinTarget || entity.IsDepthJoinTarget)
						{
							returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.DepthParentNameChange, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
						}
					}

					// A title change re-checks every CSV import mapping that draws from this
					// group, since a mapping whose source group no longer matches the new title
					// would fail at import.
					if (matchingEntity.Entity.Title != entity.Title)
					{
						//The user is renaming this group.  We should check that the mapping works for all xml mappings that have been associated with this group
                        foreach (XMLMappingDefinition mapping in ServiceLocator.CPM.XMLMapping.GetMappingsForType(Manager.Import.ImportManager.ImportSourceCSV.XMLType, true))
						{
							// Each mapping is populated before reading its source group; mappings
							// with no source group for this entity are skipped.
							ServiceLocator.CPM.XMLMapping.Populate(mapping, false);
							string sourceGroup = ServiceLocator.CPM.XMLMapping.GetSourceGroup(mapping, entity);
							if (!string.IsNullOrWhiteSpace(sourceGroup))
							{
								returnValue.AddRange(ServiceLocator.CPM.XMLMapping.ValidateGroupMapping(mapping, sourceGroup, entity.Title, entity));
							}
						}
					}
				}
			}

			if (!returnValue.HasValidationErrors)
			{
				// This repeats the Id lookup because the block before it is skipped when an
				// earlier check already failed, but this block runs only when every check so far
				// passed.
				HierarchyEntityDefinition currentEntity = _entities.Find(m => m.Entity.Id == entity.Id);
				if (currentEntity == null)
				{
					returnValue.Add(new ValidationError(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityNotFoundInModelToUpdate, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				}

				//Want to disallow updating to existing entityNames
				HierarchyEntityDefinition matchingEntity = _entities.Find(m => m.EntityName == entity.EntityName && m.Entity.Id != entity.Id);

				if (matchingEntity != null)
				{
                    returnValue.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.EntityAlreadyExists, entity.EntityName), ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
				}

				//Need to validate the isUnique flags have all Reference and Property fields
				returnValue.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(entity));

                // Need to validate that we haven't given the parent a name that matches a property on the parent
                EntityDefinition currentParent = GetParentForEntity(currentEntity);
                // A group name equal to a plain field name on its parent is refused; collection,
                // parent and reference fields are excluded from the clash check.
                if (currentParent != null && GetPropertiesForEntity(currentParent).Count(p => p.PropertyName == entity.EntityName && !p.IsCollection && !p.IsParent && !p.IsReference) > 0)
                {
                    returnValue.Add(new ValidationError(string.Format(HoleBASESI.CoreResources.ValidationMessages.CPM.ModelResources.ChildGroupWithSameNameAsParentField, entity.EntityName), ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
                }

				// Cannot flag an entity as depth links are present
				if (entity.IsDepthJoinTarget)
				{
					var depthLinkField = GetDepthJoinProperty(entity);
					if (depthLinkField != null)
					{
						returnValue.Add(new ValidationError("Cannot set group as depth linkable when there is a depth link header set : " + depthLinkField.DisplayNameShort, ValidationStatus.Error, Cydaria.HolebaseSI.Model.Common.Validation.ValidationSource.BusinessRule));
					}
				}

			}

			if (!returnValue.HasValidationErrors)
			{
				returnValue.AddRange(ServiceLocator.Persistance.ValidateFieldLengths(entity));
			}

			return returnValue;
		}

		/// <summary>
		/// Validate the basic attributes of an Entity definition with Parent
		/// </summary>
		/// <param name="entity">Entity definition to validate</param>
		/// <param name="parent">Entity definition of the parent</param>
		/// <returns>Collection of messages describing the validation failures</returns>
		public ValidationErrors ValidateAddEntity(EntityDefinition entity, EntityDefinition parent)
		{
			ValidationErrors returnValue = ValidateAddEntity(entity);

			if (!returnValue.HasValidationErrors)
			{
				// With no parent the group is added at the top level and no collection check is
				// made.
				if (parent != null)
				{
					returnValue.AddRange(ValidateAddCollection(parent, entity, false, ReferenceFieldSetting.KeyField));
				}
			}

			// End of file sanity checks
			if (!returnValue.HasValidationErrors)
			{
				// Need to validate the isUnique flags have all Reference and Property fields
				returnValue.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(entity));

				// Need to check it also on the Parent
				if(parent != null)
					returnValue.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(parent));

			}

			// Now validate the new holebase.grid for the entity for Reference specifics
			var grid = this.CreateGridForEntity(entity);
            // The grid check runs even when earlier validation failed, so grid errors are appended
            // to any others.
            var gridReturn = ServiceLocator.CPM.Grid.ValidateForSave(grid);
			if (gridReturn.HasValidationErrors)
			{
				returnValue.AddRange(gridReturn);
			}

			return returnValue;
		}

		/// <summary>
		/// Validate the basic attributes of an Update to a Entity definition with parent
		/// </summary>
		/// <param name="entity">Entity definition to validate</param>
		/// <param name="parent">Entity definition of the parent</param>
		/// <returns>Collection of messages describing the validation failures</returns>
		public ValidationErrors ValidateUpdateEntity(EntityDefinition entity, EntityDefinition parent)
		{
			ValidationErrors returnValue = ValidateUpdateEntity(entity);

			if (!returnValue.HasValidationErrors)
			{
				//Check if changing the parent
				HierarchyEntityDefinition matchingEntity = _entities.Find(e => e.Entity.Id == entity.Id);
				bool isParentChanging = false;
				// The parent counts as changing when the stored group has no parent, even if no
				// new parent is given, or when the new parent's name differs; a null parent with
				// an existing parent is not a change.
				if (matchingEntity.ParentEntity == null || (parent != null && matchingEntity.ParentEntity.EntityName != parent.EntityName))
				{
					isParentChanging = true;
				}

				// Need to validate the isUnique flags have all Reference and Property fields
				returnValue.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(entity));

                // Moving a group under a new parent is validated as if adding a collection to that
                // parent, then the parent's unique flags are re-checked because it gains a new key
                // field.
                if (isParentChanging && parent != null)
				{
					returnValue.AddRange(ValidateAddCollection(parent, entity, false, ReferenceFieldSetting.KeyField));
					returnValue.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(parent));
				}
			}

			return returnValue;
		}
	}
}
