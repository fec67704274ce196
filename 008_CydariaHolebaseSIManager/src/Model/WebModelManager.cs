/*
 * Overrides save and delete so they go to the web service through the SDK's EntityHandler. Both
 * choose between system-level and project-level calls by whether a current project is open. Save
 * validates first and sends the entity as a DTO only when there are no errors; a project-level
 * create then gives the model the returned id. Delete turns any exception into one generic
 * deletion error.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.DTO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HoleBASESI.Web.SDK.Data.Entity;
using NHibernate;
using NHibernate.Linq;
using Newtonsoft.Json;
using WebEntity = Cydaria.HoleBASESI.Web.Model.WebEntity;

namespace Cydaria.HolebaseSI.Manager.Model
{
	/// <summary>
    /// HoleBASE web specific model manager
	/// </summary>
	public class WebModelManager : ModelManager
	{
		/// <summary>
		/// Save an entity to the database
		/// </summary>
		/// <param name="dynamicModel" cref="DynamicModel">The entity to save to the database</param>
		/// <returns></returns>
		public async override Task<ValidationErrors> Save(DynamicModel dynamicModel)
		{
            ValidationErrors errors = Validate(dynamicModel);

            // When validation fails, the errors are returned and no web call is made.
            if (errors.HasValidationErrors == false)
            {
                var eh = new EntityHandler();
                var entityDTO = DTOConverter.ToDTO(dynamicModel);
                // Chosen before any call, so it reflects the model as passed in and decides
                // between update and create.
                var isAlreadyPersisted = this.IsAlreadyPersisted(dynamicModel);

                if (!ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    // The system-level create does not read back an id, unlike the project-level
                    // create below.
                    if(isAlreadyPersisted)
                        await eh.UpdateSystemLevelEntityAsync(dynamicModel.Id, entityDTO);
                    else
                        await eh.CreateSystemLevelEntityAsync(entityDTO);
                }
                else
                {
                    // HasCurrentProject was checked above, so CurrentProjectID is expected to hold
                    // a value here.
                    var projectId = ServiceLocator.Manager.Project.CurrentProjectID.Value;
                    if (isAlreadyPersisted)
                        await eh.UpdateProjectLevelEntityAsync(projectId, dynamicModel.Id, entityDTO);
                    else
                    {
                        var id = await eh.CreateProjectLevelEntityAsync(projectId, entityDTO);
                        // Replaces the model's id with the one returned by the create call.
                        ServiceLocator.Manager.Model.ResetId(dynamicModel, id);
                    }
                }                
            }
            return errors;
		}

        public async override Task<ValidationErrors> Delete(IEntityDefinition entityDefinition, IEnumerable<Guid> ids)
        {
            ValidationErrors errors = new ValidationErrors();

            try
            {
                var entityHandler = new EntityHandler();

                if (!ServiceLocator.Manager.Project.HasCurrentProject)
                {
                    // The system-level call takes the entity name before the ids, while the
                    // project-level call below takes it after them.
                    await entityHandler.DeleteSystemLevelEntityAsync(entityDefinition.EntityName, ids);
                }
                else
                {
                    var projectId = ServiceLocator.Manager.Project.CurrentProjectID.Value;
                    await entityHandler.DeleteProjectLevelEntityAsync(projectId, ids, entityDefinition.EntityName);
                }
            }
            catch
            {
                // Exception details are dropped; the caller sees only this one generic error with
                // an unknown source.
                errors.Add(new ValidationError(ValidationMessages.ModelResources.DeletionUnknownError, ValidationStatus.Error, ValidationSource.Unknown));
            }
            
            // Empty when the delete call completed without throwing.
            return errors;
        }
    }
}
