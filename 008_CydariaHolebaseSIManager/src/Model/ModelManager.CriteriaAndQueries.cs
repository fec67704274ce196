/*
 * Builds SQL from a Criteria through CriteriaState and runs it with DirectSQLManager, returning
 * typed rows plus optional filtered and total counts. The alias, column and join helpers produce
 * the bracketed `[dbo].[table].[column]` names and JOIN text that this SQL is made of. Beside them
 * sit small model queries that answer yes/no or list questions with COUNT(*) or distinct-value
 * queries, a soft delete that marks rows, and a check that runs a configured validation rule over
 * stored data. Dispose detaches the handler from the static DynamicModel.PropertyChanged event,
 * after which this manager stops reacting to property changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.Model
{
    /// <summary>
    /// Searching: the SQL a criteria gives, its execution, and the names of columns and joins the
    /// criteria state builds it from; with the manager's events and the smaller model queries.
    /// </summary>
    public partial class ModelManager
    {
        /// <summary>
        /// Raised by RecalculateAllData and DoRecalculateAllData with a percentage; both check for
        /// null first, so having no subscriber is fine.
        /// </summary>
        public event ProcessFeedbackHandler ReCalculateProgressFeedback;

        #region Criteria

        /// <summary>
        /// The data, filtered count and total count queries of the criteria, as it asks for them.
        /// </summary>
        public CriteriaResult Build(Criteria criteria)
        {
            var state = new CriteriaState(criteria);
            // Any of the three SQL criteria can come back null; Execute and Count treat a null
            // criteria as a query not to run.
            var builder = state.Build(out List<string> aliases, out SQLCriteria dataCriteria, out SQLCriteria filteredCountCriteria, out SQLCriteria totalCountCriteria);
            return new CriteriaResult(aliases.ToArray(), dataCriteria, filteredCountCriteria, totalCountCriteria, builder);
        }

        /// <summary>
        /// Runs the criteria's queries: rows of T (object[] gives the raw columns, in alias order)
        /// and the counts asked for.
        /// </summary>
        public CriteriaResult<T> Execute<T>(Criteria criteria)
        {
            var result = Build(criteria);

            // When the criteria gives no data query, Results stays null rather than becoming an
            // empty list.
            IList<T> results = null;
            if (result.DataCriteria != null)
            {
                // For object[] the untyped List is used and each row is cast, so each row keeps
                // its columns in the order of the aliases; any other T is mapped by List<T>.
                results = typeof(T) == typeof(object[])
                    ? ServiceLocator.DirectSQLManager.List(result.DataCriteria).Cast<T>().ToList()
                    : ServiceLocator.DirectSQLManager.List<T>(result.DataCriteria);
            }

            // Each count is null when its query was not asked for, so a null count differs from a
            // count of 0.
            return new CriteriaResult<T>(result.Aliases, results, Count(result.FilteredCountCriteria), Count(result.TotalCountCriteria));
        }

        private static int? Count(SQLCriteria countCriteria)
        {
            // FirstOrDefault gives 0 if the count query returns no row.
            return countCriteria == null ? (int?)null : ServiceLocator.DirectSQLManager.List<int>(countCriteria).FirstOrDefault();
        }

        /// <summary>
        /// The column alias of a property in the SQL the criteria build: entity and property name,
        /// e.g. LocationDetails_LocationID.
        /// </summary>
        public string GetAlias(IPropertyDefinition iPropertyDefinition)
        {
            return iPropertyDefinition.EntityName + "_" + iPropertyDefinition.PropertyName;
        }

        /// <summary>
        /// Maps each projection's column alias to the property it fills.
        /// </summary>
        public Dictionary<string, string> GetPropertyAliasMap(ProjectionSet projections)
        {
            var map = new Dictionary<string, string>();
            foreach (var projection in projections)
            {
                // Without a TransformerAlias, a projection of LocationDetails.LocationID maps
                // "LocationDetails_LocationID" to "LocationID"; with one, the alias is both key
                // and value. A later projection with the same alias overwrites the earlier entry.
                string alias = string.IsNullOrWhiteSpace(projection.TransformerAlias) ? GetAlias(projection) : projection.TransformerAlias;
                map[alias] = string.IsNullOrWhiteSpace(projection.TransformerAlias) ? projection.PropertyName : projection.TransformerAlias;
            }
            return map;
        }

        /// <summary>
        /// The property's column, qualified by the table the model keeps it in.
        /// </summary>
        public string GetColumnSQL(PropertyDefinition propertyDefinition)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);
            return "[dbo].[" + tableName + "].[" + ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName) + "]";
        }

        /// <summary>
        /// The joins from the source entity's table to the destination's, along the model's
        /// parent, reference and child links, for the tables not joined yet (which are added to
        /// joinedTables).
        /// </summary>
        public string CreateJoin(IEntityDefinition source, IEntityDefinition destination, JoinType joinType, List<string> joinedTables, SQLBuilder builder, bool useTableHints)
        {
            // A missing path throws instead of returning empty SQL, so callers never get a query
            // without the join it needs.
            var path = CriteriaState.FindAnyPath(source, destination);
            if (path == null)
            {
                throw new ModelManagerException(ModelManagerException.ErrorType.UnspecifiedSearchDefinition, "No link between " + source.EntityName + " and " + destination.EntityName);
            }

            // The same join keyword is used for every step along the path.
            string join = JoinKeyword(joinType);
            var sql = new List<string>();
            EntityDefinition current = ServiceLocator.CPM.Model.GetEntity(source);
            foreach (var link in path)
            {
                // A collection link is a step down to a child: the child's parent-id column is
                // matched to the current table's Id. Any other link is a step up, matching the
                // next table's Id to the link's own column.
                bool isChildLink = link.IsCollection;
                EntityDefinition next = ServiceLocator.CPM.Model.GetEntity(link.NHibernateType);
                // A table that is already joined is skipped, but current still moves to it, so
                // later steps join from it. Because joinedTables is shared with the caller,
                // repeated calls never join a table twice.
                if (!joinedTables.Contains(next.TableName))
                {
                    string condition = isChildLink
                        ? GetColumnSQL(ServiceLocator.CPM.Model.GetParentPropertyForEntity(next)) + " = [dbo].[" + current.TableName + "].[Id]"
                        : "[dbo].[" + next.TableName + "].[Id] = " + GetColumnSQL(link);
                    sql.Add(join + " [dbo].[" + next.TableName + "] ON " + condition);
                    joinedTables.Add(next.TableName);
                }
                current = next;
            }
            // Returns an empty string when every table on the path was already joined.
            return string.Join(" ", sql);
        }

        private static string JoinKeyword(JoinType joinType)
        {
            switch (joinType)
            {
                case JoinType.LeftOuterJoin:
                    return "LEFT JOIN";
                case JoinType.RightOuterJoin:
                    return "RIGHT JOIN";
                case JoinType.FullJoin:
                    return "FULL JOIN";
                default:
                    // InnerJoin and any other value not listed fall through to INNER JOIN.
                    return "INNER JOIN";
            }
        }

        #endregion

        #region Model queries

        public PropertyDefinition GetIdentifierPropertyDefinition(IEntityDefinition iEntityDefinition)
        {
            return ServiceLocator.CPM.Model.GetProperty(ServiceLocator.CPM.Model.GetEntity(iEntityDefinition), ModelNames.DYNAMIC_INSTANCE_IDENTIFIER);
        }

        /// <summary>
        /// The entity's key fields and their values in the model, e.g. "Location ID : BH1".
        /// </summary>
        public string GetKeyFieldString(DynamicModel dynamicModel, IEntityDefinition iEntityDefinition)
        {
            // DisplayNameShort falls back to PropertyName when blank; a null value concatenates as
            // an empty string, giving "Location ID : ".
            var keys = ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(iEntityDefinition)
                .Select(p => (string.IsNullOrWhiteSpace(p.DisplayNameShort) ? p.PropertyName : p.DisplayNameShort) + " : " + dynamicModel[p.PropertyName]);
            return string.Join(", ", keys);
        }

        protected ValidationErrors AddKeyFieldsToValidationMessages(IEnumerable<KeyValuePair<DynamicModel, ValidationErrors>> errors, PropertyDefinition propertyDefinition)
        {
            var result = new ValidationErrors();
            foreach (var modelErrors in errors)
            {
                // The model is passed as both the data and the entity definition, so its own type
                // decides the key fields.
                string keyFields = GetKeyFieldString(modelErrors.Key, modelErrors.Key);
                foreach (var error in modelErrors.Value)
                {
                    // Status and source are kept and only the message gains the prefix, e.g.
                    // "Location ID : BH1 : message".
                    result.Add(new ValidationError(keyFields + " : " + error.Message, error.Status, error.Source));
                }
            }
            return result;
        }

        /// <summary>
        /// Whether the entity, or one of its parents, carries a location id.
        /// </summary>
        public bool IsLocationAware(IEntityDefinition iEntityDefinition)
        {
            // The check walks the entity's whole tree as returned by GetAllEntitiesInTree, so any
            // entity under Location counts as location aware.
            return ServiceLocator.CPM.Model.GetAllEntitiesInTree(iEntityDefinition).Any(e => e.EntityName == ModelNames.Location.EntityName);
        }

        public bool IsAlreadyPersisted(IEntity entity)
        {
            // A DynamicModel finds its table through the config pack model; any other entity uses
            // the persistence mapping for its CLR type.
            string tableName = entity is DynamicModel model
                ? ServiceLocator.CPM.Model.GetEntity(model).TableName
                : ServiceLocator.Persistance.GetMappedTableNameForType(entity.GetType());
            // The id is sent as a parameter, and any count above zero means a row exists.
            var query = new DirectSQLQuery("SELECT COUNT(*) FROM [dbo].[" + tableName + "] WHERE Id = @id");
            query.AddParameter("@id", entity.Id);
            return Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(query)) > 0;
        }

        /// <summary>
        /// Gives the entity the id the store assigned to it.
        /// </summary>
        public void ResetId(Entity entity, Guid id)
        {
            // The id is set by reflection through Entity's non-public ResetId method.
            typeof(Entity).GetMethod("ResetId", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(entity, new object[] { id });
        }

        public bool DoesEntityContainData(IEntityDefinition iEntityDefinition)
        {
            var entity = ServiceLocator.CPM.Model.GetEntity(iEntityDefinition);
            // The count has no WHERE clause, so every row in the table counts.
            return Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(new DirectSQLQuery("SELECT COUNT(*) FROM [dbo].[" + entity.TableName + "]"))) > 0;
        }

        public bool DoesPropertyContainData(PropertyDefinition propertyDefinition)
        {
            string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(propertyDefinition);
            // A property has data as soon as one row holds a non-null value in its column.
            return Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(new DirectSQLQuery("SELECT COUNT(*) FROM [dbo].[" + tableName + "] WHERE " + GetColumnSQL(propertyDefinition) + " IS NOT NULL"))) > 0;
        }

        /// <summary>
        /// Whether any stored row of a property with the pick list's group holds the pick list.
        /// </summary>
        public bool IsPickListInUse(PickList pickList)
        {
            var group = ServiceLocator.CPM.PickList.GetGroupDefinition(pickList.uui_pickListGroupDefinition);
            foreach (var definition in ServiceLocator.CPM.PickList.GetPickListDefinitionsForGroup(group))
            {
                // Definitions are matched to properties under their Id-prefixed names; one with no
                // matching property is skipped rather than treated as an error.
                var property = ServiceLocator.CPM.Model.GetProperty(definition.EntityName, ModelCPM.AddIdPrefixToPropertyName(definition.PropertyName));
                if (property == null)
                {
                    continue;
                }
                string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
                var query = new DirectSQLQuery("SELECT COUNT(*) FROM [dbo].[" + tableName + "] WHERE " + GetColumnSQL(property) + " = @pickList");
                query.AddParameter("@pickList", pickList.Id);
                // Returns on the first table that uses the pick list, so the remaining definitions
                // are not queried.
                if (Convert.ToInt32(ServiceLocator.DirectSQLManager.ExecuteScalar(query)) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The property's distinct stored values as text (pick lists by their stored ids), in order.
        /// </summary>
        public List<string> GetDistinctValuesForProperty(IPropertyDefinition iPropertyDefinition)
        {
            var criteria = new Criteria(ServiceLocator.CPM.Model.GetEntity(iPropertyDefinition))
            {
                IsDistinct = true,
                TreatPickListAs = TreatPickListAs.Id
            };
            criteria.Projections.Add(new Projection(iPropertyDefinition));
            // Nulls are dropped and values are sorted as text, so "10" comes before "9".
            return Execute<object[]>(criteria).Results
                .Select(row => row[0])
                .Where(value => value != null)
                .Select(value => value.ToString())
                .OrderBy(value => value)
                .ToList();
        }

        #endregion

        #region Changes

        /// <summary>
        /// Marks the entity's rows deleted, as the current user.
        /// </summary>
        public virtual Task<ValidationErrors> Delete(IEntityDefinition entityDefinition, IEnumerable<Guid> ids)
        {
            var entity = ServiceLocator.CPM.Model.GetEntity(entityDefinition);
            var query = new DirectSQLQuery();
            // Each id gets its own parameter, and the parameter names are joined into the id list
            // of the statement.
            var idParameters = ids.Select(id => query.AddParameter((object)id)).ToList();
            // With no ids no SQL is run; the method still returns an empty error list.
            if (idParameters.Count > 0)
            {
                // The delete action and the current user id go in as parameters, not as text in
                // the SQL.
                query.Sql = string.Format(TSQL_DELETE_UPDATE, entity.TableName, query.AddParameter(SysAction.delete), query.AddParameter((object)ServiceLocator.Manager.Auth.CurrentUserId), string.Join(",", idParameters));
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
            }
            // The work is done synchronously; the returned task is already complete and its error
            // list is always empty.
            return Task.FromResult(new ValidationErrors());
        }

        /// <summary>
        /// Runs a configured validation rule over the stored rows of the entities it checks, before
        /// it is switched on; stops between entities once cancel is set.
        /// </summary>
        public ValidationErrors CheckValidationRule(ValidationDefinition validationDefinition, ref bool cancel)
        {
            var errors = new ValidationErrors();
            // The rule class is looked up by full name in the assembly that defines
            // IValidationRule; an unknown name gives a single error and no rows are checked.
            Type ruleType = typeof(IValidationRule).Assembly.GetType(ServiceLocator.CPM.Validation.GetFullName(validationDefinition));
            if (ruleType == null)
            {
                errors.Add(new ValidationError("Validation rule not found : " + validationDefinition.ClassName, ValidationStatus.Error, ValidationSource.Validation));
                return errors;
            }

            // Activator.CreateInstance needs a public parameterless constructor on the rule type.
            var rule = (IValidationRule)Activator.CreateInstance(ruleType);
            foreach (var entity in rule.GetEntitiesToValidate())
            {
                // cancel is checked only before each entity, so the entity in progress is finished
                // before the loop stops.
                if (cancel)
                {
                    break;
                }
                // Each stored model starts with an empty error list for the rule to fill; only
                // models left with errors are kept and given key-field prefixes.
                var models = GetData(new SearchDefinition(entity)).ToDictionary(m => m, m => new ValidationErrors());
                errors.AddRange(AddKeyFieldsToValidationMessages(rule.Validate(models).Where(kvp => kvp.Value.HasValidationErrors), null));
            }
            return errors;
        }

        #endregion

        private void DynamicModel_PropertyChanged(DynamicModel entity, DynamicModel.DynamicPropertyEventArgs e)
        {
            // Changes are ignored while a model is loading, while CancelCalculationProcessing is
            // set, or when no property name is given.
            if (!entity.IsLoading && !CancelCalculationProcessing && e.Propertyname != null)
            {
                // ModelPropertyChanged runs before TriggerPropertyChanged, so listeners see the
                // state after the manager has handled the change.
                ModelPropertyChanged(entity, e.Propertyname);
                TriggerPropertyChanged(entity, e.Propertyname);
            }
        }

        public void Dispose()
        {
            // Without this the static event would keep calling a disposed manager.
            DynamicModel.PropertyChanged -= DynamicModel_PropertyChanged;
        }
    }
}
