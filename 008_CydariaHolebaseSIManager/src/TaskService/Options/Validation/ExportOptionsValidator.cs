/*
 * Checks export task options against the stored project and returns every problem found as a list
 * of validation errors, rather than stopping at the first. Null options stop at once with a single
 * error, and an unknown project adds an error and skips the remaining checks. For a known project,
 * it checks setup and opens the project. It then checks that the mapping is usable for export,
 * that each group names a model entity, and that at least one location is chosen and each chosen
 * one exists.
 */
using System;
using System.Collections.Generic;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.TaskService.Options.Validation.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.TaskService.Options;
using NHibernate.Criterion;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Manager.TaskService.Options.Validation
{
    public class ExportOptionsValidator : ITaskOptionsValidator<ExportOptions>
    {
        #region Implementation of ITaskOptionsValidator

        /// <summary>
        /// Because the cast uses as, options of any other type reach the typed overload as null and
        /// produce the null-options error.
        /// </summary>
        public HolebaseSI.Model.Common.Validation.ValidationErrors Validate(Guid projectId, ITaskOptions options)
        {
            return this.Validate(projectId, options as ExportOptions);
        }

        public HolebaseSI.Model.Common.Validation.ValidationErrors Validate(Guid projectId, ExportOptions options)
        {
            // Ensure that mandatory fields have been populated
            var errors = new HolebaseSI.Model.Common.Validation.ValidationErrors();

            if (options == null)
            {
                errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.ExportOptionsNull), ValidationStatus.Error));
                return errors;
            }

            var project = ServiceLocator.Manager.Project.GetProject(projectId);

            if (project == null)
            {
                errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.ExportProjectUnrecognised, projectId), ValidationStatus.Error));
            }

            // Can only proceed if the project can be found.
            if (project != null)
            {
                var prjSetup = ServiceLocator.Manager.Project.IsProjectSetup(projectId);

                if(!prjSetup)
                {
                    errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.ProjectNotSetup, projectId), ValidationStatus.Error));
                }

                // The project is opened even when it is not set up, and the mapping, group and
                // location lookups below run after this call.
                ServiceLocator.Manager.Project.OpenProject(projectId);

                // Check mapping exists and can be processed by the export
                if (!MappingPresence.IsMappingAvailable(options.Mapping, XMLMappingType.Export))
                {
                    errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.InvalidExportMapping, options.Mapping), ValidationStatus.Error));
                }

                // Check for valid groups
                if (options.Groups.Count != 0)
                {
                    // An empty group list is allowed. Each listed id must resolve to a model
                    // entity, and each unknown id adds one error.
                    foreach (var groupId in options.Groups)
                    {
                        var group = ServiceLocator.CPM.Model.GetEntity(groupId);

                        if (group == null)
                        {
                            errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.GroupUnrecognised, groupId), ValidationStatus.Error));
                        }
                    }
                }

                if (options.Locations.Count == 0)
                {
                    errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.ExportNoLocations), ValidationStatus.Error));
                }
                else
                {
                    //  Check each location can be found.
                    var mainCriteria = DetachedCriteria.ForEntityName(ModelNames.Location.EntityName);
                    // Only the Id of every Location is projected, so all ids are loaded in one
                    // query instead of one lookup per selected location.
                    mainCriteria.SetProjection(Projections.Id());
                    System.Collections.IList results = ServiceLocator.Persistance.List(mainCriteria);

                    // The HashSet gives fast membership tests for the check below, and duplicate
                    // loaded ids collapse into one entry.
                    HashSet<Guid> locationIds = new HashSet<Guid>();

                    foreach (Guid loc in (System.Collections.ArrayList)results[0])
                    {
                        locationIds.Add(loc);
                    }

                    // go through options.Locations (the selected ones)...
                    foreach (var id in options.Locations)
                    {
                        // Each selected id missing from the stored set adds its own error, so an
                        // unknown id listed twice is reported twice.
                        if (!locationIds.Contains(id))
                        {
                            errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.LocationUnrecognised, id), ValidationStatus.Error));
                        }
                    }
                }
            }

            return errors;
        }

        #endregion
    }
}
