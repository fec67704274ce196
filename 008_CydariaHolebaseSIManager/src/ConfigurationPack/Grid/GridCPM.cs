/*
 * Manages grid definitions for the configuration pack. Regular grids keep their columns as stored
 * GridColumnDefinition rows, while view grids build their columns from a SQL Server view that is
 * registered as a model entity. Loads read through ServiceLocator's DirectSQLManager or
 * Persistance with the configuration-pack filter appended, then fill in the columns. Saves and
 * updates validate first and throw HBValidationFailedException on any error. Validation also
 * changes the grid: for regular grids it inserts ancestor key columns, renumbers indexes and sets
 * column flags, and for view grids it can add entity and property definitions to the model. Most
 * column changes end by dropping the grid's indexed view, whose name comes from
 * GetGridIndexedViewName.
 */
namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Grid
{
    using IOC;
    using Cydaria.HolebaseSI.Manager.Common.Exceptions;
    using Cydaria.HolebaseSI.Manager.Common.Logging;
    using Cydaria.HolebaseSI.Manager.Common.Validation;
    using Cydaria.HolebaseSI.Manager.Persistance;
    using Cydaria.HolebaseSI.Model;
    using Cydaria.HolebaseSI.Model.Common;
    using Cydaria.HolebaseSI.Model.Common.Validation;
    using Cydaria.HolebaseSI.Model.ConfigurationPack;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
    using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
    using Cydaria.HolebaseSI.Model.Persistance;
    using NHibernate.Criterion;
    using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using ValidationMessages = HoleBASESI.CoreResources.ValidationMessages.CPM.GridResources;

    /// <summary>
    /// Proxy for the configuration pack mananger.
    /// </summary>
    public sealed class GridCPM
    {
        /// <summary>
        /// This is the step by which automatically added key columns are placed before
        /// the existing columns.
        /// </summary>
        private const decimal SMALLEST_INCREMENT = 0.1m;

        /// <summary>
        /// This is the TSQL which is used to find view metadata.
        /// </summary>
        private static readonly string TSQL_ALL_VIEWS_METADATA = @"
            SELECT
            V.TABLE_CATALOG,
            V.TABLE_SCHEMA,
            V.TABLE_NAME
            FROM INFORMATION_SCHEMA.VIEWS AS V;
            ";

        /// <summary>
        /// This is the view metadata database index.
        /// </summary>
        private static readonly int TSQL_ALL_VIEWS_METADATA_DATABASE_INDEX = 0;

        /// <summary>
        /// This is the view metadata schema index.
        /// </summary>
        private static readonly int TSQL_ALL_VIEWS_METADATA_SCHEMA_INDEX = 1;

        /// <summary>
        /// This is the view metadata name index.
        /// </summary>
        private static readonly int TSQL_ALL_VIEWS_METADATA_NAME_INDEX = 2;

        /// <summary>
        /// This is the parameter used in conjuncction with IDirectSQLManger to get a view
        /// metadata (i.e. the view name).
        /// </summary>
        private static readonly string VIEW_NAME_PARAMETER = "@p0";

        /// <summary>
        /// This is the TSQL command used to count views with the same view name date
        /// property.
        /// </summary>
        private static readonly string TSQL_COUNT_VIEWS_BY_VIEW_NAME = string.Format(@"
            SELECT
            COUNT(*)
            FROM INFORMATION_SCHEMA.VIEWS
            WHERE TABLE_NAME = {0};
            ", VIEW_NAME_PARAMETER);

        /// <summary>
        /// This is the TSQL required to validate a view grid definition by getting the
        /// any view base tables which are NOT a base table.
        /// </summary>
        private static readonly string TSQL_COUNT_VIEW_BASE_TABLES_NOT_BASE_TABLE = string.Format(@"
            SELECT
            COUNT(*)
            FROM INFORMATION_SCHEMA.VIEW_TABLE_USAGE AS V
            INNER JOIN INFORMATION_SCHEMA.TABLES AS T
            ON V.TABLE_CATALOG = T.TABLE_CATALOG
            AND V.TABLE_SCHEMA = T.TABLE_SCHEMA
            AND V.TABLE_NAME = T.TABLE_NAME
            WHERE NOT T.TABLE_TYPE = 'BASE TABLE'
            AND V.VIEW_NAME = {0};
            ", VIEW_NAME_PARAMETER);

        /// <summary>
        /// This is the TSQL required to build a view entity definition.
        /// </summary>
        private static readonly string TSQL_VIEW_COLUMNS_BY_VIEW_NAME = string.Format(@"
            SELECT
            C.COLUMN_NAME,
            C.DATA_TYPE,
            C.CHARACTER_MAXIMUM_LENGTH,
            C.NUMERIC_PRECISION,
            C.NUMERIC_SCALE
            FROM INFORMATION_SCHEMA.VIEWS AS V
            INNER JOIN INFORMATION_SCHEMA.COLUMNS AS C
            ON V.TABLE_CATALOG = C.TABLE_CATALOG
            AND V.TABLE_SCHEMA = C.TABLE_SCHEMA
            AND V.TABLE_NAME = C.TABLE_NAME
            WHERE V.TABLE_NAME = {0}
            ORDER BY C.ORDINAL_POSITION ASC;
            ", VIEW_NAME_PARAMETER);

        /// <summary>
        /// This is the view column column name index.
        /// </summary>
        private static readonly int TSQL_VIEW_COLUMNS_BY_VIEW_NAME_COLUMN_NAME_INDEX
            = 0;

        /// <summary>
        /// This is the view column SQL data type index.
        /// </summary>
        private static readonly int TSQL_VIEW_COLUMNS_BY_VIEW_NAME_SQL_DATA_TYPE_INDEX
            = 1;

        /// <summary>
        /// This is the view column character maximum length index.
        /// </summary>
        private static readonly int TSQL_VIEW_COLUMNS_BY_VIEW_NAME_STRING_LENGTH_INDEX = 2;

        /// <summary>
        /// This is the view column numeric precision index.
        /// </summary>
        private static readonly int
            TSQL_VIEW_COLUMNS_BY_VIEW_NAME_NUMERIC_PRECISION_INDEX = 3;

        /// <summary>
        /// This is the view column numeric scale index.
        /// </summary>
        private static readonly int TSQL_VIEW_COLUMNS_BY_VIEW_NAME_NUMERIC_SCALE_INDEX
            = 4;

        /// <summary>
        /// This is the TSQL required to find out whether a view has changed (since a view
        /// cannot be altered).
        /// </summary>
        private static readonly string TSQL_VIEW_DEFINITION_HASH = string.Format(@"
            SELECT
            CAST(HASHBYTES('MD5', V.VIEW_DEFINITION) AS nvarchar(max))
            FROM INFORMATION_SCHEMA.VIEWS AS V
            WHERE V.TABLE_NAME = {0};
            ", VIEW_NAME_PARAMETER);

        /// <summary>
        /// Builds this instance.
        /// </summary>
        internal GridCPM()
        {
        }

        /// <summary>
        /// Loads the specified unique identifier.
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        /// <param name="iGridDefinition">The i grid definition.</param>
        public void Load(Guid guid, out IGridDefinition iGridDefinition)
        {
            // Looks in the regular grid table first. The view grid lookup runs only when no
            // GridDefinition has this Id, and the out value is null when neither table has one.
            GridDefinition gridDefinition;
            Load(guid, out gridDefinition);
            if (gridDefinition == null)
            {
                ViewGridDefinition viewGridDefinition;
                Load(guid, out viewGridDefinition);
                iGridDefinition = viewGridDefinition;
            }
            else
            {
                iGridDefinition = gridDefinition;
            }
        }

        /// <summary>
        /// Loads the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="iGridDefinition">The i grid definition.</param>
        /// <param name="transaction">The transaction.</param>
        public void Load(string name, out IGridDefinition iGridDefinition,
            IDbTransaction transaction = null)
        {
            // Uses the same fallback by name: a GridDefinition with this Name wins, otherwise a
            // ViewGridDefinition whose ViewName equals the name is returned.
            GridDefinition gridDefinition;
            Load(name, out gridDefinition);
            if (gridDefinition == null)
            {
                ViewGridDefinition viewGridDefinition;
                Load(name, out viewGridDefinition, transaction);
                iGridDefinition = viewGridDefinition;
            }
            else
            {
                iGridDefinition = gridDefinition;
            }

            // A miss in both tables is only logged, so callers receive null rather than an
            // exception.
            if (iGridDefinition == null)
            {
                Log.Error("Unable to find grid definition with name : " + name);
            }
        }

        /// <summary>
        /// Validates the specified i grid definition.
        /// </summary>
        /// <param name="iGridDefinition">The i grid definition.</param>
        /// <param name="check">The check.</param>
        /// <param name="validationErrors">The validation errors.</param>
        private void Validate(IGridDefinition iGridDefinition, Check check,
            ref ValidationErrors validationErrors)
        {
            // The table is resolved from the runtime type, so the same queries check either
            // GridDefinition rows or ViewGridDefinition rows depending on the object passed in.
            var tableName = ServiceLocator.Persistance.GetMappedTableNameForType(
                                iGridDefinition.GetType());

            // The first count looks for rows in that table with this grid's Id; a non-zero result
            // means the grid is already stored.
            var sqlCriteriaExists = SQLCriteria.For<int>("gd");
            sqlCriteriaExists.Sql = $"FROM [{tableName}] gd";
            sqlCriteriaExists.Projections.Add(new SQLProjection("count",
                "COUNT(gd.Id)"));
            sqlCriteriaExists.AddWhere("gd.Id", iGridDefinition.Id, true);
            var exists = ServiceLocator.DirectSQLManager.Load<int>(sqlCriteriaExists)
                         != 0;

            // The second count looks for rows with the same name inside the configuration-pack
            // filter. It is executed only after the switch below may have narrowed it.
            var sqlCriteria = SQLCriteria.For<int>("gd");
            sqlCriteria.Sql = $"FROM [{tableName}] gd";
            sqlCriteria.Projections.Add(new SQLProjection("count", "COUNT(gd.Id)"));
            sqlCriteria.AddWhere("gd.name", iGridDefinition.Name, true);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(GridDefinition), sqlCriteria, "gd");
            // DoesExist serves the update and load paths and DoesNotExist serves save. Any other
            // Check value throws NotImplementedException.
            switch (check)
            {
                case Check.DoesExist:
                    if (!exists)
                    {
                        validationErrors.Add(
                            ValidationMessages.Id,
                            string.Format(
                                ValidationMessages.GridDefinitionWithIdDoesNotExist,
                                iGridDefinition.Id));
                    }

                    // Excludes the grid's own row so that an existing grid does not clash with
                    // itself on the name check. For example, updating grid "Logs" with Id A counts
                    // only other rows named "Logs".
                    sqlCriteria.AddWhere("gd.Id != @gridDefinitionId", true);
                    sqlCriteria.AddParameter("@gridDefinitionId", iGridDefinition.Id);
                    break;
                // A new grid gets no exclusion, so any stored row with the same name counts as a
                // duplicate.
                case Check.DoesNotExist:
                    if (exists)
                    {
                        validationErrors.Add(
                            ValidationMessages.Id,
                            string.Format(
                                ValidationMessages.GridDefinitionWithIdAlreadyExists,
                                iGridDefinition.Id));
                    }

                    break;
                default:
                    throw new NotImplementedException();
            }

            // Name uniqueness is not checked here for view grids; the view-grid Validate overload
            // checks their ViewName separately.
            if (!(iGridDefinition is ViewGridDefinition)
&& ServiceLocator.DirectSQLManager.Load<int>(sqlCriteria) != 0)
            {
                validationErrors.Add(
                    ValidationMessages.Name,
                    string.Format(
                        ValidationMessages.GridDefinitionWithNameAlreadyExists,
                        iGridDefinition.Name));
            }

            // A blank name is reported once. The regex check runs only on non-blank names, so a
            // blank name never produces both errors.
            if (string.IsNullOrWhiteSpace(iGridDefinition.Name))
            {
                validationErrors.Add(
                    ValidationMessages.Name,
                    ValidationMessages.NameCannotBeEmptyAndMustBeSet);
            }
            else if (!ModelNames.NAME_REGEX.IsMatch(iGridDefinition.Name))
            {
                validationErrors.Add(
                    ValidationMessages.Name,
                    string.Format(
                        ValidationMessages.NameContainsIllegalCharacters,
                        iGridDefinition.Name));
            }

            // A project reference is optional, but when one is set the project manager must be
            // able to load that project.
            if (iGridDefinition.uui_Project.HasValue
&& ServiceLocator.Manager.Project.GetProject(iGridDefinition.uui_Project.Value)
                   == null)
            {
                validationErrors.Add(
                    ValidationMessages.ProjectId,
                    ValidationMessages.GridDefinitionReferencesAProjectThatDoesNotExist);
            }
        }

        /// <summary>
        /// Saves the specified grid definition.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <exception cref="HBValidationFailedException"></exception>
        public void Save(GridDefinition gridDefinition)
        {
            // Validation runs as DoesNotExist, so saving a grid whose Id is already stored fails.
            // Validation also changes the grid before anything is written: ancestor key columns
            // may be appended, and column indexes and flags are rewritten.
            var validationErrors = ValidateForSave(gridDefinition);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(
                    "Save validation failed", validationErrors);
            }

            // The grid row is written before its columns. Each column then takes the grid's Id, so
            // every column points at the grid as saved.
            ServiceLocator.Persistance.Save(gridDefinition);

            foreach (var gridColumnDefinition in gridDefinition.GridColumnDefinitions)
            {
                gridColumnDefinition.uui_GridDefinition = gridDefinition.Id;
            }

            ServiceLocator.Persistance.Save(
                gridDefinition.GridColumnDefinitions.ToArray());
        }

        /// <summary>
        /// Loads the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="gridDefinition">The grid definition.</param>
        public void Load(string name, out GridDefinition gridDefinition)
        {
            // Finds a regular grid by exact Name within the configuration-pack filter. When one is
            // found, its columns are loaded and completed with ancestor key columns.
            var sqlCriteria = SQLCriteria.For<GridDefinition>();
            sqlCriteria.AddWhere("Name", name);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(GridDefinition), sqlCriteria);
            gridDefinition = ServiceLocator.DirectSQLManager.Load<GridDefinition>(
                sqlCriteria);
            if (gridDefinition != null)
            {
                LoadGridColumns(gridDefinition);
            }
        }

        /// <summary>
        /// Loads the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="gridDefinition">The grid definition.</param>
        public void LoadDefaultGridForEntityName(string name,
            out GridDefinition gridDefinition)
        {
            // Picks a grid for the entity that is not a data-entry grid, counting a null
            // IsDataEntryGrid as false. No order is added, so when several grids match, the first
            // row the query returns is used.
            var sqlCriteria = SQLCriteria.For<GridDefinition>();
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(GridDefinition), sqlCriteria);
            sqlCriteria.AddWhere("EntityName", name);
            sqlCriteria.AddWhere("IsDataEntryGrid = 0 or IsDataEntryGrid is null");

            var gridDefinitions = ServiceLocator.DirectSQLManager.List<GridDefinition>(
                sqlCriteria);
            gridDefinition = gridDefinitions.FirstOrDefault();
            if (gridDefinition != null)
            {
                LoadGridColumns(gridDefinition);
            }
        }

        /// <summary>
        /// Loads by primary key without the configuration-pack filter, unlike the name and view
        /// lookups. LoadGridColumns ignores a null grid, so a missing Id simply leaves the out
        /// value null.
        /// </summary>
        public void Load(Guid gridDefinitionId, out GridDefinition gridDefinition)
        {
            gridDefinition =
                ServiceLocator.DirectSQLManager.Load<GridDefinition>(gridDefinitionId);


            LoadGridColumns(gridDefinition);
        }

        /// <summary>
        /// Loads the specified all by project.
        /// </summary>
        /// <param name="iEntityDefintion">The i entity defintion.</param>
        /// <param name="validate">if set to <c>true</c> [validate].</param>
        /// <returns></returns>
        public IList<GridDefinition> Load(IEntityDefinition iEntityDefintion,
            bool validate = true)
        {
            // Selects every regular grid whose EntityName matches the entity definition, limited
            // by the configuration-pack criteria. It uses NHibernate criteria rather than
            // SQLCriteria.
            var detachedCriteria = DetachedCriteria.For<GridDefinition>("GridDefinition")
                                                   .Add(
                                                       Restrictions.Eq(
                                                           "EntityName",
                                                           iEntityDefintion.
                                                               EntityName));
            detachedCriteria.Add(
                ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(
                    "GridDefinition"));

            var gridDefinitions =
                ServiceLocator.Persistance.List<GridDefinition>(detachedCriteria);
            LoadGridColumns(gridDefinitions);
            // When validate is set, the first grid that fails DoesExist validation throws and the
            // caller gets no list. Validation also rewrites column indexes and flags on the grids
            // that are returned.
            if (validate)
            {
                for (var i = 0; i < gridDefinitions.Count; i++)
                {
                    ValidateAndThrow(gridDefinitions[i], Check.DoesExist);
                }
            }

            return gridDefinitions;
        }

        /// <summary>
        /// Loads the regular grids.
        /// </summary>
        /// <param name="validate">if set to <c>true</c> [validate].</param>
        /// <returns></returns>
        public IList<GridDefinition> LoadRegularGrids(bool validate = true)
        {
            // Returns grids whose IsDataEntryGrid is false or null.
            return LoadGrids(false, validate);
        }

        /// <summary>
        /// Loads the regular grids.
        /// </summary>
        /// <param name="validate">if set to <c>true</c> [validate].</param>
        /// <returns></returns>
        public IList<GridDefinition> LoadDataEntryGrids(bool validate = true)
        {
            // Returns only grids whose IsDataEntryGrid is true.
            return LoadGrids(true, validate);
        }

        /// <summary>
        /// Shared by the two public loaders. It filters on the data-entry flag, applies the
        /// configuration-pack filter, orders by Name, loads columns and can validate each grid,
        /// throwing on the first failure.
        /// </summary>
        private IList<GridDefinition> LoadGrids(bool isDataEntryGrid, bool validate = true)
        {
            var sqlCriteria = SQLCriteria.For<GridDefinition>();
            if (isDataEntryGrid)
            {
                sqlCriteria.AddWhere("IsDataEntryGrid", true);
            }
            else
            {
                // This raw predicate matches a null flag as well as false; a plain equality with
                // false would not match null in SQL.
                sqlCriteria.AddWhere("IsDataEntryGrid = 0 or IsDataEntryGrid is null");
            }

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(GridDefinition), sqlCriteria);
            sqlCriteria.AddOrder("Name");
            var gridDefinitions =
                ServiceLocator.DirectSQLManager.List<GridDefinition>(sqlCriteria);
            LoadGridColumns(gridDefinitions);
            if (validate)
            {
                for (var i = 0; i < gridDefinitions.Count; i++)
                {
                    ValidateAndThrow(gridDefinitions[i], Check.DoesExist);
                }
            }

            return gridDefinitions;
        }

        /// <summary>
        /// Updates the specified grid definition.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <exception cref="HBValidationFailedException"></exception>
        public void Update(GridDefinition gridDefinition)
        {
            // Checks that the grid exists and that the current context may edit it. Nothing is
            // written when either check fails.
            var validationErrors = ValidateForUpdate(gridDefinition);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(
                    "Save validation failed", validationErrors);
            }

            // Columns are reconciled before the grid row is updated. UpdateColumns drops the
            // indexed view, and the view is dropped again after the grid update.
            UpdateColumns(gridDefinition);
            ServiceLocator.Persistance.Update(gridDefinition);

            DeleteIndexedView(gridDefinition);
        }

        public void UpdateColumns(GridDefinition gridDefinition)
        {
            GridDefinition databaseGrid = null;
            Load(gridDefinition.Id, out databaseGrid);

            // These queries are lazy: they are evaluated only when ToArray is called below, and
            // each set is fixed from that point.
            var create = gridDefinition.GridColumnDefinitions.Where(
                c => !c.IsAutoGenerated && databaseGrid.GridColumnDefinitions.FirstOrDefault(gc => gc.Id == c.Id) == null
                     && ServiceLocator.CPM.Manager.CanEdit(c));
            var update = gridDefinition.GridColumnDefinitions.Where(
                c => !c.IsAutoGenerated && databaseGrid.GridColumnDefinitions.FirstOrDefault(gc => gc.Id == c.Id) != null
                     && ServiceLocator.CPM.Manager.CanEdit(c));
            var delete = databaseGrid.GridColumnDefinitions.Where(
                c => !c.IsAutoGenerated && gridDefinition.GridColumnDefinitions.FirstOrDefault(gc => gc.Id == c.Id) == null
                     && ServiceLocator.CPM.Manager.CanEdit(c));

            // The creates, updates and deletes each run as one batch, in that order.
            ServiceLocator.Persistance.Save(create.ToArray());
            ServiceLocator.Persistance.Update(update.ToArray());
            ServiceLocator.Persistance.Delete(delete.ToArray());
            DeleteIndexedView(gridDefinition);
        }

        /// <summary>
        /// Adds the specified grid definition.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <param name="gridColumnDefinition">The grid column definition.</param>
        /// <exception cref="HBValidationFailedException"></exception>
        public void AddColumn(GridDefinition gridDefinition,
            GridColumnDefinition gridColumnDefinition)
        {
            // When the header is already used in this grid, the new column's entity title is put
            // in front of it. For example, a second "Depth" column from an entity titled "Sample"
            // becomes "Sample - Depth".
            if (gridDefinition.GridColumnDefinitions.Any(
                c => c.Header == gridColumnDefinition.Header))
            {
                var entity = ServiceLocator.CPM.Model.GetEntity(
                    gridColumnDefinition.EntityName);
                gridColumnDefinition.Header = entity.Title + " - "
                                              + gridColumnDefinition.Header;
            }

            // The column is attached in memory before validation, so the whole grid is validated
            // including the new column. If validation throws, the column stays in the in-memory
            // list but is not saved.
            gridDefinition.GridColumnDefinitions.Add(gridColumnDefinition);
            gridColumnDefinition.uui_GridDefinition = gridDefinition.Id;

            // DoesExist means the grid must already be stored. Only the new column row is written,
            // not the grid itself.
            var validationErrors = Validate(gridDefinition, Check.DoesExist);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(
                    "Save validation failed", validationErrors);
            }

            ServiceLocator.Persistance.Save(gridColumnDefinition);
            DeleteIndexedView(gridDefinition);
        }

        /// <summary>
        /// Updates the column.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <param name="gridColumnDefinition">The grid column definition.</param>
        public void UpdateColumn(GridDefinition gridDefinition,
            GridColumnDefinition gridColumnDefinition)
        {
            // Writes the column as given, with no validation, and then drops the grid's indexed
            // view.
            ServiceLocator.Persistance.Update(gridColumnDefinition);
            DeleteIndexedView(gridDefinition);
        }

        /// <summary>
        /// Deletes the specified grid definition.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        public void Delete(GridDefinition gridDefinition)
        {
            // Columns are deleted before the grid row they reference through uui_GridDefinition.
            // The indexed view is not dropped here.
            ServiceLocator.Persistance.Delete(gridDefinition.GridColumnDefinitions.ToArray());
            ServiceLocator.Persistance.Delete(gridDefinition);
        }

        /// <summary>
        /// Validates the specified grid definition.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <returns></returns>
        public ValidationErrors ValidateForSave(GridDefinition gridDefinition)
        {
            // A new grid must not already exist by Id, and its name must be unused within the
            // configuration-pack filter.
            return Validate(gridDefinition, Check.DoesNotExist);
        }

        /// <summary>
        /// Validates for update.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <returns></returns>
        public ValidationErrors ValidateForUpdate(GridDefinition gridDefinition)
        {
            var validationErrors = Validate(gridDefinition, Check.DoesExist);
            // The edit-permission check runs only when no other error was found, so its message
            // appears only for an otherwise valid grid.
            if (validationErrors.HasValidationErrors == false
                && !ServiceLocator.CPM.Manager.CanEdit(gridDefinition))
            {
                validationErrors.Add(
                    new ValidationError(
                        string.Format(
                            ValidationMessages
                                .GridIsOwnedByConfigurationPackSoCannotBeEditedWithinAProject,
                            gridDefinition.Id)));
            }

            return validationErrors;
        }

        /// <summary>
        /// Validates the and throw.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <exception cref="HBValidationFailedException"></exception>
        private void ValidateAndThrow(GridDefinition gridDefinition, Check check)
        {
            // A null grid passes without error. Otherwise any validation error is thrown as an
            // HBValidationFailedException labelled as a load failure.
            if (gridDefinition != null)
            {
                var validationErrors = Validate(gridDefinition, Check.DoesExist);
                if (validationErrors.HasValidationErrors)
                {
                    throw new HBValidationFailedException(
                        "Load validation failed", validationErrors);
                }
            }
        }

        /// <summary>
        /// Validates the specified grid definition.
        /// </summary>
        /// <param name="gridDefinition">The grid definition.</param>
        /// <param name="check">The check.</param>
        /// <returns></returns>
        private ValidationErrors Validate(GridDefinition gridDefinition, Check check)
        {
            // Collects errors for a regular grid and, when the grid is valid, normalises it in
            // place. A null grid yields an empty error set.
            var validationErrors = new ValidationErrors();

            if (gridDefinition != null)
            {
                // Runs the shared checks first: Id existence for the given check, name uniqueness,
                // name format and the project reference.
                Validate(gridDefinition, check, ref validationErrors);
                // Headers are compared with the default string comparer, so "Depth" and "depth"
                // count as different headers.
                var uniqueHeaders = new HashSet<string>();
                // Only finding unique EntityName-PropertyName Constraint combinations in Non-AutoGenerated Columns
                var combos = new HashSet<Tuple<string, string>>();
                foreach (var gridColumnDefinition in gridDefinition.GridColumnDefinitions)
                {
                    if (gridColumnDefinition == null)
                    {
                        validationErrors.Add(
                            ValidationMessages.Index,
                            ValidationMessages
                                .IndexesMustBeSequentialUnbrokenAndStartFrom0);
                    }

                    // A header is required, must match NAME_REGEX, and must be unique within this
                    // grid.
                    if (string.IsNullOrWhiteSpace(gridColumnDefinition.Header))
                    {
                        validationErrors.Add(
                            ValidationMessages.Header,
                            ValidationMessages.HeaderCannotBeEmptyAndMustBeSet);
                    }
                    else
                    {
                        if (!ModelNames.NAME_REGEX.IsMatch(
                            gridColumnDefinition.Header))
                        {
                            validationErrors.Add(
                                ValidationMessages.Header,
                                string.Format(
                                    ValidationMessages
                                        .HeaderContainsIllegalCharacters,
                                    gridColumnDefinition.Header));
                        }

                        if (!uniqueHeaders.Add(gridColumnDefinition.Header))
                        {
                            validationErrors.Add(
                                ValidationMessages.Header,
                                string.Format(
                                    ValidationMessages
                                        .HeaderIsDuplicatedAllColumnsMustHaveAUniqueHeader,
                                    gridColumnDefinition.Header));
                        }
                    }

                    EntityDefinition entityDefinition = null;
                    // The entity name must be set and must resolve to a model entity. The property
                    // is looked up only after the entity has resolved.
                    if (string.IsNullOrWhiteSpace(gridColumnDefinition.EntityName))
                    {
                        validationErrors.Add(
                            ValidationMessages.EntityName,
                            ValidationMessages
                                .EntityNameCannotBeEmptyAndMustBeSet);
                    }
                    else
                    {
                        entityDefinition
                            = ServiceLocator.CPM.Model.GetEntity(
                                gridColumnDefinition);
                        if (entityDefinition == null)
                        {
                            validationErrors.Add(
                                ValidationMessages.EntityName,
                                string.Format(
                                    ValidationMessages
                                        .EntityNameRefersToAnEntityDefinitionThatDoesNotExist,
                                    gridColumnDefinition.EntityName));
                        }
                    }

                    PropertyDefinition propertyDefinition = null;
                    if (string.IsNullOrWhiteSpace(gridColumnDefinition.PropertyName))
                    {
                        validationErrors.Add(
                            ValidationMessages.PropertyName,
                            ValidationMessages
                                .PropertyNameCannotBeEmptyAndMustBeSet);
                    }
                    else if (entityDefinition != null)
                    {
                        propertyDefinition =
                            ServiceLocator.CPM.Model.GetProperty(
                                gridColumnDefinition);
                        if (propertyDefinition == null)
                        {
                            validationErrors.Add(
                                ValidationMessages.PropertyName,
                                string.Format(
                                    ValidationMessages
                                        .PropertyNameRefersToAPropertyDefinitionThatDoesNotExistWithinTheTargetEntityDefinition,
                                    gridColumnDefinition.PropertyName));
                        }
                        else
                        {
                            // Only these data types can be shown in a grid column. Any other type
                            // is reported with an empty field key.
                            switch (propertyDefinition.Type)
                            {
                                case DataType.String:
                                case DataType.Integer:
                                case DataType.Decimal:
                                case DataType.DateTime:
                                case DataType.Boolean:
                                case DataType.Dynamic:
                                case DataType.PickList:
                                case DataType.Guid:
                                case DataType.Image:
                                case DataType.QuickList:
                                    break;
                                default:
                                    validationErrors.Add(
                                        string.Empty,
                                        string.Format(
                                            ValidationMessages
                                                .ColumnRefersToAPropertyDefinitionThatIsOfTypeWhichNotCompatibleWithAGridColumn,
                                            gridColumnDefinition.PropertyName,
                                            propertyDefinition.Type));
                                    break;
                            }
                        }
                    }

                    // Adding Entity-Prop combo to the HashSet (checking for constraint)
                    if (entityDefinition != null && propertyDefinition != null
                        && !combos.Add(Tuple.Create(gridColumnDefinition.EntityName, gridColumnDefinition.PropertyName)))
                    {
                        // Raised when two columns resolve to the same entity and property pair. A
                        // pair is recorded only when both definitions resolved, so a column that
                        // already failed a lookup does not also report a duplicate.
                        validationErrors.Add(
                            ValidationMessages.PropertyName,
                            string.Format(
                                ValidationMessages
                                    .EntityNamePropertyNameIsDuplicatedAllColumnsMustReferToDistinctAPropertyDefinition,
                                gridColumnDefinition.EntityName,
                                gridColumnDefinition.PropertyName));
                    }
                }


                // Everything below runs only when every column passed the checks above, because
                // each step relies on each column's entity and property resolving.
                if (!validationErrors.HasValidationErrors)
                {
                    // Adjust the indexes
                    decimal currentIndex = 0;

                    var entityDefinitions = new HashSet<EntityDefinition>();
                    foreach (var gridColumnDefinition in gridDefinition
                                                         .GridColumnDefinitions)
                    {
                        // currentIndex ends as the smaller of 0 and the lowest existing index, so
                        // inserted key columns sort before every existing column. For example,
                        // indexes 2, 3 and 5 give 0, while indexes -1 and 4 give -1.
                        currentIndex = Math.Min(currentIndex, gridColumnDefinition.Index);

                        // Gathers each distinct entity that any column refers to, for the relation
                        // check below.
                        var entityDefinition = ServiceLocator.CPM.Model.GetEntity(gridColumnDefinition);
                        entityDefinitions.Add(entityDefinition);

                        var ph = ServiceLocator.CPM.Model.GetProperty(gridColumnDefinition);
                        // Geometry columns are always set to non-groupable, whatever value was
                        // stored.
                        if(ph.DisplayType == DisplayType.Geometry)
                        {
                            gridColumnDefinition.IsGroupable = false;
                        }
                    }

                    // Each entity a column refers to must be an ancestor, a descendant or a
                    // reference of the grid's entity, or the grid is invalid. This error does not
                    // stop the key-column step that follows.
                    foreach (var entityDefinition in entityDefinitions)
                    {
                        if (!ServiceLocator.CPM.Model.IsAncestorOf(
                                entityDefinition, gridDefinition)
                            && !ServiceLocator.CPM.Model.IsAncestorOf(
                                gridDefinition, entityDefinition)
                            && !ServiceLocator.CPM.Model.IsReference(gridDefinition,
                                entityDefinition))
                        {
                            validationErrors.Add(
                                ValidationMessages.EntityName,
                                string.Format(
                                    ValidationMessages
                                        .ColumnsThatReferenceEntityDefinitionMakeThisGridDefinitionInvalid,
                                    entityDefinition.EntityName));
                        }
                    }

                    // The set is emptied and reused to hold the chain of parent entities above the
                    // grid's entity.
                    entityDefinitions.Clear();
                    var entity = ServiceLocator.CPM.Model.GetEntity(gridDefinition);
                    // Walks from the grid's entity up through its parents. It stops at the
                    // "Project" entity or when no parent is left, so Project's own key properties
                    // are never processed.
                    while (entity != null && !entity.EntityName.Equals("Project"))
                    {
                        // Within one entity, keys are visited in descending Order and each takes
                        // the next lower index, so a lower Order ends up further left. Farther
                        // ancestors are visited later and therefore land further left still.
                        foreach (var keyPropertyDefinition in
                            ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(entity)
                                          .OrderByDescending(x => x.Order))
                        {
                            // If the parent property is included, do not add it in
                            if (keyPropertyDefinition.IsParent)
                            {
                                continue;
                            }

                            var gridColumnDefinition =
                                gridDefinition.GridColumnDefinitions.FirstOrDefault(
                                    x => ServiceLocator.CPM.Model.AreTheSameProperty(
                                        x, keyPropertyDefinition));
                            // Keys that AreTheSameEntity matches to the grid itself are neither
                            // inserted nor renumbered.
                            if (ServiceLocator.CPM.Model.AreTheSameEntity(
                                keyPropertyDefinition, gridDefinition))
                            {
                                continue;
                            }

                            if (gridColumnDefinition == null)
                            {
                                var metadata =
                                    ServiceLocator.Manager.Model
                                                  .GetPropertyDefinitionMetadata(
                                                      keyPropertyDefinition);
                                gridColumnDefinition = new GridColumnDefinition(metadata)
                                                       {
                                                           Availability
                                                               =
                                                               GridColumnMode
                                                                   .View,
                                                           Visibility =
                                                               GridColumnMode
                                                                   .View,
                                                           IsAutoGenerated = true
                                                       };
                                gridDefinition.GridColumnDefinitions.Add(
                                    gridColumnDefinition);
                                gridColumnDefinition.uui_GridDefinition =
                                    gridDefinition
                                        .Id;
                            }

                            // Both existing and newly added key columns are renumbered. For
                            // example, with currentIndex at 0, a parent's keys with Order 2 and 1
                            // get -0.1 and -0.2, and the grandparent's key then gets -0.3.
                            gridColumnDefinition.Index =
                                currentIndex -= SMALLEST_INCREMENT;
                        }

                        entity = ServiceLocator.CPM.Model.GetParentForEntity(entity);
                        // Each parent is recorded after the step up, so the set holds the parent
                        // chain but not the grid's own entity. It can also receive the Project
                        // entity, or null when the chain runs out.
                        entityDefinitions.Add(entity);
                    }

                    // Check the grid column definition states
                    foreach (var gridColumnDefinition in gridDefinition
                                                         .GridColumnDefinitions)
                    {
                        var entityDefinitionOfColumn
                            = ServiceLocator.CPM.Model.GetEntity(gridColumnDefinition);
                        var propertyDefinitionOfColumn
                            = ServiceLocator.CPM.Model.GetProperty(gridColumnDefinition);

                        // Main-entity columns are those whose EntityName equals the grid's
                        // EntityName, compared case-sensitively.
                        gridColumnDefinition.IsMainEntityColumn =
                            gridColumnDefinition.EntityName.Equals(
                                gridDefinition.EntityName);
                        // Parent columns are those whose entity is in the parent chain gathered
                        // above.
                        gridColumnDefinition.IsParentEntityColumn =
                            entityDefinitions.Contains(
                                entityDefinitionOfColumn);
                        // A column is editable when its property is not read-only and not a system
                        // property, and it is either on the main entity or a key of a parent
                        // entity. For example, a parent's key stays editable, but a parent's
                        // non-key property is read-only.
                        var isAllowedToEdit = !propertyDefinitionOfColumn.IsReadOnly
                                              && !propertyDefinitionOfColumn.IsSystemProperty
                                              && (gridColumnDefinition.IsMainEntityColumn.Value
                                                  || (gridColumnDefinition.IsParentEntityColumn.Value
                                                      && propertyDefinitionOfColumn
                                                          .IsKeyColumn));
                        gridColumnDefinition.IsReadonly = !isAllowedToEdit;

                        if (gridColumnDefinition.IsParentEntityColumn.HasValue
                            && gridColumnDefinition.IsParentEntityColumn.Value)
                        {
                            // In data-entry grids a parent column is made hidden and unavailable,
                            // and the active and key rules below are skipped for it.
                            if (gridDefinition.IsDataEntryGrid)
                            {
                                // forbid parent entity columns in data entry grids
                                gridColumnDefinition.Availability
                                    = GridColumnMode.None;
                                gridColumnDefinition.Visibility = GridColumnMode.None;
                                continue;
                            }
                        }

                        // An inactive property hides the column. Otherwise a key property keeps
                        // its current modes and gains the Required flag, so View becomes View plus
                        // Required.
                        if (!propertyDefinitionOfColumn.IsActive)
                        {
                            gridColumnDefinition.Availability = GridColumnMode.None;
                            gridColumnDefinition.Visibility = GridColumnMode.None;
                        }
                        else if (propertyDefinitionOfColumn.IsKeyColumn)
                        {
                            gridColumnDefinition.Availability |= GridColumnMode.Required;
                            gridColumnDefinition.Visibility |= GridColumnMode.Required;
                        }
                    }
                }
            }

            // An existing grid with no columns is logged as a warning, not reported as an error.
            if (!validationErrors.HasValidationErrors && check == Check.DoesExist
                                                      && gridDefinition
                                                          .GridColumnDefinitions.Count
                                                      == 0)
            {
                Log.Warning(
                    "Grid : " + gridDefinition.Name + ", does not have any columns");
            }

            return validationErrors;
        }

        /// <summary>
        /// Delete a single column.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="property"></param>
        public void DeleteColumn(GridDefinition grid, IPropertyDefinition property)
        {
            // Matches the column by entity name and property name. The indexed view is dropped
            // even when no column matched.
            var gridColumnDefinition = grid.GridColumnDefinitions.FirstOrDefault(
                c => c.EntityName == property.EntityName
                     && c.PropertyName == property.PropertyName);
            if (gridColumnDefinition != null)
            {
                grid.GridColumnDefinitions.Remove(gridColumnDefinition);
                ServiceLocator.Persistance.Delete(gridColumnDefinition);
            }

            DeleteIndexedView(grid);
        }

        /// <summary>
        /// For every regular grid of the given entity in the configuration pack, deletes all
        /// columns whose entity is the depth target.
        /// </summary>
        public void RemoveDepthColumns(IEntityDefinition entity,
            IEntityDefinition depthTarget)
        {
            var entityDetachedCriteria =
                DetachedCriteria.ForEntityName(typeof(GridDefinition).Name);
            entityDetachedCriteria.Add(
                Restrictions.Eq("EntityName", entity.EntityName));
            entityDetachedCriteria.Add(
                ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            foreach (GridDefinition grid in
                ServiceLocator.Persistance.List<GridDefinition>(entityDetachedCriteria))
            {
                LoadGridColumns(grid);
                var cols = new List<GridColumnDefinition>();
                // Matching columns are gathered first and removed afterwards, because removing
                // items from GridColumnDefinitions while enumerating it would break the
                // enumeration.
                foreach (GridColumnDefinition col in grid.GridColumnDefinitions)
                {
                    if (col.EntityName == depthTarget.EntityName)
                    {
                        cols.Add(col);
                    }
                }

                foreach (var col in cols)
                {
                    // Each column is deleted from storage and from the in-memory list, and then
                    // the grid's indexed view is dropped.
                    ServiceLocator.Persistance.Delete(col);
                    grid.GridColumnDefinitions.Remove(col);
                }

                DeleteIndexedView(grid);
            }
        }

        /// <summary>
        /// For every regular grid of the entity, deletes the columns whose entity is no longer in
        /// the grid's entity tree as returned by GetAllEntitiesInTree.
        /// </summary>
        public void RemoveInvalidColumns(IEntityDefinition entity)
        {
            var entityDetachedCriteria =
                DetachedCriteria.ForEntityName(typeof(GridDefinition).Name);
            entityDetachedCriteria.Add(
                Restrictions.Eq("EntityName", entity.EntityName));
            entityDetachedCriteria.Add(
                ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            foreach (GridDefinition grid in
                ServiceLocator.Persistance.List<GridDefinition>(entityDetachedCriteria))
            {
                LoadGridColumns(grid);
                var allEntitiesInTree = ServiceLocator.CPM.Model.GetAllEntitiesInTree(grid);
                var invalidColumns = new List<GridColumnDefinition>();
                foreach (GridColumnDefinition col in grid.GridColumnDefinitions)
                {
                    // Names are compared case-sensitively. A column is kept when any entity in the
                    // tree has the same name.
                    if (allEntitiesInTree.FirstOrDefault(
                            e => e.EntityName == col.EntityName) == null)
                    {
                        invalidColumns.Add(col);
                    }
                }

                foreach (var col in invalidColumns)
                {
                    ServiceLocator.Persistance.Delete(col);
                    grid.GridColumnDefinitions.Remove(col);
                }

                DeleteIndexedView(grid);
            }
        }

        /// <summary>
        /// Columns are renamed first, across every grid in the pack. Then every grid whose own
        /// EntityName is the original name is pointed at the new name and updated one at a time.
        /// </summary>
        public void RenameEntity(IEntityDefinition originalEntity,
            IEntityDefinition newEntity)
        {
            RenameColumnEntity(originalEntity, newEntity);

            var entityDetachedCriteria =
                DetachedCriteria.ForEntityName(typeof(GridDefinition).Name);
            entityDetachedCriteria.Add(
                Restrictions.Eq("EntityName", originalEntity.EntityName));
            entityDetachedCriteria.Add(
                ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            foreach (GridDefinition grid in
                ServiceLocator.Persistance.List<GridDefinition>(entityDetachedCriteria))
            {
                grid.EntityName = newEntity.EntityName;
                ServiceLocator.Persistance.Update(grid);
            }
        }

        public void RenameColumnEntity(IEntityDefinition originalEntity,
            IEntityDefinition newEntity)
        {
            // Selects every column in the configuration pack that refers to the original entity
            // name, whichever grid owns it, and updates them all in one batch.
            var entityDetachedCriteria =
                DetachedCriteria.ForEntityName(typeof(GridColumnDefinition).Name);
            entityDetachedCriteria.Add(
                Restrictions.Eq("EntityName", originalEntity.EntityName));
            entityDetachedCriteria.Add(
                ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());

            var columns =
                ServiceLocator.Persistance.List<GridColumnDefinition>(
                    entityDetachedCriteria);
            var setColumns = new List<GridColumnDefinition>();
            foreach (var column in columns)
            {
                column.EntityName = newEntity.EntityName;
                setColumns.Add(column);
            }

            ServiceLocator.Persistance.Update(setColumns.ToArray());
        }

        /// <summary>
        /// Returns a materialised list, so later changes to the grid's columns do not alter the
        /// result.
        /// </summary>
        public IEnumerable<GridColumnDefinition> GetDefaultColumns(IGridDefinition grid)
        {
            //Get the grid columns where DefaultValue is not empty.
            return grid.GridColumnDefinitions.Where(c => c.DefaultValue != null)
                       .ToList();
        }

        /// <summary>
        /// Lists every view grid in the configuration pack, keeps those that pass update
        /// validation, and loads a dynamic mapping for their hierarchies. Validation can add
        /// missing view entities to the model as a side effect.
        /// </summary>
        public void LoadViewGridDefinitionsForProject(Guid projectId)
        {
            var viewGridDefinitionDetachedCriteria =
                DetachedCriteria.For<ViewGridDefinition>();
            viewGridDefinitionDetachedCriteria.Add(
                ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            var viewGridDefinitions =
                ServiceLocator.Persistance.List<ViewGridDefinition>(
                    viewGridDefinitionDetachedCriteria);

            var hierarchyEntityDefinitions = new List<HierarchyEntityDefinition>(
                viewGridDefinitions.Count);
            for (var i = 0; i < viewGridDefinitions.Count; i++)
            {
                var viewGridDefinition = viewGridDefinitions[i];
                // An invalid view grid is skipped without error instead of stopping the load.
                var validationErrors = ValidateForUpdate(viewGridDefinition);
                if (validationErrors.HasValidationErrors)
                {
                    continue;
                }

                var hierarchyEntityDefinition
                    = ServiceLocator.CPM.Model.GetHierarchy(viewGridDefinition);
                hierarchyEntityDefinitions.Add(hierarchyEntityDefinition);
            }

            // The mapping is loaded only when at least one view grid passed, so an empty pack
            // makes no mapping call.
            if (hierarchyEntityDefinitions.Count > 0)
            {
                ServiceLocator.Persistance.LoadDynamicMapping(
                    "ViewEntityMapping", hierarchyEntityDefinitions.ToArray());
            }
        }

        /// <summary>
        /// Reads the catalog, schema and name of every view in the current database. The `as
        /// string` casts turn DBNull into null, and the reader is disposed before the list is
        /// returned.
        /// </summary>
        public IEnumerable<ViewMetadata> ListAllViews()
        {
            var views = new LinkedList<ViewMetadata>();
            using (IDataReader viewsReader
                = ServiceLocator.DirectSQLManager.ExecuteReader(TSQL_ALL_VIEWS_METADATA))
            {
                while (viewsReader.Read())
                {
                    var values = new object[viewsReader.FieldCount];
                    viewsReader.GetValues(values);
                    views.AddLast(
                        new ViewMetadata(
                            values[TSQL_ALL_VIEWS_METADATA_DATABASE_INDEX] as string,
                            values[TSQL_ALL_VIEWS_METADATA_SCHEMA_INDEX] as string,
                            values[TSQL_ALL_VIEWS_METADATA_NAME_INDEX] as string));
                }
            }

            // The list is fully read by the time it is returned, so callers can enumerate it after
            // the reader has been closed.
            return views;
        }

        /// <summary>
        /// Validates with DoesNotExist. For view grids, validation may also add the view's entity
        /// and properties to the model before the row is written.
        /// </summary>
        public void Save(ViewGridDefinition viewGridDefinition)
        {
            var validationErrors = ValidateForSave(viewGridDefinition);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(
                    "Save validation failed", validationErrors);
            }

            ServiceLocator.Persistance.Save(viewGridDefinition);
        }

        /// <summary>
        /// Loads every view grid in the pack and builds each one's columns from the model.
        /// </summary>
        public IList<ViewGridDefinition> Load()
        {
            var sqlCriteria = SQLCriteria.For<ViewGridDefinition>();
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(ViewGridDefinition), sqlCriteria);
            var viewGridDefinitions =
                ServiceLocator.DirectSQLManager.List<ViewGridDefinition>(
                    sqlCriteria);

            foreach (var viewGridDefinition in viewGridDefinitions)
            {
                if (viewGridDefinition != null)
                {
                    // EntityName is set from ViewName before LoadGridColumns, which asks the model
                    // for the properties of this grid's entity.
                    viewGridDefinition.EntityName = viewGridDefinition.ViewName;
                    LoadGridColumns(viewGridDefinition);
                }
            }

            return viewGridDefinitions;
        }

        /// <summary>
        /// Finds a view grid by ViewName. The optional transaction is attached to the query, so the
        /// lookup runs inside the caller's transaction.
        /// </summary>
        public void Load(string viewName, out ViewGridDefinition viewGridDefinition,
            IDbTransaction transaction = null)
        {
            var sqlCriteria = SQLCriteria.For<ViewGridDefinition>();
            sqlCriteria.AddWhere("ViewName", viewName);
            sqlCriteria.Transaction = transaction;
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(ViewGridDefinition), sqlCriteria);
            viewGridDefinition = ServiceLocator.DirectSQLManager.Load<
                ViewGridDefinition>(sqlCriteria);
            if (viewGridDefinition != null)
            {
                viewGridDefinition.EntityName = viewGridDefinition.ViewName;
                LoadGridColumns(viewGridDefinition);
            }
        }

        /// <summary>
        /// Works like the name lookup but matches by Id and takes no transaction.
        /// </summary>
        public void Load(Guid viewGridDefinitionId,
            out ViewGridDefinition viewGridDefinition)
        {
            var sqlCriteria = SQLCriteria.For<ViewGridDefinition>();
            sqlCriteria.AddWhere("Id", viewGridDefinitionId);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                typeof(ViewGridDefinition), sqlCriteria);
            viewGridDefinition = ServiceLocator.DirectSQLManager.Load<
                ViewGridDefinition>(sqlCriteria);
            if (viewGridDefinition != null)
            {
                viewGridDefinition.EntityName = viewGridDefinition.ViewName;
                LoadGridColumns(viewGridDefinition);
            }
        }

        /// <summary>
        /// Update validation for view grids runs DoesExist and the view checks; there is no
        /// separate edit-permission check here.
        /// </summary>
        public void Update(ViewGridDefinition viewGridDefinition)
        {
            var validationErrors = ValidateForUpdate(viewGridDefinition);

            if (validationErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException(
                    "Save validation failed", validationErrors);
            }

            ServiceLocator.Persistance.Update(viewGridDefinition);
        }

        /// <summary>
        /// Deletes only the view grid row. Its columns are built from the model on load, and
        /// Save(ViewGridDefinition) does not write them.
        /// </summary>
        public void Delete(ViewGridDefinition viewGridDefinition)
        {
            ServiceLocator.Persistance.Delete(viewGridDefinition);
        }

        /// <summary>
        /// Drops every indexed view that GetIndexedViewsWhichReferenceProperty reports for the
        /// entity.
        /// </summary>
        public void DeleteIndexedViews(EntityDefinition entityDefinition)
        {
            var viewNames = ServiceLocator.DirectSQLManager.GetIndexedViewsWhichReferenceProperty(entityDefinition);
            foreach (var viewName in viewNames)
            {
                ServiceLocator.DirectSQLManager.DeleteView(viewName);
            }
        }

        /// <summary>
        /// Does the same for a single property.
        /// </summary>
        public void DeleteIndexedViews(PropertyDefinition propertyDefinition)
        {
            var viewNames = ServiceLocator.DirectSQLManager.GetIndexedViewsWhichReferenceProperty(propertyDefinition);
            foreach (var viewName in viewNames)
            {
                ServiceLocator.DirectSQLManager.DeleteView(viewName);
            }
        }

        /// <summary>
        /// Drops the single view named for this grid. The name comes from GetGridIndexedViewName,
        /// so its ownership rules decide which view is dropped.
        /// </summary>
        public void DeleteIndexedView(IGridDefinition iGridDefinition)
        {
            var viewName = GetGridIndexedViewName(iGridDefinition);
            ServiceLocator.DirectSQLManager.DeleteView(viewName);
        }

        /// <summary>
        /// Gets the name of the indexed view of the specified grid definition.
        /// </summary>
        /// <param name="iGridDefinition">The i grid definition.</param>
        /// <returns></returns>
        public string GetGridIndexedViewName(IGridDefinition iGridDefinition)
        {
            // When the grid has no project or pack owner, the suffix is Guid.Empty's text with its
            // hyphens replaced by underscores.
            var ownerSuffix = Guid.Empty.ToString().Replace("-", "_");
            // Project ownership wins: if the grid or any of its columns has a project, the current
            // project's Id is used as the suffix. Otherwise a configuration-pack owner's Id is
            // used. For example, grid "Logs" owned by a pack gives "GridView_Logs_" followed by
            // the pack Guid with underscores in place of hyphens.
            if (iGridDefinition.uui_Project != null || iGridDefinition.GridColumnDefinitions.Any(c => c.uui_Project != null))
            {
                // .Value throws InvalidOperationException when no current project is set.
                ownerSuffix = (ServiceLocator.Manager.Project.CurrentProjectID.Value.ToString()).Replace("-", "_");
            }
            else if (iGridDefinition.uui_ConfigPack != null)
            {
                ownerSuffix = (iGridDefinition.uui_ConfigPack.ToString()).Replace("-", "_");
            }

            return $"GridView_{iGridDefinition.Name}_{ownerSuffix}";
        }

        /// <summary>
        /// Validates the specified view grid definition.
        /// </summary>
        /// <param name="viewGridDefinition">The view grid definition.</param>
        /// <returns></returns>
        public ValidationErrors ValidateForSave(
            ViewGridDefinition viewGridDefinition)
        {
            // A view grid being saved must not already exist by Id, and the view checks also
            // apply.
            return Validate(viewGridDefinition, Check.DoesNotExist);
        }

        /// <summary>
        /// Validates for update.
        /// </summary>
        /// <param name="viewGridDefinition">The view grid definition.</param>
        /// <returns></returns>
        public ValidationErrors ValidateForUpdate(
            ViewGridDefinition viewGridDefinition)
        {
            // Update and load validation for view grids both use DoesExist.
            return Validate(viewGridDefinition, Check.DoesExist);
        }

        /// <summary>
        /// Validates the and throw.
        /// </summary>
        /// <param name="viewGridDefinition">The view grid definition.</param>
        /// <exception cref="HBValidationFailedException"></exception>
        private void ValidateAndThrow(ViewGridDefinition viewGridDefinition,
            Check check)
        {
            // A null view grid passes. Otherwise update validation runs and any error is thrown as
            // a load failure.
            if (viewGridDefinition != null)
            {
                var validationErrors = ValidateForUpdate(viewGridDefinition);
                if (validationErrors.HasValidationErrors)
                {
                    throw new HBValidationFailedException(
                        "Load validation failed", validationErrors);
                }
            }
        }

        /// <summary>
        /// Validates the specified view grid definition.
        /// </summary>
        /// <param name="viewGridDefinition">The view grid definition.</param>
        /// <param name="check">The check.</param>
        /// <returns></returns>
        private ValidationErrors Validate(ViewGridDefinition viewGridDefinition,
            Check check)
        {
            // Validation of a view grid has side effects: EntityName is reset from ViewName, the
            // column list is emptied, and missing model definitions may be created.
            var validationErrors = new ValidationErrors();

            if (viewGridDefinition != null)
            {
                viewGridDefinition.EntityName = viewGridDefinition.ViewName;
                // Columns are cleared before the shared checks, because view grid columns are
                // rebuilt by LoadGridColumns rather than validated.
                viewGridDefinition.GridColumnDefinitions.Clear();

                Validate(viewGridDefinition, check, ref validationErrors);

                if (string.IsNullOrWhiteSpace(viewGridDefinition.ViewName))
                {
                    validationErrors.Add(
                        ValidationMessages.ViewName,
                        ValidationMessages.ViewNameCannotBeEmptyAndMustBeSet);
                }
                else
                {
                    // The view must exist in INFORMATION_SCHEMA.VIEWS. The name looked up is the
                    // model entity's TableName when that entity is already registered, and
                    // ViewName otherwise.
                    var viewCountCommand = new DirectSQLQuery(
                        TSQL_COUNT_VIEWS_BY_VIEW_NAME);
                    var entityDefinition =
                        ServiceLocator.CPM.Model.GetEntity(viewGridDefinition);
                    viewCountCommand.Parameters.Add(
                        VIEW_NAME_PARAMETER,
                        entityDefinition?.TableName ?? viewGridDefinition.ViewName);

                    // COUNT(*) returns an int in SQL Server, which matches this cast.
                    var viewsWithTheSameViewNameCount =
                        (int)
                        ServiceLocator.DirectSQLManager.ExecuteScalar(viewCountCommand);
                    // A count of zero means no view has that name, and the checks for other grids
                    // and base tables are then skipped.
                    if (viewsWithTheSameViewNameCount == 0)
                    {
                        validationErrors.Add(
                            ValidationMessages.ViewName,
                            string.Format(
                                ValidationMessages.ViewNameCannotBeFound,
                                viewGridDefinition.ViewName));
                    }
                    else
                    {
                        // Counts other view grids in the pack, excluding this Id, that already use
                        // the same ViewName. Each view can back only one view grid.
                        var viewGridDefinitionsUsingThisViewAlready =
                            DetachedCriteria
                                .For<ViewGridDefinition>()
                                .SetProjection(Projections.RowCount())
                                .Add(
                                    Restrictions.Not(
                                        Restrictions.IdEq(viewGridDefinition.Id)))
                                .Add(
                                    Restrictions.Eq(
                                        "ViewName", viewGridDefinition.ViewName));
                        viewGridDefinitionsUsingThisViewAlready.Add(
                            ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
                        if (ServiceLocator.Persistance.Load<int>(
                                viewGridDefinitionsUsingThisViewAlready)
                            == 0)
                        {
                            // For a view no other grid uses, every table it reads from must be a
                            // base table. A non-zero count means it reads from another view, and
                            // the view is rejected.
                            viewCountCommand = new DirectSQLQuery(
                                TSQL_COUNT_VIEW_BASE_TABLES_NOT_BASE_TABLE);
                            viewCountCommand.Parameters.Add(
                                VIEW_NAME_PARAMETER, viewGridDefinition.ViewName);
                            viewsWithTheSameViewNameCount =
                                (int)
                                ServiceLocator.DirectSQLManager.ExecuteScalar(
                                    viewCountCommand);
                            if (viewsWithTheSameViewNameCount != 0)
                            {
                                validationErrors.Add(
                                    ValidationMessages.ViewName,
                                    string.Format(
                                        ValidationMessages
                                            .CannotBeUsedAsAViewBecauseItIsBasedOnOtherViews,
                                        viewGridDefinition.ViewName));
                            }
                        }
                        else
                        {
                            // Another view grid in the pack already uses this view, so the
                            // base-table check is not run.
                            validationErrors.Add(
                                ValidationMessages.ViewName,
                                string.Format(
                                    ValidationMessages
                                        .CannotBeUsedAsAViewBecauseItIsAlreadyUsed,
                                    viewGridDefinition.ViewName));
                        }
                    }
                }

                // Model definitions are created only for a valid grid whose view is not yet
                // registered as an entity, so validating an existing view grid again does not
                // recreate them.
                if (validationErrors.HasValidationErrors == false
                    && ServiceLocator.CPM.Model.GetEntity(viewGridDefinition) == null)
                {
                    CreateEntityAndPropertyDefinitions(
                        viewGridDefinition, ref validationErrors);
                }
            }

            if (validationErrors.HasValidationErrors == false)
            {
                // The manager's uniqueness check runs only when no other error has been found.
                ServiceLocator.CPM.Manager.ValidateIsUnique(viewGridDefinition);
            }

            return validationErrors;
        }

        /// <summary>
        /// Creates the view grid definition.
        /// </summary>
        /// <param name="viewGridDefinition">The view grid definition.</param>
        /// <param name="validationErrors">The validation errors.</param>
        private static void CreateEntityAndPropertyDefinitions(
            ViewGridDefinition viewGridDefinition, ref ValidationErrors validationErrors)
        {
            // All column rows are read into memory, and the reader is disposed before any row is
            // processed.
            var viewColumnsValues = new LinkedList<object[]>();
            var viewColumnsCommand = new DirectSQLQuery(TSQL_VIEW_COLUMNS_BY_VIEW_NAME);
            viewColumnsCommand.Parameters.Add(
                VIEW_NAME_PARAMETER, viewGridDefinition.ViewName);
            using (IDataReader viewColumnsReader
                = ServiceLocator.DirectSQLManager.ExecuteReader(viewColumnsCommand))
            {
                while (viewColumnsReader.Read())
                {
                    var values = new object[viewColumnsReader.FieldCount];
                    viewColumnsReader.GetValues(values);
                    viewColumnsValues.AddLast(values);
                }
            }

            // The new entity takes the view's name and is marked as a view. It and its properties
            // enter the model only if no errors are found.
            var entityDefinition = new EntityDefinition(viewGridDefinition.EntityName)
                                   {
                                       IsView = true
                                   };
            var definitions = new LinkedList<PropertyDefinition>();
            EntityDefinition modelEntity = null;
            var isFirst = true;
            // Rows arrive in ORDINAL_POSITION order. The first row must be a uniqueidentifier
            // whose column name is the name of an existing model entity; it becomes the link to
            // that entity and is not turned into a property. Every later supported row becomes a
            // property.
            foreach (var viewColumnValue in viewColumnsValues)
            {
                var sqlDbTypeString = viewColumnValue
                    [TSQL_VIEW_COLUMNS_BY_VIEW_NAME_SQL_DATA_TYPE_INDEX] as string;
                // TryParse overwrites this starting value whether or not it succeeds.
                var sqlDbType = SqlDbType.Structured;
                // DATA_TYPE text such as "nvarchar" parses case-insensitively to
                // SqlDbType.NVarChar. Text that matches no member is logged as an error and the
                // row is skipped.
                if (Enum.TryParse(sqlDbTypeString, true, out sqlDbType))
                {
                    var holebaseSIDataType = default(DataType);
                    var holebaseSIDisplayType = DisplayType.None;
                    // Types that parse but fall outside the supported mapping are logged and
                    // skipped.
                    if (TryGetHoleBASETypes(
                        sqlDbType, out holebaseSIDataType, out holebaseSIDisplayType))
                    {
                        var columnName = viewColumnValue
                            [TSQL_VIEW_COLUMNS_BY_VIEW_NAME_COLUMN_NAME_INDEX] as string;
                        // isFirst is cleared after every row, including skipped ones. So if the
                        // first row cannot be parsed or mapped, no row becomes the entity link and
                        // modelEntity stays null.
                        if (isFirst)
                        {
                            if (sqlDbType == SqlDbType.UniqueIdentifier)
                            {
                                // Looks up the entity by the column name. An unknown name leaves
                                // modelEntity null, which is reported after the loop.
                                modelEntity
                                    = ServiceLocator.CPM.Model.GetEntity(columnName);
                            }
                            else
                            {
                                validationErrors.Add(
                                    ValidationMessages.ViewName,
                                    string.Format(
                                        ValidationMessages
                                            .CannotBeUsedAsAViewBecauseTheFirstColumnIsNotAnIdentifier,
                                        viewGridDefinition.ViewName));
                            }
                        }
                        else
                        {
                            // View properties are active, nullable, non-key, non-system and not
                            // custom, and the column name is used for the description and both
                            // display names.
                            var propertyDefinition = new PropertyDefinition(entityDefinition, columnName)
                                                     {
                                                         Description = columnName,
                                                         DisplayNameLong = columnName,
                                                         DisplayNameShort = columnName,
                                                         IsActive = true,
                                                         IsCollection = false,
                                                         IsCustom = false,
                                                         IsIndexed = false,
                                                         IsKeyColumn = false,
                                                         IsNullable = true,
                                                         IsParent = false,
                                                         IsReference = false,
                                                         IsSystemProperty = false,
                                                         DisplayType
                                                             =
                                                             holebaseSIDisplayType,
                                                         Type = holebaseSIDataType
                                                     };
                            switch (holebaseSIDataType)
                            {
                                case DataType.String:
                                    var length =
                                        viewColumnValue
                                        [TSQL_VIEW_COLUMNS_BY_VIEW_NAME_STRING_LENGTH_INDEX];
                                    // A null maximum length falls back to
                                    // ModelCPM.DEFAULT_STRING_LENGTH; otherwise the reported
                                    // length is used as it is.
                                    propertyDefinition.Length = length
                                                                == DBNull.Value
                                                                    ? Model.ModelCPM.DEFAULT_STRING_LENGTH
                                                                    : (int)length;
                                    break;
                                case DataType.Decimal:
                                    var precision = viewColumnValue
                                        [TSQL_VIEW_COLUMNS_BY_VIEW_NAME_NUMERIC_PRECISION_INDEX];
                                    var scale = viewColumnValue
                                        [TSQL_VIEW_COLUMNS_BY_VIEW_NAME_NUMERIC_SCALE_INDEX];
                                    // INFORMATION_SCHEMA reports precision as a tinyint and scale
                                    // as an int, which is why the casts differ. Nulls fall back to
                                    // precision 10 and scale 2; for example, a float column
                                    // reports precision 53 and a null scale, giving 53 and 2.
                                    propertyDefinition.Precision = precision
                                                                   != DBNull.Value
                                                                       ? (byte)precision
                                                                       : 10;
                                    propertyDefinition.Scale = scale == DBNull.Value
                                                                   ? 2
                                                                   : (int)scale;
                                    // Every decimal column is formatted with two decimals,
                                    // whatever its scale.
                                    propertyDefinition.DisplayFormat = "F2";
                                    break;
                                default:
                                    // Other types get a format only for dates and times, so
                                    // integer, boolean and Guid properties keep none.
                                    switch (holebaseSIDisplayType)
                                    {
                                        case DisplayType.Date:
                                            propertyDefinition.DisplayFormat
                                                = "dd-MM-yyyy";
                                            break;
                                        case DisplayType.DateTime:
                                            propertyDefinition.DisplayFormat
                                                = "dd-MM-yyyy HH:mm:ss";
                                            break;
                                        case DisplayType.Time:
                                            propertyDefinition.DisplayFormat
                                                = "HH:mm:ss";
                                            break;
                                    }

                                    break;
                            }

                            // Properties are kept in column order and added to the model in that
                            // order.
                            definitions.AddLast(propertyDefinition);
                        }
                    }
                    else
                    {
                        Log.Information(
                            "Ignoring view column of type {0} - it is not supported",
                            sqlDbType);
                    }
                }
                else
                {
                    Log.Error(
                        "Could not parse sql db type for view column : {0}",
                        sqlDbTypeString);
                }

                isFirst = false;
            }

            // A view whose only usable column is the identifier produces no properties and is
            // rejected.
            if (definitions.Count == 0)
            {
                validationErrors.Add(
                    ValidationMessages.ViewName,
                    string.Format(
                        ValidationMessages
                            .CannotBeUsedAsAViewBecauseIsIsHasNoValidColumns,
                        viewGridDefinition.ViewName));
            }

            // Also reported when the first row was unsupported or was not a uniqueidentifier,
            // alongside any error raised in the loop.
            if (modelEntity == null)
            {
                validationErrors.Add(
                    ValidationMessages.ViewName,
                    string.Format(
                        ValidationMessages
                            .CannotBeUsedAsAViewBecauseTheFirstColumnDoesNotReferenceAModelEntity,
                        viewGridDefinition.ViewName));
            }

            // Adds the entity, then its properties, then a collection from the referenced model
            // entity to the view entity. Nothing is added when any error exists.
            if (!validationErrors.HasValidationErrors)
            {
                ServiceLocator.CPM.Model.AddEntity(entityDefinition);
                foreach (var propertyDefinition in definitions)
                {
                    ServiceLocator.CPM.Model.AddProperty(propertyDefinition);
                }

                ServiceLocator.CPM.Model.AddCollection(modelEntity, entityDefinition);
            }
        }

        /// <summary>
        /// Tries to get equivalent HoleBASESI data and display types from the sql db
        /// type.
        /// </summary>
        /// <param name="sqlDbType">This is the sql db type to translate.</param>
        /// <param name="dataType">This is HoleBASESI data type.</param>
        /// <param name="displayType">This is the HoleBASESI display type.</param>
        /// <returns>True if the data type is supported, false if not.</returns>
        private static bool TryGetHoleBASETypes(SqlDbType sqlDbType, out DataType dataType,
            out DisplayType displayType)
        {
            // Unsupported types return false, with DataType's default and DisplayType.None. The
            // caller reads the outputs only when true is returned.
            var isSupported = true;
            dataType = default(DataType);
            displayType = DisplayType.None;
            switch (sqlDbType)
            {
                // All of these become Decimal with Number display; for example, a bigint or float
                // column becomes a Decimal property.
                case SqlDbType.BigInt:
                case SqlDbType.Decimal:
                case SqlDbType.Float:
                case SqlDbType.Money:
                case SqlDbType.Real:
                case SqlDbType.SmallMoney:
                    dataType = DataType.Decimal;
                    displayType = DisplayType.Number;
                    break;
                case SqlDbType.Bit:
                    dataType = DataType.Boolean;
                    displayType = DisplayType.Boolean;
                    break;
                // Xml and all the text types become short-text strings.
                case SqlDbType.Char:
                case SqlDbType.NChar:
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarChar:
                case SqlDbType.Xml:
                    dataType = DataType.String;
                    displayType = DisplayType.ShortText;
                    break;
                // Date, the date-time types and Time all map to the DateTime data type. They
                // differ only in display type, which later selects the display format.
                case SqlDbType.Date:
                    dataType = DataType.DateTime;
                    displayType = DisplayType.Date;
                    break;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime:
                case SqlDbType.DateTime2:
                case SqlDbType.DateTimeOffset:
                    dataType = DataType.DateTime;
                    displayType = DisplayType.DateTime;
                    break;
                case SqlDbType.Int:
                case SqlDbType.SmallInt:
                case SqlDbType.TinyInt:
                    dataType = DataType.Integer;
                    displayType = DisplayType.Number;
                    break;
                case SqlDbType.Time:
                    dataType = DataType.DateTime;
                    displayType = DisplayType.Time;
                    break;
                // A uniqueidentifier column gets no display type. In a view only the first one
                // becomes the entity link; later ones become plain Guid properties.
                case SqlDbType.UniqueIdentifier:
                    dataType = DataType.Guid;
                    displayType = DisplayType.None;
                    break;
                default:
                    isSupported = false;
                    break;
            }

            return isSupported;
        }

        /// <summary>
        /// Loads the grid columns for the view grid definition.
        /// </summary>
        /// <param name="viewGridDefinition">This is the view grid definition.</param>
        private void LoadGridColumns(ViewGridDefinition viewGridDefinition)
        {
            // The list is assigned to the grid before it is filled, so the grid and the local
            // variable share it and the final Sort orders the grid's columns in place.
            var gridColumnDefinitions = new List<GridColumnDefinition>();
            viewGridDefinition.GridColumnDefinitions = gridColumnDefinitions;
            // Columns come from this view's model entity, not from stored rows. Collection,
            // custom, parent and reference properties, and the entity's parent property, are
            // skipped.
            foreach (var property in ServiceLocator.CPM.Model.GetPropertiesForEntity(viewGridDefinition))
            {

                if (property.IsCollection || property.IsCustom 
                    || property.IsParent || property.IsReference 
                    || property.Equals(ServiceLocator.CPM.Model.GetParentPropertyForEntity(viewGridDefinition)))
                {
                    Log.Debug(
                        "Skipping view entity property definition {0}",
                        property);
                    continue;
                }

                // Every view column is read-only, view-only and marked as belonging to the main
                // entity, with the short display name as its header.
                viewGridDefinition.GridColumnDefinitions.Add(
                    new GridColumnDefinition(property)
                    {
                        Availability = GridColumnMode.View,
                        Header = property.DisplayNameShort,
                        IsMainEntityColumn = true,
                        IsParentEntityColumn = false,
                        IsReadonly = true,
                        Visibility = GridColumnMode.View
                    });
            }

            // Sorts with the default comparison for GridColumnDefinition.
            gridColumnDefinitions.Sort();
        }

        /// <summary>
        /// Loads the name of the grid columns.
        /// </summary>
        /// <param name="iGridDefinitions">The i grid definitions.</param>
        private void LoadGridColumns(
            IEnumerable<IGridDefinition> iGridDefinitions)
        {
            // Each element goes to the IGridDefinition overload, so even a ViewGridDefinition
            // passed here gets its columns from stored rows. A list of GridDefinition is accepted
            // through interface covariance.
            foreach (var gridDefinition in iGridDefinitions)
            {
                LoadGridColumns(gridDefinition);
            }
        }

        /// <summary>
        /// Loads the grid columns.
        /// </summary>
        /// <param name="gridDefinition">The i grid definition.</param>
        private void LoadGridColumns(IGridDefinition gridDefinition)
        {
            // A null grid is ignored, so load results can be passed in without a check.
            if (gridDefinition != null)
            {
                var sqlCriteria = SQLCriteria.For<GridColumnDefinition>();
                sqlCriteria.AddWhere("GridDefinitionId", gridDefinition.Id);
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(
                    typeof(GridColumnDefinition), sqlCriteria);
                // Index is bracketed because INDEX is a reserved word in T-SQL.
                sqlCriteria.AddOrder(@"[Index]");
                gridDefinition.GridColumnDefinitions =
                    ServiceLocator.DirectSQLManager.List<GridColumnDefinition>(
                        sqlCriteria);
                // A grid with no stored columns keeps an empty list and gets no ancestor key
                // columns and no flags.
                if (gridDefinition.GridColumnDefinitions.Count > 0)
                {
                    // Unlike Validate, the starting point is the lowest stored index with no cap
                    // at zero. For example, stored indexes 3, 4 and 7 give key columns 2.9, 2.8
                    // and so on, which still come before every stored column.
                    var currentIndex =
                        gridDefinition.GridColumnDefinitions.Min(x => x.Index);

                    var parentEntityDefinitions = new List<EntityDefinition>();
                    var entityDefinition = ServiceLocator.CPM.Model.GetEntity(gridDefinition);
                    // Follows the same ancestor walk as validation: from the grid's entity up to,
                    // but not including, Project, skipping keys flagged as parent and keys that
                    // AreTheSameEntity matches to the grid.
                    while (entityDefinition != null && !entityDefinition.EntityName.Equals("Project"))
                    {
                        foreach (var keyPropertyDefinition in
                            ServiceLocator.CPM.Model.GetKeyPropertiesForEntity(entityDefinition)
                                          .OrderByDescending(x => x.Order))
                        {
                            // If the parent property is included, do not add it in
                            if (keyPropertyDefinition.IsParent)
                            {
                                continue;
                            }

                            var gridColumnDefinition =
                                gridDefinition.GridColumnDefinitions.FirstOrDefault(
                                    x => ServiceLocator.CPM.Model.AreTheSameProperty(
                                        x, keyPropertyDefinition));
                            if (ServiceLocator.CPM.Model.AreTheSameEntity(
                                    keyPropertyDefinition, gridDefinition))
                            {
                                continue;
                            }

                            if (gridColumnDefinition == null)
                            {
                                var metadata =
                                    ServiceLocator.Manager.Model
                                                  .GetPropertyDefinitionMetadata(
                                                      keyPropertyDefinition);
                                gridColumnDefinition = new GridColumnDefinition(metadata)
                                                       {
                                                           Availability =
                                                               GridColumnMode
                                                                   .View,
                                                           Visibility =
                                                               GridColumnMode.View,
                                                           IsAutoGenerated = true
                                                       };
                                gridDefinition.GridColumnDefinitions.Add(
                                    gridColumnDefinition);
                                gridColumnDefinition.uui_GridDefinition =
                                    gridDefinition
                                        .Id;
                            }

                            gridColumnDefinition.Index =
                                currentIndex -= SMALLEST_INCREMENT;
                        }

                        entityDefinition = ServiceLocator.CPM.Model.GetParentForEntity(entityDefinition);
                        // Builds the parent chain that is used below to flag parent columns.
                        parentEntityDefinitions.Add(entityDefinition);
                    }

                    // Check the grid column definition states
                    foreach (var gridColumnDefinition in gridDefinition
                           .GridColumnDefinitions)
                    {
                        // This is the grid columns own entity and property definitions.
                        var columnEntityDefinition
                            = ServiceLocator.CPM.Model.GetEntity(gridColumnDefinition);
                        var columnPropertyDefinition
                            = ServiceLocator.CPM.Model.GetProperty(gridColumnDefinition);
                        // A column whose property is missing from the model is logged and keeps
                        // its stored flags, instead of failing the load.
                        if (columnPropertyDefinition == null)
                        {
                            Log.Error(
                                "Could not find property definition for grid "
                                + gridDefinition.Name + ", Entityname : "
                                + gridColumnDefinition.EntityName + ", PropertyName : "
                                + gridColumnDefinition.PropertyName);
                            continue;
                        }

                        // Applies the same flag rules as Validate: main and parent membership,
                        // editability, hiding parent columns in data-entry grids, hiding inactive
                        // properties and marking key columns Required.
                        gridColumnDefinition.IsMainEntityColumn =
                            gridColumnDefinition.EntityName.Equals(
                                gridDefinition.EntityName);
                        gridColumnDefinition.IsParentEntityColumn =
                            parentEntityDefinitions.Contains(
                                columnEntityDefinition);
                        var isAllowedToEdit = !columnPropertyDefinition.IsReadOnly
                                              && !columnPropertyDefinition.IsSystemProperty
                                              && (gridColumnDefinition.IsMainEntityColumn.Value
                                                  || (gridColumnDefinition.IsParentEntityColumn.Value
                                                      && columnPropertyDefinition
                                                          .IsKeyColumn));
                        gridColumnDefinition.IsReadonly = !isAllowedToEdit;

                        if (gridColumnDefinition.IsParentEntityColumn.HasValue
                            && gridColumnDefinition.IsParentEntityColumn.Value)
                        {
                            if (gridDefinition.IsDataEntryGrid)
                            {
                                // forbid parent entity columns in data entry grids
                                gridColumnDefinition.Availability
                                    = GridColumnMode.None;
                                gridColumnDefinition.Visibility = GridColumnMode.None;
                                continue;
                            }
                        }

                        if (!columnPropertyDefinition.IsActive)
                        {
                            gridColumnDefinition.Availability = GridColumnMode.None;
                            gridColumnDefinition.Visibility = GridColumnMode.None;
                        }
                        else if (columnPropertyDefinition.IsKeyColumn)
                        {
                            gridColumnDefinition.Availability |= GridColumnMode.Required;
                            gridColumnDefinition.Visibility |= GridColumnMode.Required;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups the given grids under the GridDefinition type for export. With no grids, the key
        /// is still present with an empty list.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(
            params GridDefinition[] grids)
        {
            var toReturn = new Dictionary<Type, List<CPMEntity>>();
            toReturn.Add(typeof(GridDefinition), new List<CPMEntity>());

            foreach (var grid in grids)
            {
                toReturn[typeof(GridDefinition)].Add(grid);
            }

            return toReturn;
        }
    }
}
