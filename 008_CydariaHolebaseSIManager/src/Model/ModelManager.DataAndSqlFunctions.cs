/*
 * Reads, fills and saves dynamic entity rows through query criteria and the service locator.
 * GetData and GetDataCount build a Criteria from a search definition and run it through
 * ServiceLocator.Manager.Model, while Populate copies alias-keyed values into a DynamicModel and
 * resolves its parent id with a second query over the parent's key columns. Save runs Validate
 * first and only then inserts or updates through DirectSQLManager, followed by project, location
 * or user follow-up work. T-SQL templates for pick-list checks and audited deletes sit alongside
 * two NHibernate SQL functions that render RANK and ROW_NUMBER window expressions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Dialect.Function;
using NHibernate.SqlCommand;
using System.Runtime.CompilerServices;
using Cydaria.HolebaseSI.Manager.Model;
using NHibernate.Util;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Validation;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using System.Configuration;
using System.Globalization;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators;
using Cydaria.HolebaseSI.Manager.Grid;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.Common;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.Model
{
    #region ModelManager

    public partial class ModelManager : IDisposable
    {
        /// <summary>
        /// Get all rows that meet the specified search criteria 
        /// </summary>
        /// <param name="searchDefinition">Specifies the criteria used to select rows</param>
        /// <returns>All rows that meet the criteria specified</returns>
        public IEnumerable<DynamicModel> GetData(SearchDefinition searchDefinition)
        {
            // A null definition is rejected with a typed ModelManager exception before any
            // Criteria is built.
            if(searchDefinition == null)
            {
                throw new ModelManagerException(ModelManagerException.ErrorType.UnspecifiedSearchDefinition, "searchDefinition is null");
            }

            // Only row data is requested: no group, total or filtered counts and no main entity
            // id, and pick-list columns are treated as descriptions.
            var criteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = true,
                IncludeGroupCount = false,
                IncludeFilteredCountCriteria = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Description
            };

            // The query runs through the model manager registered in ServiceLocator, not
            // necessarily this instance, and only its Results are returned.
            return ServiceLocator.Manager.Model.Execute<DynamicModel>(criteria).Results;
        }

        /// <summary>
        /// Returns the column aliases of key properties in the view's tree that belong to an entity
        /// other than the view's own; keys of the view's entity are left out. For example, a child
        /// view that also shows its parent's key yields just that parent key alias, in the order
        /// the tree lookup returns them.
        /// </summary>
        public ICollection<string> GetParentEntityColumnAliases(IEntityViewDefinition iEntityViewDefinition)
        {    
            ICollection<string> aliases = new LinkedList<string>();
            foreach (var propertyDefinition in ServiceLocator.CPM.Model.GetKeyPropertiesForTree(iEntityViewDefinition, false, false))
            {
                if(propertyDefinition.EntityName != iEntityViewDefinition.EntityName)
                {
                    string columnAlias = ServiceLocator.Manager.Model.GetAlias(propertyDefinition);                

                    aliases.Add(columnAlias);
                }
            }

            return aliases;
        }

        /// <summary>
        /// Writes values keyed by column alias into dynamicModel. Writable properties of the
        /// model's own entity are set directly; key columns of ancestor entities become equality
        /// filters, and if exactly one parent row matches them, its id is set as the parent key.
        /// Aliases missing from values leave the matching property untouched.
        /// </summary>
        public void Populate(IEntityViewDefinition iEntityViewDefinition, DynamicModel dynamicModel, IDictionary<string, Object> values,
            UnitsMode unitsMode, Dictionary<string, UnitValueConverter> unitConvertersByPropertyAlias)
        {
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(iEntityViewDefinition);
            var entityDefinitionParent = ServiceLocator.CPM.Model.GetParentForEntity(entityDefinition);
            var propertyDefinitionParentKey = ServiceLocator.CPM.Model.GetParentPropertyForEntity(entityDefinition);

            // Parent resolution needs both a parent entity and the property that holds its key;
            // without either, ancestor values are ignored and no project id is set.
            bool hasParent = entityDefinitionParent != null && propertyDefinitionParentKey != null;

            SearchDefinition searchDefinitionParent = null;

            if (hasParent)
            {
                // AND group, so every supplied ancestor key must match for a parent row to be
                // found.
                searchDefinitionParent = new SearchDefinition(entityDefinitionParent)
                {
                    FilterGroup = new FilterGroup() 
                    {
                        And = true
                    }
                };
            }

            foreach (IPropertyViewDefinition iPropertyViewDefinition in iEntityViewDefinition.PropertyViewDefinitions)
            {
                string alias = ServiceLocator.Manager.Model.GetAlias(iPropertyViewDefinition);
                
                var propertyDefinition = ServiceLocator.CPM.Model.GetProperty(iPropertyViewDefinition);

                if(values.ContainsKey(alias))
                {
                    Object extractedValue = values[alias];

                    // Values arrive in secondary units only in Secondary mode; they are converted
                    // back when a converter exists for the alias and kept as given otherwise.
                    if (unitsMode == UnitsMode.Secondary && unitConvertersByPropertyAlias.TryGetValue(alias, out UnitValueConverter unitValueConverter))
                    {
                        extractedValue = unitValueConverter.ConvertFromSecondaryUnits(extractedValue);
                    }

                    // Readonly properties and properties of other entities are never written to
                    // the model; ancestor key columns go on to the filter branch below.
                    if (!iPropertyViewDefinition.IsReadonly && ServiceLocator.CPM.Model.AreTheSameEntity(entityDefinition, iPropertyViewDefinition ))
                    {
                        ServiceLocator.Manager.Model.SetValue(propertyDefinition, dynamicModel, extractedValue);    
                    }
                    else if (hasParent && ServiceLocator.CPM.Model.IsAncestorOf(entityDefinition, iPropertyViewDefinition) && propertyDefinition.IsKeyColumn)
                    {
                        // A null value, or one whose runtime type exactly equals the property's
                        // type, becomes a filter. Any other value, such as a string supplied for a
                        // Guid key, turns off the parent lookup for the remaining properties and
                        // also skips the project id step.
                        if (extractedValue == null || GetType(propertyDefinition).Equals(extractedValue.GetType()))
                        {
                            // Filters on the parent data that determine the id of the parent dyanmic model.
                            searchDefinitionParent.FilterGroup.Filters.Add(new Filter(iPropertyViewDefinition, Operator.Equals, extractedValue));
                        }
                        else
                        {
                            hasParent = false;
                        }
                    }
                }
            }

            // With no ancestor key values supplied, the model's parent key is left as it was.
            if (hasParent && searchDefinitionParent.FilterGroup.Filters.Count > 0)
            {
                // IncludeMainEntityId makes the query return the ids of the matching parent rows,
                // read below as nullable Guids.
                Criteria criteria = new Criteria(searchDefinitionParent)
                {
                    IncludeDataCriteria = true,
                    IncludeFilteredCountCriteria = false,
                    IncludeMainEntityId = true,
                    IncludeTotalCountCriteria = false,
                    TreatPickListAs = TreatPickListAs.Description
                };

                CriteriaResult<Guid?> result = ServiceLocator.Manager.Model.Execute<Guid?>(criteria);

                Object idOfParent = null;

                // Only a single match is taken as the parent. Zero matches, or several, such as
                // two parent rows sharing the same key values, leave the id null, and that null is
                // still written, clearing any earlier parent key.
                if(result.Results.Count == 1)
                {
                    idOfParent = result.Results[0];
                }

                ServiceLocator.Manager.Model.SetValue(propertyDefinitionParentKey, dynamicModel, idOfParent);
            }

            //Populate Project Id for the dynamicModel(selected entity)
            // Only do this if a parent exists for the model. This is required for the special case where the model is actually 
            // the project, and not a model into a project.
            if (hasParent)
            {
                if (iEntityViewDefinition.EntityName != ModelNames.Project.EntityName)
                {
                    // Without a current project, the project id property is not set.
                    if (ServiceLocator.Manager.Project.HasCurrentProject)
                    {
                        dynamicModel[ModelNames.PROJECT_ID_PROPERTY_NAME] = ServiceLocator.Manager.Project.CurrentProject.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Validates first and, if there are any errors, returns them without writing anything.
        /// Otherwise it inserts or updates the row, then runs follow-up work by entity type:
        /// reloading a project and possibly loading its config pack and linking users, or linking a
        /// newly inserted user to projects.
        /// </summary>
        public virtual async Task<ValidationErrors> Save(DynamicModel dynamicModel)
        {
            ValidationErrors validationErrors = Validate(dynamicModel);
            if (validationErrors.HasValidationErrors == false)
            {
                // Checked before the write, since after an insert the row would count as
                // persisted; the result also tells a new user from an edited one further down.
                bool isAlreadyPersisted = this.IsAlreadyPersisted(dynamicModel);

                if(dynamicModel.Type == ModelNames.Location.EntityName)
                {
                    if(ServiceLocator.Manager.Project.HasCurrentProject)
                    {
                        // Runs before the insert or update, so anything it sets on dynamicModel is
                        // part of the same write.
                        ServiceLocator.Manager.Map.UpdateLocationDetailsCentroid(dynamicModel);
                    }
                }
                if(isAlreadyPersisted)
                {
                    ServiceLocator.DirectSQLManager.Update(dynamicModel);
                }
                else
                {
                    ServiceLocator.DirectSQLManager.Insert(dynamicModel);
                }

                if (dynamicModel.Type == ModelNames.Project.EntityName)
                {
                    ServiceLocator.Manager.Project.ReloadProject();

                    // Convert.ToBoolean turns a null HAS_DATA into false, so a project without
                    // that value counts as having no data.
                    if (!Convert.ToBoolean(dynamicModel[ModelNames.Project.HAS_DATA]))
                    {
                        // Config pack loading and user linking happen only when the project has no
                        // data and no sysDate value; the centroid update below runs for every
                        // saved project.
                        if (!dynamicModel.sysDate.HasValue)
                        {
                            ServiceLocator.Manager.Project.LoadProjectConfigPack(dynamicModel);
                            ServiceLocator.Manager.Auth.LinkUsersToNewProject(dynamicModel);
                        }
                    }

                    ServiceLocator.Manager.Map.UpdateProjectCentroid(dynamicModel.Id);
                }
                else if (dynamicModel.Type == ModelNames.AuthUser.EntityName)
                {
                    // just added a new user - link them to projects
                    if (!isAlreadyPersisted)
                    {
                        ServiceLocator.Manager.Auth.LinkNewUserToProjects(dynamicModel);
                    }
                }
            }
            return validationErrors;
        }
        
        /// <summary>
        /// A null model throws instead of returning errors. Otherwise database-only checks for
        /// parent id and key field run, and an import edit lock adds one more error under an empty
        /// key.
        /// </summary>
        public ValidationErrors Validate(DynamicModel dynamicModel)
        {
            ValidationErrors validationErrors = new ValidationErrors();

            if (dynamicModel == null)
            {
                throw new GridManagerException(GridManagerExceptions.DynamicEntityMayBeDeleted);
            }

            validationErrors = ServiceLocator.Manager.Model.Validate(dynamicModel,
                Cydaria.HolebaseSI.Manager.Common.Validation.Validators.DefaultValidator
                .DatabaseOnly(Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Validations.ParentIdAndKeyField));

            if (!CanPerformEditAction())
            {
                validationErrors.Add(String.Empty, GridResources.CannotPerformAnEditActionBecauseTheProjectIsCurrentlyLockedForEditBecauseOfAnImport, null);
            }
            
            return validationErrors;
        }

        /// <summary>
        /// Upper bounds in milliseconds per time span unit letter: hours are capped at one day and
        /// minutes at one hour, while days are effectively unbounded. For example, TicksPerDay
        /// 864,000,000,000 divided by TicksPerMillisecond 10,000 gives 86,400,000 for hours.
        /// </summary>
        protected static readonly Tuple<String, long>[] TIMESPAN_MAX_VALUES = new Tuple<String, long>[]
        {
            Tuple.Create<String, long>("d", Int64.MaxValue),
            Tuple.Create<String, long>("h", TimeSpan.TicksPerDay / TimeSpan.TicksPerMillisecond),
            Tuple.Create<String, long>("m", TimeSpan.TicksPerHour / TimeSpan.TicksPerMillisecond),
        };

        /// <summary>
        /// A # table is scoped to its SQL Server session, so the create, insert and select
        /// templates below have to run on the same connection.
        /// </summary>
        protected static readonly String TSQL_CREATE_PICKLIST_TEMP_TABLE = @"
CREATE TABLE #PICKLIST
(
    EntityId uniqueidentifier,
    PropertyDefinitionId uniqueidentifier,
    PicklistId uniqueidentifier,
);
";

        /// <summary>
        /// {0} takes the row tuples, each formatted with the parameters template below.
        /// </summary>
        protected static readonly String TSQL_INSERT_PICKLIST_TEMP_TABLE_VALUES = @"
INSERT INTO #PICKLIST
(EntityId, PropertyDefinitionId, PicklistId)
VALUES
{0};
";

        /// <summary>
        /// The right outer join keeps every #PICKLIST row, and the WHERE clause keeps only those
        /// with no matching pick list. That happens when the id is not in the property's pick-list
        /// group (matched on the definition's property name prefixed with uui_), when column {0}
        /// equals {1}, or when column {2} and ConfigPack fit none of the three scopes: {2} null
        /// with ConfigPack {4}, {2} equal to {3} with no ConfigPack, or both null.
        /// </summary>
        protected static readonly String TSQL_SELECT_PICKLIST_TEMP_TABLE_VALUES = @"
SELECT P.EntityId, P.PropertyDefinitionId
FROM CPM_PickList AS PL
INNER JOIN CPM_PickListDefinition AS PD
ON PL.PickListGroupDefinition = PD.PickListGroupDefinition
INNER JOIN CPM_PropertyDefinition AS PR
ON PD.EntityName = PR.EntityName
AND ('uui_' + PD.PropertyName) = PR.PropertyName
RIGHT OUTER JOIN #PICKLIST AS P
ON PR.Id = P.PropertyDefinitionId
AND PL.Id = P.PicklistId
AND PL.[{0}] != {1}
AND
(
    (
        PL.[{2}] IS NULL
        AND PL.ConfigPack = {4}
    )
    OR
    (
        PL.[{2}] = {3}
        AND PL.ConfigPack IS NULL
    )    
    OR
    (
        PL.[{2}] IS NULL
        AND PL.ConfigPack IS NULL
    )
)
WHERE PL.Id IS NULL;
";

        /// <summary>
        /// One VALUES tuple of entity id, property definition id and pick-list id per temp table
        /// row.
        /// </summary>
        protected static readonly String TSQL_INSERT_PICKLIST_TEMP_TABLE_VALUES_PARAMETERS = "({0}, {1}, {2})";

        /// <summary>
        /// Formatted once at type load: the audit column names are filled in and the placeholders
        /// {0} to {3} are written back. This gives UPDATE [{0}] SET [SysAction column] = {1},
        /// [SysUser column] = {2} WHERE Id IN ({3}) for a second format with table, action, user
        /// and id list.
        /// </summary>
        protected static readonly string TSQL_DELETE_UPDATE = String.Format("UPDATE [{0}] SET [{1}] = {2}, [{3}] = {4} WHERE Id IN ({5})", "{0}",
            ModelNames.Audit.SysAction, "{1}",
            ModelNames.Audit.SysUser, "{2}",
            "{3}");

        protected static string[] SYSTEM_COLUMNS_TO_SKIP_VALIDATION = new string[] { ModelNames.Audit.SysAction, ModelNames.Audit.SysActionDesc, ModelNames.Audit.SysDate, ModelNames.Audit.SysUser, ModelNames.SNAPSHOT };

        /// <summary>
        /// Identifier properties read the model's Id and all others the value stored under the
        /// property name; the property must belong to the model's entity.
        /// </summary>
        public Object GetValue(IPropertyDefinition property, DynamicModel dynamicModel)
        {
            ModelCPM.AssertAreTheSameIEntityDefinition(property, dynamicModel);

            return ModelCPM.IsIdentifier(property) ? dynamicModel.Id : dynamicModel[property.PropertyName];
        }

        /// <summary>
        /// Identifier properties are skipped, so the model's Id cannot be changed here; other
        /// values go through the password and email rules below.
        /// </summary>
        public void SetValue(PropertyDefinition iPropertyDefinition, DynamicModel dynamicModel, Object value)
        {
            ModelCPM.AssertAreTheSameIEntityDefinition(iPropertyDefinition, dynamicModel);

            if (!ModelCPM.IsIdentifier(iPropertyDefinition))
            {
                if (iPropertyDefinition.DisplayType == DisplayType.Password)
                {
                    // The username is read at this point, so it has to be set on the model before
                    // the password or the encryption uses another username. The value must be
                    // non-null, since ToString is called on it.
                    String username = dynamicModel.Get<string>(ModelNames.AuthUser.USERNAME);

                    dynamicModel[HBPCPMNames.Password.PASSWORD_VALIDATE] = value;
                    dynamicModel[iPropertyDefinition.PropertyName] = CryptoManager.EncryptUsersPassword(username, value.ToString());                    
                }
                // enforce emails to be saved as lowercase
                else if (iPropertyDefinition.EntityName == ModelNames.AuthUser.EntityName && iPropertyDefinition.PropertyName == ModelNames.AuthUser.EMAIL)
                {
                    // Convert.ToString turns null into an empty string, so a null email is stored
                    // as empty text.
                    String valueAsStringToLower = Convert.ToString(value).ToLower();
                    dynamicModel[iPropertyDefinition.PropertyName] = valueAsStringToLower;
                }
                else
                {
                    dynamicModel[iPropertyDefinition.PropertyName] = value;
                }
            }
        }

        public int GetDataCount(EntityDefinition entityDefinition, SearchDefinition searchDefinition)
        {            
            // Only the filtered count is requested, not rows; Count is then read as a non-null
            // value.
            var criteria = new Criteria(searchDefinition)
            {
                IncludeDataCriteria = false,
                IncludeFilteredCountCriteria = true,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
            };

            var criteriaResult = ServiceLocator.Manager.Model.Execute<object>(criteria);

            return criteriaResult.Count.Value;
        }        

        #region Parameter
        /// <summary>
        /// Bundles the entity, the ids and the cancellation token for one cascade delete.
        /// </summary>
        protected internal class CascadeDeleteParameter
        {
            public IEntityDefinition IEntityDefinition;
            public Guid[] Ids;
            public System.Threading.CancellationToken CancellationToken;
        }

        /// <summary>
        /// Pairs a CascadeDelete and a cancellation token with a Boolean Result.
        /// </summary>
        protected internal class DeleteParameter
        {
            public Boolean Result;
            public CascadeDelete CascadeDelete;
            public System.Threading.CancellationToken CancellationToken;
        }

        /// <summary>
        /// Pairs an entity id with an untyped Name value.
        /// </summary>
        protected internal class DynamicModelForPropertyDereference
        {
            public Guid Id
            {
                get;
                set;
            }
            public Object Name
            {
                get;
                set;
            }
        }
        #endregion Parameter
    }

    #endregion ModelManager

    #region SQL Functions

    /// <summary>
    /// Setup a RANK() SQL function
    /// </summary>
    public class RankSQLFunction : ISQLFunction
    {
        /// <summary>
        /// Kept by reference and read on every render, so later changes to the list show up in the
        /// SQL.
        /// </summary>
        private IList<Grouping> _groupings;
        private const string FIELD_ESCAPE_FORMAT = "[{0}]";
        private const string QUERY_FORMAT = "RANK() OVER(PARTITION BY {0} ORDER BY {1})";
        private const string FIELD_DELIMTER = ",";
        private const string DEFAULT_GROUP_COUNT = "count(*)";
        private const string CURRENT_TABLE_FORMAT = "[this_].{0}";

        public RankSQLFunction(IList<Grouping> groupings)
        {
            _groupings = groupings;
        }

        #region ISQLFunction members
        public bool HasArguments
        {
            get { return true; }
        }

        public bool HasParenthesesIfNoArguments
        {
            get { return false; }
        }

        /// <summary>
        /// The NHibernate arguments are ignored; the SQL comes only from the groupings given to the
        /// constructor.
        /// </summary>
        public SqlString Render(IList args, NHibernate.Engine.ISessionFactoryImplementor factory)
        {
            return new SqlString(this.GetSQL());
        }

        /// <summary>
        /// Groupings with no aggregate become partition columns, and Count groupings become the
        /// ordering. For example, plain groupings on A and B with a Count grouping on C give RANK()
        /// OVER(PARTITION BY a,b ORDER BY c), each column as rendered by GetColumnSQL.
        /// </summary>
        public string GetSQL()
        {
            /* get the group bys based on the sql properties */
            var groupings = _groupings.Where(grouping => grouping.Aggregate == Aggregate.None)
                                        .Select(grouping => ServiceLocator.Manager.Model.GetColumnSQL(ServiceLocator.CPM.Model.GetProperty(grouping))).ToArray();
            if(groupings.Length < 1)
            {
                // Without any plain grouping there is nothing to partition by, so a plain row
                // count is rendered instead of a rank.
                return DEFAULT_GROUP_COUNT;
            }

            var orderBys = _groupings.Where(grouping => grouping.Aggregate == Aggregate.Count)
                                        .Select(grouping => ServiceLocator.Manager.Model.GetColumnSQL(ServiceLocator.CPM.Model.GetProperty(grouping))).ToArray();

            // Group-by groupings become the partition columns and count groupings the ordering;
            // with no count groupings the group-by columns are used for the ordering as well.
            return string.Format(QUERY_FORMAT, string.Join(FIELD_DELIMTER, groupings), string.Join(FIELD_DELIMTER, orderBys.Length > 0 ? orderBys : groupings));
        }

        private static string PrepareField(string field)
        {
            return AddSourceTablePrefix(EscapeField(field));
        }

        private static string EscapeField(string field)
        {
            return string.Format(FIELD_ESCAPE_FORMAT, field);
        }

        private static string AddSourceTablePrefix(string field)
        {
            return string.Format(CURRENT_TABLE_FORMAT, field);
        }


        public NHibernate.Type.IType ReturnType(NHibernate.Type.IType columnType, NHibernate.Engine.IMapping mapping)
        {
            return NHibernateUtil.Int32;
        }
        #endregion

    }

    #endregion SQL Functions

    #region RowNumberSqlfunction

    public class RowNumberSqlfunction : ISQLFunction
    {
        /// <summary>
        /// Assigned once in the static constructor; {0} takes the order-by text.
        /// </summary>
        static readonly String FORMAT;        

        private String _orderBy;

        static RowNumberSqlfunction()
        {
            FORMAT = "ROW_NUMBER() OVER(ORDER BY {0})";
        }

        /// <summary>
        /// orderBy is placed into the SQL as given, so it must already be a valid ORDER BY list.
        /// </summary>
        public RowNumberSqlfunction(String orderBy)
        {
            _orderBy = orderBy;
        }

        public bool HasArguments
        {
            get { return true; }
        }

        public bool HasParenthesesIfNoArguments
        {
            get { return false; }
        }

        public SqlString Render(IList args, NHibernate.Engine.ISessionFactoryImplementor factory)
        {
            // Arguments are ignored, and the invariant culture keeps the formatting independent of
            // the current culture.
            return new SqlString(String.Format(CultureInfo.InvariantCulture, FORMAT, _orderBy));
        }


        /// <summary>
        /// return type of the sql function.
        /// </summary>
        /// <param name="columnType">A column type</param>
        /// <param name="mapping">The NHibernate mapping</param>
        /// <returns>A NHibernate data type</returns>
        public NHibernate.Type.IType ReturnType(NHibernate.Type.IType columnType, NHibernate.Engine.IMapping mapping)
        {
            return NHibernateUtil.Int64;
        }
    }
    #endregion RowNumberSqlfunction
}
