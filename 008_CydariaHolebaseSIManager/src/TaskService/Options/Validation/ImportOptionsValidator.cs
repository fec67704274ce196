/*
 * Checks import task options against the stored project and returns all problems found as
 * validation errors. Null options return at once with one error, and an unknown project adds an
 * error and ends the checks. Unlike export validation, the project is opened and the mapping
 * checked for import use only when the project is set up. Otherwise, only the not-set-up error is
 * added.
 */
using System;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.TaskService.Options.Validation.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.TaskService.Options;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Manager.TaskService.Options.Validation
{
    public class ImportOptionsValidator : ITaskOptionsValidator<ImportOptions>
    {
        #region Implementation of ITaskOptionsValidator

        public HolebaseSI.Model.Common.Validation.ValidationErrors Validate(Guid projectId, ITaskOptions options)
        {
            // Options of another type become null through the as cast and produce the null-options
            // error.
            return this.Validate(projectId, options as ImportOptions);
        }

        public HolebaseSI.Model.Common.Validation.ValidationErrors Validate(Guid projectId, ImportOptions options)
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

                if (prjSetup)
                {
                    // The project is opened before the mapping check, so the mapping lookup runs
                    // with this project open.
                    ServiceLocator.Manager.Project.OpenProject(projectId);

                    // Check mapping exists and can be processed by the import
                    if (!MappingPresence.IsMappingAvailable(options.Mapping, XMLMappingType.Import))
                    {
                        errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.InvalidImportMapping, options.Mapping), ValidationStatus.Error));
                    }
                }
                else
                {
                    errors.Add(new ValidationError(string.Format(ValidationMessages.TaskResources.ProjectNotSetup, projectId), ValidationStatus.Error));
                }
            }

            // An empty list means the options passed every check.
            return errors;
        }

        #endregion
    }
}
