using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.DataEntry;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using NHibernate.Criterion;
using NHibernate.Transform;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.DataEntry
{
    /// <summary>
    /// Manages data-entry profiles, their ordered steps and the grid positions inside each step,
    /// validating before every save or update.
    /// </summary>
    public class DataEntryCPM
    {

        /// <summary>
        /// Validates a profile
        /// </summary>
        /// <param name="profile">The profile to validate</param>
        /// <returns>Validation errors if any</returns>
        public ValidationErrors ValidateProfile(DataEntryProfileDefinition profile)
        {
            ValidationErrors rtn = new ValidationErrors();
            if (string.IsNullOrEmpty(profile.Name))
            {
                rtn.Add(new ValidationError(DataEntryResources.ProfileNameRequired));
            }
            else
            {
                rtn.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(profile));
            }

            return rtn;
        }

        public ValidationErrors ValidateStep(DataEntryStepDefinition step)
        {
            return new ValidationErrors();
        }

        /// <summary>
        /// Validates a grid position
        /// </summary>
        /// <param name="link">The grid position to validate</param>
        /// <returns>Any validation errors</returns>
        public ValidationErrors ValidateGridPosition(DataEntryGridPositionDefinition link)
        {
            ValidationErrors errors = new ValidationErrors();
            GridDefinition grid = null;
            // uui_GridDefinition must have a value here; a null position grid throws before any
            // validation error is built.
            ServiceLocator.CPM.Grid.Load(link.uui_GridDefinition.Value, out grid);
            if (grid == null)
            {
                errors.Add(new ValidationError(DataEntryResources.CouldNotFindGridDefinition + " : " + link.uui_GridDefinition));
            }

            // Skipped when the grid was not found, since every check below dereferences grid.
            if (!errors.HasValidationErrors)
            {
                //Get all grids required for this grid
                var requiredGrids = ServiceLocator.CPM.Model.GetAllEntitiesInTree(grid);
                // Set only when Location appears in the required tree; the grid must descend from
                // Location to sit in a step.
                bool containedLocation = false;

                //Get a list of all grids in Step
                var grids = this.GetGridsForStep(link.uui_DataEntryStepDefinition.Value);
                var positions = this.GetGridPositionsForStep(link.uui_DataEntryStepDefinition.Value);

                //Make sure all are present
                foreach (var entity in requiredGrids)
                {
                    // Reaching Location ends the walk, so entities listed after it are not
                    // checked; a tree without Location fails below.
                    if (entity.EntityName == ModelNames.Location.EntityName)
                    {
                        containedLocation = true;
                        break;
                    }
                    //Is this grid the grid we are trying to add to the step? If so we have already determined it is present
                    if (entity.EntityName == grid.EntityName)
                        continue;

                    // A required entity with no grid in this step is an error: the new grid's
                    // parent entities must already be on the step.
                    GridDefinition parentGrid = grids.FirstOrDefault(g => g.EntityName == entity.EntityName);
                    if (parentGrid == null)
                    {
                        errors.Add(new ValidationError(string.Format(DataEntryResources.ParentGridMissing, entity.EntityName, grid.Name)));
                    }
                    else if (!positions.First(p => p.uui_GridDefinition.HasValue && p.uui_GridDefinition.Value == parentGrid.Id).IsController)
                    {
                        errors.Add(new ValidationError(string.Format(DataEntryResources.ParentGridNotController, parentGrid.Name)));
                    }

                }

                if (!containedLocation)
                {
                    errors.Add(new ValidationError(string.Format(DataEntryResources.GridNotAParentOf, grid.Name, ModelNames.Location.EntityName)));
                }
            }

            //Check if this is a controller
            if (!errors.HasValidationErrors)
            {
                // Only a non-controller position is limited: none of its child entities may
                // already have a grid in the same step.
                if (!link.IsController)
                {
                    //Get all child grids of this grid
                    var childGrids = ServiceLocator.CPM.Model.GetAllChildEntitiesInTree(grid, includeRootEntity: true);

                    //Get a list of all grids in Step
                    var grids = this.GetGridsForStep(link.uui_DataEntryStepDefinition.Value);
                    var positions = this.GetGridPositionsForStep(link.uui_DataEntryStepDefinition.Value);

                    //Make sure no child grids are present
                    foreach (var entity in childGrids)
                    {
                        //Check if this is this grid, we have already done this one
                        if (entity.EntityName == grid.EntityName)
                            continue;
                        GridDefinition childGrid = grids.FirstOrDefault(g => g.EntityName == entity.EntityName);
                        if (childGrid != null)
                        {
                            errors.Add(new ValidationError(DataEntryResources.ChildGridMustBeController));
                        }
                    }

                }
            }

            return errors;
        }

        /// <summary>
        /// Lists each profile and step whose positions use the grid, so the grid cannot be deleted
        /// while in use. Returns no errors when nothing uses it.
        /// </summary>
        public ValidationErrors ValidateGridUsedInStep(GridDefinition gridDefiniton)
        {
            ValidationErrors errors = new ValidationErrors();
            // Joins position to step to profile and projects only the two names into
            // BasicProfileStep.
            var gridCriteria = DetachedCriteria.ForEntityName("DataEntryGridPositionDefinition", "Position")
                .Add(Restrictions.Eq("Position.uui_GridDefinition", gridDefiniton.Id))
                .CreateCriteria("DataEntryStepDefinition", "Step")
                    .CreateCriteria("DataEntryProfileDefinition", "Profile")
                        .SetProjection(
                            Projections.ProjectionList()
                                .Add(Projections.Property("Profile.Name"), "ProfileName")
                                .Add(Projections.Property("Step.Name"), "StepName"))
                    .SetResultTransformer(Transformers.AliasToBean<BasicProfileStep>());
            var profileStepList = ServiceLocator.Persistance.List<BasicProfileStep>(gridCriteria);
            if (profileStepList.Count > 0)
            {
                var mainErrorMsg = DataEntryResources.UnableToDeleteSelectedGrid;
                errors.Add(new ValidationError(mainErrorMsg, ValidationStatus.Error));

                foreach (BasicProfileStep profileStep in profileStepList)
                {
                    var uses = string.Format(DataEntryResources.InUseInProfileStep, profileStep.ProfileName, profileStep.StepName);
                    errors.Add(new ValidationError(uses, ValidationStatus.Error));
                }
            }
            return errors;
        }

        /// <summary>
        /// Adds a profile
        /// </summary>
        /// <param name="profile">The profile to add</param>
        public void AddProfile(DataEntryProfileDefinition profile)
        {
            ValidationErrors errors = this.ValidateProfile(profile);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Profile failed validation", errors);
            ServiceLocator.Persistance.Save(profile);
        }

        public void AddStep(DataEntryStepDefinition step)
        {
            ValidationErrors errors = this.ValidateStep(step);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Step failed validation", errors);
            ServiceLocator.Persistance.Save(step);
        }

        /// <summary>
        /// Update a profile
        /// </summary>
        /// <param name="profile">The profile to update</param>
        public void UpdateProfile(DataEntryProfileDefinition profile)
        {
            ValidationErrors errors = this.ValidateProfile(profile);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Profile failed validation", errors);

            ServiceLocator.Persistance.Update(profile);
        }

        public void UpdateStep(DataEntryStepDefinition step)
        {
            ValidationErrors errors = this.ValidateStep(step);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Step failed validation", errors);

            ServiceLocator.Persistance.Update(step);
        }

        public void AddGridPosition(DataEntryGridPositionDefinition gridPosition)
        {
            ValidationErrors errors = this.ValidateGridPosition(gridPosition);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Grid Position failed validation", errors);
            ServiceLocator.Persistance.Save(gridPosition);
        }

        public void UpdateGridPosition(DataEntryGridPositionDefinition gridPosition)
        {
            ValidationErrors errors = this.ValidateGridPosition(gridPosition);
            if (errors.HasValidationErrors)
                throw new HBValidationFailedException("Grid Position failed validation", errors);

            ServiceLocator.Persistance.Update(gridPosition);
        }



        /// <summary>
        /// Deletes a data entry profile
        /// </summary>
        /// <param name="profile">The profile to delete</param>
        public void DeleteProfile(DataEntryProfileDefinition profile)
        {
            // All steps are fetched, active or not, so every step and position of the profile is
            // removed with it.
            var steps = GetStepsForProfile(profile, false);
            foreach (var step in steps)
            {
                var gridPos = GetGridPositionsForStep(step.Id);
                // Positions are removed before their steps, and steps before the profile, so no
                // child row points at a deleted parent.
                ServiceLocator.Persistance.Delete(gridPos.ToArray());
            }
            ServiceLocator.Persistance.Delete(steps.ToArray());

            ServiceLocator.Persistance.Delete(profile);
        }

        public void DeleteStep(DataEntryStepDefinition step)
        {
            ServiceLocator.Persistance.Delete(step);
        }

        public void DeleteGridPosition(DataEntryGridPositionDefinition grid)
        {
            ServiceLocator.Persistance.Delete(grid);
        }


        /// <summary>
        /// Gets a single profile from the db, returns null if not present.
        /// </summary>
        /// <param name="id">The id of the profile</param>
        /// <returns>The profile, or null</returns>
        public DataEntryProfileDefinition GetProfile(Guid id)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("DataEntryProfileDefinition");
            criteria.Add(Restrictions.Eq("Id", id));
            return ServiceLocator.Persistance.Load<DataEntryProfileDefinition>(criteria);
        }

        /// <summary>
        /// Falls back to the first profile in the current configuration pack when none is tied to
        /// this location type. List indexing throws if the pack has no profiles at all.
        /// </summary>
        public DataEntryProfileDefinition GetProfileForLocationType(Guid id)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("DataEntryProfileDefinition");
            criteria.Add(Restrictions.Eq("uui_LocationType", id));
            var profile= ServiceLocator.Persistance.Load<DataEntryProfileDefinition>(criteria);
            if (profile == null)
            {
                var configPackCriteria = DetachedCriteria.For<DataEntryProfileDefinition>();
                configPackCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
                profile = ServiceLocator.Persistance.List<DataEntryProfileDefinition>(configPackCriteria)[0];
            }

            return profile;
        }

        /// <summary>
        /// Gets profiles, optionally filtering to only active ones
        /// </summary>
        /// <param name="onlyIsActive">Whether to only get active profiles</param>
        public IList<DataEntryProfileDefinition> GetProfiles(bool onlyIsActive)
        {
            DetachedCriteria criteria = DetachedCriteria.For<DataEntryProfileDefinition>();
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            if (onlyIsActive)
            {
                criteria.Add(Restrictions.Eq("IsActive", true));
            }
            return ServiceLocator.Persistance.List<DataEntryProfileDefinition>(criteria);
        }

        /// <summary>
        /// Gets the steps for a profile 
        /// </summary>
        /// <param name="profile">The profile to get the steps for</param>
        /// <param name="onlyIsActive">Whether to only provide active steps</param>
        public IList<DataEntryStepDefinition> GetStepsForProfile(DataEntryProfileDefinition profile, bool onlyIsActive)
        {
            DetachedCriteria criteria = DetachedCriteria.For<DataEntryStepDefinition>();
            criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            criteria.Add(Restrictions.Eq("uui_DataEntryProfileDefinition", profile.Id));
            // Steps come back in ascending Order, which is the sequence they are shown and
            // exported in.
            criteria.AddOrder(new Order("Order", true));
            if (onlyIsActive)
            {
                criteria.Add(Restrictions.Eq("IsActive", true));
            }
            return ServiceLocator.Persistance.List<DataEntryStepDefinition>(criteria);
        }

        /// <summary>
        /// Gets the grid postions for a step 
        /// </summary>
        /// <param name="stepId">The id of the step</param>
        public IList<DataEntryGridPositionDefinition> GetGridPositionsForStep(Guid stepId)
        {
            DetachedCriteria criteria = DetachedCriteria.For<DataEntryGridPositionDefinition>("DataEntryGridPositionDefinition");
            criteria.Add(Restrictions.Eq("DataEntryGridPositionDefinition." + ModelNames.GetPropertyName<DataEntryGridPositionDefinition>(x => x.uui_DataEntryStepDefinition), stepId));
            // Ordering by TabPosition happens in memory after the query, so the database order
            // does not matter.
            return ServiceLocator.Persistance.List<DataEntryGridPositionDefinition>(criteria).OrderBy(g => (int)g.TabPosition).ToList();
        }

        /// <summary>
        /// Gets all the grid definitions for a step 
        /// </summary>
        /// <param name="stepId">The step id to get the grid definitions for</param>
        public IList<GridDefinition> GetGridsForStep(Guid stepId)
        {
            // Only grids that have a position in the given step; a grid placed twice may appear
            // twice.
            DetachedCriteria criteria = DetachedCriteria.For<GridDefinition>("GridDefinition");
            criteria.CreateCriteria("DataEntryGridPositionDefinition", "DataEntryGridPositionDefinition");
            criteria.Add(Restrictions.Eq("DataEntryGridPositionDefinition." + ModelNames.GetPropertyName<DataEntryGridPositionDefinition>(x => x.uui_DataEntryStepDefinition), stepId));
            return ServiceLocator.Persistance.List<GridDefinition>(criteria);
        }

        /// <summary>
        /// Gets all items for export
        /// </summary>
        /// <returns>a dictionary of items for export</returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems()
        {
            // The parameterless export takes only active profiles and always includes picklists.
            IList<DataEntryProfileDefinition> profileList = this.GetProfiles(true);
            return this.GetExportItems(true, profileList.ToArray());
        }


        /// <summary>
        /// Gets all the items for export filtering the profiles and stuff we need to so
        /// </summary>
        /// <param name="includePicklists">whether to export picklists</param>
        /// <param name="profiles">The profiles to export</param>
        /// <returns>A dictionary of the items for export</returns>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(bool includePicklists, params DataEntryProfileDefinition[] profiles)
        {
            // The three data-entry types are keyed up front so the adds below never meet a missing
            // key, even with no profiles.
            Dictionary<Type, List<CPMEntity>> returnDictionary = new Dictionary<Type, List<CPMEntity>>();

            // Setup types
            returnDictionary.Add(typeof(DataEntryProfileDefinition), new List<CPMEntity>());
            returnDictionary.Add(typeof(DataEntryStepDefinition), new List<CPMEntity>());
            returnDictionary.Add(typeof(DataEntryGridPositionDefinition), new List<CPMEntity>());


            //Keep track of the grids added for export
            var exportGrids = new List<GridDefinition>();

            foreach (DataEntryProfileDefinition profile in profiles)
            {
                returnDictionary[typeof(DataEntryProfileDefinition)].Add(profile);

                //Get the steps for the profile
                foreach (DataEntryStepDefinition step in this.GetStepsForProfile(profile, true))
                {
                    returnDictionary[typeof(DataEntryStepDefinition)].Add(step);
                    //Get the grid postions for the step
                    var gridPositions = this.GetGridPositionsForStep(step.Id).OrderBy(g => g.Order).ToList();

                    //Have to add the location grid also
                    GridDefinition location = null;
                    // The step's location grid is exported too, even when no position refers to
                    // it.
                    ServiceLocator.CPM.Grid.Load(step.uui_LocationGridDefinition, out location);
                    // Contains keeps each grid once when several steps or profiles share it.
                    if (!exportGrids.Contains(location))
                        exportGrids.Add(location);

                    foreach (var pos in gridPositions)
                    {
                        returnDictionary[typeof(DataEntryGridPositionDefinition)].Add(pos);
                        //Keep track of all the positions / grids
                        GridDefinition grid = null;
                        // Every exported position must have a grid id; a null value throws.
                        ServiceLocator.CPM.Grid.Load(pos.uui_GridDefinition.Value, out grid);
                        if (!exportGrids.Contains(grid))
                            exportGrids.Add(grid);
                    }

                }
            }

            //Get all the exported grids and picklists
            var gridExportItems = ServiceLocator.CPM.Grid.GetExportItems(exportGrids.ToArray());
            var modelExport = ServiceLocator.CPM.Model.GetExportItems(includePicklists, exportGrids.ToArray());
            CPMImportFunctions.MergeExportDictionaries(returnDictionary, gridExportItems);
            CPMImportFunctions.MergeExportDictionaries(returnDictionary, modelExport);


            return returnDictionary;
        }
    }
}
