/*
 * Flags batch models whose value for one configured property matches, ignoring case, a stored
 * non-deleted row or another model in the same batch. Validate gathers the non-empty values with
 * their model ids. A single value is checked with a count query. Several values are inserted in
 * batches into a global temporary table, and one final command joins that table against the stored
 * table and against itself, then drops it. Each returned id gets one error, carrying either a
 * custom message or a default one that names the key field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System.Text;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Common;
using System.Data;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
    public class DistinctColumnRule : IValidationRule
    {
        /// <summary>
        /// Each item binds two parameters, so a 500-row insert binds 1000, which keeps a command
        /// below SQL Server's limit of 2100 parameters.
        /// </summary>
        private const int BATCH_LIMIT = 500;

        private EntityDefinition _entityDefinition;
        private PropertyDefinition _propertyDefinition;
        private bool _hasCustomValidationMessage;
        private string _validationMessage;

        private string _tableName;
        private string _columnName;
        private string _tempTableName;
        private bool _isProjectAncester;

        public DistinctColumnRule(PropertyDefinition distinctProperty)
        {
            _entityDefinition = IOC.ServiceLocator.CPM.Model.GetEntity(distinctProperty);
            _propertyDefinition = distinctProperty;
            _tableName = IOC.ServiceLocator.CPM.Model.GetTableNameForProperty(_propertyDefinition);
            _columnName = Cydaria.HolebaseSI.Manager.ConfigurationPack.Model.ModelCPM.RemoveIdPrefixFromPropertyName(_propertyDefinition.PropertyName);
            // The ## prefix makes a global temporary table that other sessions can see, so a Guid
            // with its dashes removed keeps the name distinct per rule instance. The table is
            // created and dropped within each multi-value check.
            _tempTableName = "##DistValidateIDS_" + Guid.NewGuid().ToString().Replace("-", "");

            EntityDefinition projectEntity = IOC.ServiceLocator.CPM.Model.GetEntity("Project");
            // When true, both the single-value query and the temp-table query add a filter on the
            // current project id.
            _isProjectAncester = IOC.ServiceLocator.CPM.Model.IsAncestorOf(distinctProperty, projectEntity);
        }

        /// <summary>
        /// With a custom message, errors carry the property name and this text instead of the
        /// default duplicate message and key field.
        /// </summary>
        public DistinctColumnRule(PropertyDefinition distinctProperty, string validationMessage)
            : this(distinctProperty)
        {
            _validationMessage = validationMessage;
            _hasCustomValidationMessage = true;
        }

        public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
        {
            List<KeyValuePair<Guid, string>> allContainerIDsWithModelID = new List<KeyValuePair<Guid, string>>();

            foreach (DynamicModel model in dynamicModels.Keys)
	        {
                // Only models of the rule's entity with a non-null, non-empty value take part; no
                // other model can match or be flagged.
                if (model.Type == _entityDefinition.EntityName && model[_propertyDefinition.PropertyName] != null)
	            {
		            string containerId = model.Get<string>(_propertyDefinition.PropertyName);

                    if (!string.IsNullOrEmpty(containerId))
                    {
                        allContainerIDsWithModelID.Add(new KeyValuePair<Guid, string>(model.Id, containerId));
                    }
	            }     	 
	        }

            if (allContainerIDsWithModelID.Count > 0)
            {
                List<Guid> duplicatedModelIdsInContainer = CheckForDuplicateContainerIds(allContainerIDsWithModelID);


                foreach (Guid modelId in duplicatedModelIdsInContainer)
                {
                    // Finds the batch model for each returned id and adds one error to it. Ids do
                    // not repeat: the single-value path returns at most one, and the union in the
                    // final query removes duplicates.
                    DynamicModel duplicateValueModel = dynamicModels.Keys.First(dm => dm.Type == _entityDefinition.EntityName && dm.Id == modelId);

                    ValidationError validationError = null;

                    if (_hasCustomValidationMessage)
                    {
                        validationError = new ValidationError(_propertyDefinition.PropertyName, _validationMessage);
                    }
                    else
                    {
                        object keyField = IOC.ServiceLocator.Manager.Model.GetKeyFieldString(duplicateValueModel, _entityDefinition);
                        validationError = new
                            ValidationError(
                                ValidationMessages.CustomValidationRules.Validation,
                                string.Format(ValidationMessages.CustomValidationRules.DuplicateField, _propertyDefinition.DisplayNameShort),
                                keyField);
                    }

                    dynamicModels[duplicateValueModel].Add(validationError);
                }
            }
            return dynamicModels;
        }

        public List<EntityDefinition> GetEntitiesToValidate()
        {
            return new List<EntityDefinition>() { _entityDefinition };
        }

        private List<Guid> CheckForDuplicateContainerIds(List<KeyValuePair<Guid, string>> allContainerIDs)
        {
            List<Guid> invalidModels = null;
            // A lone value cannot match anything else in the batch, so only stored rows need
            // checking and no temp table is built.
            if (allContainerIDs.Count == 1)
            {
                //if only one item, skip the temp table approach and use the normal approach to get the indicies
                invalidModels = CheckForDuplicateContainerIds(allContainerIDs[0]);
            }
            else
            {
                invalidModels = new List<Guid>();

                //create the temp table, then add IDs and container ID to the table by batches
                DirectSQLQuery query = GetCreateTempTableQuery();
                int count = allContainerIDs.Count;
                int startIndex = 0;
                // Trace for 1200 values: rows 0–499 and 500–999 are each sent on their own, the
                // first batch together with the CREATE TABLE, which leaves 200. Those 200 go into
                // the final command with the select and drop. With exactly 1000 values the loop
                // runs once, because the test is strictly greater, and the last 500 go into the
                // final command.
                while (count > BATCH_LIMIT)
                {
                    AddTempTableInsert(query, allContainerIDs, startIndex, BATCH_LIMIT);
                    IOC.ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);

                    // Each later batch starts a fresh command, so parameters do not pile up across
                    // batches.
                    query = new DirectSQLQuery();
                    startIndex = startIndex + BATCH_LIMIT;
                    count = count - BATCH_LIMIT;
                }
                if (count > 0)
                {
                    AddTempTableInsert(query, allContainerIDs, startIndex, count);
                }

                // Select and drop are appended to the command holding the last inserts, so the
                // same command that returns the duplicate ids also removes the table.
                AddSelect(query);
                AddDropTempTable(query);

                using (IDataReader reader = IOC.ServiceLocator.DirectSQLManager.ExecuteReader(query))
                {
                    while (reader.Read())
                    {
                        Guid id = default(Guid);
                        if (reader[0] != DBNull.Value)
                        {
                            id = reader.GetGuid(0);
                            invalidModels.Add(id);
                        }
                    }
                }

            }
            return invalidModels;
        }

        private List<Guid> CheckForDuplicateContainerIds(KeyValuePair<Guid, string> item)
        {
            // Counts stored rows that have the same value, ignoring case, but a different Id and
            // are not marked deleted. Any count above zero flags the item's model.
            DirectSQLQuery query = new DirectSQLQuery(string.Format(
                @"select count(Id)
                      from [{0}]
                      where UPPER([{1}]) = UPPER(@checkColumnParam)
                      and Id != @IdParam
                      and (sysAction is null or sysAction != 'delete')", _tableName, _columnName));

            query.AddParameter("@checkColumnParam", item.Value);
            query.AddParameter("@IdParam", item.Key);

            if (_isProjectAncester)
            {
                string projectIDParameter = query.AddParameter(IOC.ServiceLocator.Manager.Project.CurrentProjectID.Value);
                query.Sql = query.Sql + " AND Project = " + projectIDParameter;
            }

            List<Guid> invalidModels = new List<Guid>();
            if (Convert.ToInt32(IOC.ServiceLocator.DirectSQLManager.ExecuteScalar(query)) > 0)
            {
                invalidModels.Add(item.Key);
            }

            return invalidModels;
        }

        private DirectSQLQuery GetCreateTempTableQuery()
        {
            return new DirectSQLQuery(string.Format("CREATE TABLE [{0}]([Id] [uniqueidentifier] NOT NULL, [ColumnToCheck] [nvarchar] (255) NOT NULL) ON [PRIMARY] ",
                _tempTableName));
        }

        /// <summary>
        /// Appends one multi-row INSERT that binds each item's id and value as parameters. Callers
        /// always pass at least one item, so the character removed is a comma. The trailing space
        /// separates the next appended statement.
        /// </summary>
        private void AddTempTableInsert(DirectSQLQuery query, List<KeyValuePair<Guid, string>> allItems, int startIndex, int itemCount)
        {
            StringBuilder sb = new StringBuilder(string.Format("INSERT INTO [{0}] (Id, ColumnToCheck) VALUES ", _tempTableName));

            for (int i = 0; i < itemCount; i++)
            {
                KeyValuePair<Guid, string> item = allItems[startIndex + i];
                string paramID = query.AddParameter(item.Key);
                string paramColumnToCheck = query.AddParameter(item.Value);

                sb.Append(string.Format("({0},{1}),", paramID, paramColumnToCheck));
            }

            sb.Remove(sb.Length - 1, 1); //remove trailing comma
            sb.Append(" ");
            query.Sql += sb.ToString();
        }

        /// <summary>
        /// The first half matches batch values against stored rows whose Id is not in the batch, so
        /// a model's own stored row and the old stored values of other batch models are not
        /// counted. The second half matches batch values against each other under different ids.
        /// The project filter applies only to the stored-row half, and UNION returns each id once.
        /// </summary>
        private void AddSelect(DirectSQLQuery query)
        {
            string validateWithinProjectCondition = string.Empty;
            if (_isProjectAncester)
            {
                string projectIDParameter = query.AddParameter(IOC.ServiceLocator.Manager.Project.CurrentProjectID.Value);
                validateWithinProjectCondition = "AND SI.Project = " + projectIDParameter;
            }

            query.Sql +=
                string.Format(
                @"SELECT      SII.ID
                      FROM        [{0}] SII 
                      INNER JOIN  [{1}] SI 
                              ON UPPER(SII.ColumnToCheck) = UPPER(SI.[{2}])
                      WHERE       SI.Id NOT IN (SELECT ID FROM [{0}])
                      AND         (SI.sysAction is null or SI.sysAction != 'delete')
                      {3}
                      UNION
                      SELECT      SII.ID
                      FROM        [{0}] SII
                      INNER JOIN  [{0}] SI 
                              ON UPPER(SII.ColumnToCheck) = UPPER(SI.ColumnToCheck) 
                             AND SI.ID != SII.ID ",
                _tempTableName, _tableName, _columnName, validateWithinProjectCondition
                );
        }

        private void AddDropTempTable(DirectSQLQuery query)
        {
            query.Sql += string.Format("DROP TABLE [{0}]", _tempTableName);
        }
    }
}
