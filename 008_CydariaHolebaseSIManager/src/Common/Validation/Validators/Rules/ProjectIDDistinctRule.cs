/*
 * Flags Project records whose ProjectID text is already used by another stored, non-deleted
 * project. Validate checks each Project model in the batch with one database query and adds a
 * ProjectID error to that model's entry, changing and returning the same dictionary.
 */
using System;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class ProjectIDDistinctRule : IValidationRule
    {
        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            foreach (var dynamicModel in dynamicModels.Keys)
            {
                if (dynamicModel.Type == "Project")
                {
                    // A null ProjectID is passed to the query as is; how it compares in SQL
                    // depends on the database.
                    var projectId = dynamicModel.Get<string>("ProjectID");

                    // The model's own Id is passed so its stored row does not count as a duplicate
                    // when an existing project is saved again.
                    if (!this.IsUniqueProjectId(dynamicModel.Id, projectId))
                    {
                        dynamicModels[dynamicModel].Add(
                            new ValidationError("ProjectID",
                                String.Format(ValidationMessages.CPM.ValidationRulesResources.DuplicateProjectId, projectId)));
                    }
                }
            }

            return dynamicModels;
        }

        /// <summary>
        /// Returns false as soon as the query yields any row; only stored records are checked, so
        /// two new projects in the same batch with the same ID are not compared with each other.
        /// </summary>
        private bool IsUniqueProjectId(Guid id, string projectId)
        {
            bool isUnique = true;
            EntityDefinition projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");
            // Table and column names are formatted in, while the values go in as parameters
            // @ProjectId and @Id.
            string sql = string.Format("SELECT * FROM {0} WHERE {1} = @ProjectId AND {2} != @Id AND sysAction != 'delete'",
                projectEntity.TableName, "ProjectID", "Id");

            DirectSQLQuery query = new DirectSQLQuery(sql);
            query.AddParameter("@ProjectId", projectId);
            query.AddParameter("@Id", id);
            using (var reader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    isUnique = false;
                }
            }
            query.Parameters.Clear();
            return isUnique;
        }

        /// <summary>
        /// Limits this rule to the Project entity.
        /// </summary>
        public List<EntityDefinition> GetEntitiesToValidate()
        {
            EntityDefinition projectEntity = ServiceLocator.CPM.Model.GetEntity("Project");
            return new List<EntityDefinition>
            {
                projectEntity
            };
        }
    }
}
