/*
 * Builds a three-level chain of test entities, each with a grid and generated rows, and reports
 * progress and honours cancellation through a BackgroundWorker. The static entry point creates a
 * fresh instance, so progress always starts at zero. Each run first deletes the previous
 * Entity_1..Entity_N definitions, pick lists, grids and tables with direct SQL. It then defines
 * new entities and properties, saves one grid per entity, and fills the tables depth-first from
 * the root entity. Each phase sets _progressIncrement before calling IncrementProgress, so the
 * phases add up to about 100 in total. Cancellation is checked between phases and makes the build
 * return null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.CPM;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Grid;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.Grid
{
    public class GridTestData
    {
        /// <summary>
        /// Shape of the generated data: how deep the entity chain is, how many rows each parent row
        /// gets (Scale), and which decimal and string sizes become properties.
        /// </summary>
        private sealed class Parameters
        {
            public Parameters()
            {
                // Each pair is (precision, scale) and becomes one decimal property, such as
                // precision 11 with scale 5.
                DecimalConfigurations = new[]
                                            {
                                                new Tuple<int, int>(1, 0),
                                                new Tuple<int, int>(11, 5),
                                                new Tuple<int, int>(15, 10),
                                            };
                HierarchyDepth = 3;
                Scale = 8;
                // Each entry is a string length, used once for each string display type.
                StringConfigurations = new HashSet<int>
                                           {
                                               1,
                                               10,
                                               4000,
                                           };
            }
            public Tuple<int, int>[] DecimalConfigurations { get; set; }
            public int HierarchyDepth { get; set; }
            public int Scale { get; set; }
            public HashSet<int> StringConfigurations { get; set; }
        }

        /// <summary>
        /// The only source of cancellation state and the only target of progress reports;
        /// IsCancelled dereferences it on the first call, so it must not be null.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker;
        /// <summary>
        /// Running progress total, rounded only when compared and reported.
        /// </summary>
        private decimal _progress;
        /// <summary>
        /// Amount each IncrementProgress call adds; every phase overwrites it for its own range.
        /// </summary>
        private decimal _progressIncrement = 1;

        /// <summary>
        /// Only reachable through BuildConfigurationOneAsync, so each build uses a new instance
        /// with _progress at zero.
        /// </summary>
        private GridTestData(BackgroundWorker backgroundWorker)
        {
            _backgroundWorker = backgroundWorker;
        }

        #region Build

        /// <summary>
        /// Runs the whole build synchronously on the calling thread and returns null if
        /// cancellation was seen between phases.
        /// </summary>
        public static GridDefinition[] BuildConfigurationOneAsync(BackgroundWorker backgroundWorker)
        {
            return new GridTestData(backgroundWorker).BuildConfigurationOne();
        }

        private GridDefinition[] BuildConfigurationOne()
        {
            if (IsCancelled)
                return null;

            // These values match the constructor defaults and only drive the cleanup and
            // definition phases; data generation builds its own defaults.
            var parameters = new Parameters
                                 {
                                     HierarchyDepth = 3,
                                     Scale = 8,
                                 };

            // The cleanup phase is worth 5 in total: with depth 3, each entity adds 5/3 ≈ 1.67.
            _progressIncrement = 5m / parameters.HierarchyDepth;

            for (int i = 1; i <= parameters.HierarchyDepth; i++)
            {
                // Uses SQL Server syntax. Pick-list ids are captured in the TEMP table before any
                // delete, because once the pick lists are gone the join could no longer find their
                // group and definition ids. The grid and table names match the ones
                // BuildGridDefinition and BuildEntityDefinitions create later.
                ServiceLocator.DirectSQLManager.ExecuteNonQuery(string.Format(@"
                    DELETE FROM CPM_EntityDefinition WHERE EntityName = 'Entity_{0}';
                    DELETE FROM CPM_PropertyDefinition WHERE EntityName = 'Entity_{0}';

                    SELECT P.Id AS P, D.Id AS D, G.Id AS G
                    INTO TEMP
                    FROM CPM_PickList AS P
                    INNER JOIN CPM_PickListGroupDefinition AS G ON P.PickListGroupDefinition = G.Id
                    INNER JOIN CPM_PickListDefinition AS D ON G.Id = D.PickListGroupDefinition
                    WHERE D.PropertyName LIKE 'Entity_{0}_picklist';

                    DELETE FROM CPM_PickList
                    WHERE Id IN (SELECT P FROM TEMP);

                    DELETE FROM CPM_PickListGroupDefinition
                    WHERE Id IN (SELECT G FROM TEMP);

                    DELETE FROM CPM_PickListDefinition
                    WHERE Id IN (SELECT D FROM TEMP);

                    DROP TABLE TEMP;

                    DELETE FROM CPM_GridColumnDefinition WHERE EntityName = 'Entity_{0}';
                    DELETE FROM CPM_GridDefinition WHERE Name = 'Entity_{0} Grid';
                    IF EXISTS ( SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Entity_{0}' ) BEGIN DROP TABLE Entity_{0} END;
                    ", i));

                IncrementProgress();
            }

            // The direct SQL bypasses ServiceLocator, so the locator is reset before any model
            // calls are made against the changed database.
            ServiceLocator.Reset();

            if (IsCancelled)
                return null;

            // Definitions take a 10-point share of progress.
            var entityDefinitions = BuildEntityDefinitions(parameters, 10);

            if (IsCancelled)
                return null;

            ServiceLocator.Reset();

            var gridDefinitions = new GridDefinition[entityDefinitions.Count];
            EntityDefinition rootEntityDefinition = null;
            for (int i = 0; i < entityDefinitions.Count; i++)
            {
                var entityDefinition = entityDefinitions[i];
                // This is integer division: with three entities, 10 / 3 is 3, so the grid phase
                // adds 9 rather than 10.
                gridDefinitions[i] = BuildGridDefinition(entityDefinition, 10 / entityDefinitions.Count);
                // rootEntityDefinition starts as the first entity and is replaced whenever
                // IsAncestorOf(current root, candidate) is true; the result is where data
                // generation begins.
                if (rootEntityDefinition == null
                    || ServiceLocator.CPM.Model.IsAncestorOf(rootEntityDefinition, entityDefinition))
                {
                    rootEntityDefinition = entityDefinition;
                }

                // Empties each entity table so the later data phase starts with no rows.
                ServiceLocator.Persistance.TruncateTable(entityDefinition.EntityName);
            }

            if (IsCancelled)
                return null;

            // Data generation uses a fresh default Parameters, not the one above, and takes the
            // 75-point share of progress.
            CreateDataForBranch(rootEntityDefinition, new Parameters(), 75);

            if (IsCancelled)
                return null;

            return gridDefinitions;
        }

        private List<EntityDefinition> BuildEntityDefinitions(Parameters parameters, int progressRange)
        {
            // With range 10 and depth 3, each finished entity adds 10/3.
            _progressIncrement = (decimal)progressRange / parameters.HierarchyDepth;
            var entityDefinitions = new List<EntityDefinition>();
            var unitDefinitions = ServiceLocator.CPM.Unit.GetAllUnits();
            var rnd = new Random();

            // Names each property EntityName_DataType, such as Entity_2_Boolean, and picks a
            // display format from the display type. It attaches a random unit to roughly half of
            // the properties.
            Func<EntityDefinition, DataType, DisplayType, PropertyDefinition> CreatePropertyDefinition = (x, y, z) =>
            {
                string displayFormat = null;
                switch (z)
                {
                    case DisplayType.DateSpin:
                        displayFormat = "d";
                        break;
                    case DisplayType.Grid:
                        displayFormat = "G";
                        break;
                    case DisplayType.Number:
                        if (y == DataType.Decimal)
                        {
                            displayFormat = "E";
                            displayFormat = "F";
                            displayFormat = "G";
                        }
                        break;
                    case DisplayType.TimeSpin:
                        displayFormat = "T";
                        break;
                }
                var pd = new PropertyDefinition(x, string.Concat(x.EntityName, "_", y))
                             {
                                 Description = string.Concat(x.EntityName, "_", y, " description"),
                                 DisplayFormat = displayFormat,
                                 DisplayNameLong = string.Concat(x.EntityName, "_", y, " long"),
                                 DisplayNameShort = string.Concat(x.EntityName, "_", y, " short"),
                                 DisplayType = z,
                                 Type = y,
                             };

                if (rnd.Next(2) == 0)
                {
                    pd.uui_unitDefinition = unitDefinitions[rnd.Next(unitDefinitions.Count)].Id;
                }

                return pd;
            };

            EntityDefinition parentEntityDefinition = null;
            EntityDefinition entityDefinition = null;
            // Each new entity becomes the parent of the next one, so Entity_1 → Entity_2 →
            // Entity_3 forms a single chain.
            for (int i = 1; i <= parameters.HierarchyDepth; i++)
            {
                parentEntityDefinition = entityDefinition;
                entityDefinition = new EntityDefinition(string.Concat("Entity_", i));
                ServiceLocator.CPM.Model.AddEntity(entityDefinition);

                // Every DataType value is visited; any value without a case reaches the default
                // branch and throws, so a new enum member needs a case here.
                foreach (var dataType in Enum.GetValues(typeof(DataType)) as DataType[])
                {
                    switch (dataType)
                    {
                        case DataType.None:
                            //no property to add
                            break;
                        case DataType.Any:
                            //no property to add
                            break;
                        case DataType.Boolean:

                            PropertyDefinition propertyDefinitionBoolean = CreatePropertyDefinition(entityDefinition, dataType, DisplayType.Logic);

                            ServiceLocator.CPM.Model.AddProperty(propertyDefinitionBoolean);
                            break;
                        case DataType.Double:

                            PropertyDefinition propertyDefinitionDouble = CreatePropertyDefinition(entityDefinition, dataType, DisplayType.Number);

                            ServiceLocator.CPM.Model.AddProperty(propertyDefinitionDouble);
                            break;
                        case DataType.DateTime:

                            // Adds one DateTime property per display type; the suffix is stored in
                            // Description and appended to the name, for example
                            // Entity_1_DateTime_t_DateSpin.
                            foreach (var displayType in new[] { DisplayType.DateSpin, DisplayType.Grid, DisplayType.TimeSpin })
                            {
                                PropertyDefinition propertyDefinitionDateTime = CreatePropertyDefinition(entityDefinition, dataType, displayType);
                                propertyDefinitionDateTime.Description = string.Format("_t_{0}", displayType);
                                propertyDefinitionDateTime.PropertyName += propertyDefinitionDateTime.Description;
                                propertyDefinitionDateTime.DisplayNameShort += propertyDefinitionDateTime.Description;
                                propertyDefinitionDateTime.DisplayNameLong += propertyDefinitionDateTime.Description;
                                ServiceLocator.CPM.Model.AddProperty(propertyDefinitionDateTime);
                            }



                            break;
                        case DataType.Decimal:

                            // The name gets the configuration appended directly, so (11, 5) gives
                            // Entity_1_Decimaldecimal_p_11_s_5 with Precision 11 and Scale 5.
                            for (int j = 0; j < parameters.DecimalConfigurations.Length; j++)
                            {
                                var configuration = parameters.DecimalConfigurations[j];
                                PropertyDefinition propertyDefinitionDecimal = CreatePropertyDefinition(entityDefinition, dataType, DisplayType.Number);
                                propertyDefinitionDecimal.Description = string.Format("decimal_p_{0}_s_{1}", configuration.Item1, configuration.Item2);
                                propertyDefinitionDecimal.Precision = configuration.Item1;
                                propertyDefinitionDecimal.Scale = configuration.Item2;
                                propertyDefinitionDecimal.PropertyName += propertyDefinitionDecimal.Description;
                                propertyDefinitionDecimal.DisplayNameShort += propertyDefinitionDecimal.Description;
                                propertyDefinitionDecimal.DisplayNameLong += propertyDefinitionDecimal.Description;
                                ServiceLocator.CPM.Model.AddProperty(propertyDefinitionDecimal);
                            }
                            break;
                        case DataType.Collection:
                            // The Collection type adds no property of its own; it links the parent
                            // to this entity, so Entity_1 gets no link.
                            if (parentEntityDefinition != null)
                            {
                                ServiceLocator.CPM.Model.AddCollection(parentEntityDefinition, entityDefinition);
                            }
                            break;
                        case DataType.PickList:

                            //Picklist
                            var propertyDefinitionPickList = CreatePropertyDefinition(entityDefinition, dataType, DisplayType.TextBlock);
                            propertyDefinitionPickList.DisplayType = DisplayType.TextBlock;
                            // The stored property name carries the id prefix, but the pick-list
                            // definition and the pick-list names use the name without it.
                            propertyDefinitionPickList.PropertyName = ModelCPM.AddIdPrefixToPropertyName(propertyDefinitionPickList.PropertyName);
                            ServiceLocator.CPM.Model.AddProperty(propertyDefinitionPickList);

                            string modified = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinitionPickList.PropertyName);

                            var pickListGroupDefinition = new PickListGroupDefinition("Grid Test Pick List Group");
                            // Each entity gets its own group, even though every group has the same
                            // name.
                            var pickListDefinition = new PickListDefinition(propertyDefinitionPickList.EntityName, ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinitionPickList.PropertyName), pickListGroupDefinition);

                            ServiceLocator.CPM.PickList.AddPickListGroup(pickListGroupDefinition);
                            ServiceLocator.CPM.PickList.AddPickListDefinition(pickListDefinition);

                            // Creates 12 pick lists, numbered 1 to 12, such as
                            // Entity_1_PickList_Picklist_3.
                            for (int j = 1; j < 13; j++)
                            {
                                var pickList = new PickList(string.Concat(modified, "_Picklist_", j), modified + " description", pickListGroupDefinition);
                                ServiceLocator.CPM.PickList.AddPickList(pickList);
                            }
                            break;
                        case DataType.String:

                            //String textbox
                            foreach (var j in new[] { DisplayType.Character, DisplayType.TextBox })
                            {
                                foreach (var stringConfiguration in parameters.StringConfigurations)
                                {
                                    PropertyDefinition propertyDefinitionString = CreatePropertyDefinition(entityDefinition, dataType, j);
                                    // Every display type is combined with every length, so three
                                    // lengths and two display types give six string properties,
                                    // for example Entity_1_Stringstring_l_10_TextBox.
                                    propertyDefinitionString.Description = string.Format("string_l_{0}_{1}", stringConfiguration, j);
                                    propertyDefinitionString.Length = stringConfiguration;
                                    propertyDefinitionString.PropertyName += propertyDefinitionString.Description;
                                    propertyDefinitionString.DisplayNameShort += propertyDefinitionString.Description;
                                    propertyDefinitionString.DisplayNameLong += propertyDefinitionString.Description;
                                    ServiceLocator.CPM.Model.AddProperty(propertyDefinitionString);
                                }
                            }
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }

                entityDefinitions.Add(entityDefinition);
                IncrementProgress();
            }
            return entityDefinitions;
        }

        /// <summary>
        /// The grid is named EntityName + " Grid", which is the name the cleanup SQL deletes.
        /// </summary>
        private GridDefinition BuildGridDefinition(EntityDefinition entityDefinition, int progressRange)
        {
            var gridDefinition = new GridDefinition(entityDefinition.EntityName + " Grid");

            var propertyDefinitions = ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition);

            // An entity with no properties makes this a decimal division by zero, which throws.
            _progressIncrement = (decimal)progressRange / propertyDefinitions.Length;
            foreach (var propertyDefinition in propertyDefinitions)
            {
                // Every column is given Index 0, in the order that GetPropertiesForEntity returns
                // the properties.
                var gridColumnDefinition = new GridColumnDefinition(ServiceLocator.Manager.Model.GetPropertyDefinitionMetadata(propertyDefinition)) { Index = 0 };
                gridDefinition.GridColumnDefinitions.Add(gridColumnDefinition);
                IncrementProgress();
            }

            ServiceLocator.CPM.Grid.Save(gridDefinition);

            return gridDefinition;
        }

        private void CreateDataForBranch(EntityDefinition entityDefinition, Parameters parameters, int progressRange)
        {
            // Adds up x^y + x^(y-1) + … + x^1, which is the number of rows a chain of depth y
            // produces when each parent row gets x child rows.
            Func<int, int, double> CalculateProgressIncrement = null;
            CalculateProgressIncrement = (x, y) => Math.Pow(x, y) + (y > 1 ? CalculateProgressIncrement(x, y - 1) : 0);
            // With Scale 8 and depth 3 this is 8 + 64 + 512 = 584, so each saved row adds 75/584 ≈
            // 0.128.
            var increments = (decimal)CalculateProgressIncrement(parameters.Scale, parameters.HierarchyDepth);
            _progressIncrement = (decimal)progressRange / increments;

            // Declared as null first so the lambda can call itself; it hides the method's own name
            // inside this body.
            Action<EntityDefinition, EntityDefinition, Guid> CreateDataForBranch = null;
            CreateDataForBranch = (thisEntityDefinition, parentEntityDefinition, parentDynamicModelId) =>
            {
                // Creates Scale rows for every parent row; cancellation stops the loop, but rows
                // that are already saved remain.
                for (int i = 0; i < parameters.Scale && !IsCancelled; i++)
                {
                    var dynamicModel = new DynamicModel(thisEntityDefinition.EntityName);
                    // Only child entities get the parent property, which holds the parent row's
                    // id.
                    var propertyDefinitions = ServiceLocator.CPM.Model.GetPropertiesForEntity(thisEntityDefinition).ToList();
                    if (parentEntityDefinition != null)
                        propertyDefinitions.Add(ServiceLocator.CPM.Model.GetParentPropertyForEntity(thisEntityDefinition));

                    // Properties whose names start with "sys" are left for the persistence layer
                    // to fill.
                    foreach (var propertyDefinition in propertyDefinitions.Where(x => !x.PropertyName.StartsWith("sys")))
                    {
                        var propertyName = propertyDefinition.PropertyName;
                        object propertyValue = null;

                        switch (propertyDefinition.Type)
                        {
                            case DataType.Boolean:
                                // Alternates true and false by row index.
                                propertyValue = i % 2 == 0;
                                break;
                            case DataType.DateTime:
                                // Every row gets the same date, Scale months after the current UTC
                                // time.
                                propertyValue = DateTime.UtcNow.AddMonths(parameters.Scale);
                                break;
                            case DataType.Decimal:
                                decimal value = 0;
                                decimal modifier = 1;
                                // Fills every integer digit and every fraction digit with (i + 1).
                                // With precision 11, scale 5 and i = 1, this gives 222222.22222.
                                // Because i stays below Scale (8), each digit is a single digit
                                // from 1 to 8. Precision and Scale must both be set.
                                for (int j = 1; j <= propertyDefinition.Precision.Value - propertyDefinition.Scale.Value; j++)
                                {
                                    value += (i + 1) * modifier;
                                    modifier *= 10;
                                }
                                modifier = 0.1m;
                                for (int j = 1; j <= propertyDefinition.Scale.Value; j++)
                                {
                                    value += (i + 1) * modifier;
                                    modifier /= 10;

                                }
                                propertyValue = value;
                                break;
                            case DataType.Collection:
                                // Links the child row to the parent row saved just before the
                                // recursive call.
                                propertyValue = parentDynamicModelId;
                                break;
                            case DataType.Double:
                                propertyValue = i;
                                break;
                            case DataType.PickList:
                                var pickLists = ServiceLocator.CPM.PickList.GetPickListsForProperty(propertyDefinition);
                                // Cycles through the property's pick lists by row index; with 12
                                // lists and 8 rows, only the first 8 are used. An empty list makes
                                // the modulo throw.
                                propertyValue = pickLists[i % pickLists.Length].Id;
                                break;
                            case DataType.String:
                                var s = string.Empty;
                                // Repeats the digit (i + 1) Length times, so the length-4000
                                // properties get 4000 identical characters.
                                for (int j = 0; j < propertyDefinition.Length; j++)
                                {
                                    s += i + 1;
                                }
                                propertyValue = s;
                                break;
                            case DataType.None:
                                break;
                            case DataType.Any:
                                break;
                            default:
                                throw new NotImplementedException();
                        }

                        dynamicModel[propertyName] = propertyValue;
                    }

                    // Saved before the recursion so that its Id exists when the child rows
                    // reference it.
                    ServiceLocator.Persistance.Save(dynamicModel);

                    IncrementProgress();

                    // Depth-first: all rows of this row's subtree are created before the next
                    // sibling row.
                    foreach (var childEntityDefinition in ServiceLocator.CPM.Model.GetChildrenForEntity(thisEntityDefinition, true))
                    {
                        CreateDataForBranch(childEntityDefinition, thisEntityDefinition, dynamicModel.Id);
                    }
                }
            };

            // The root rows have no parent, so Guid.Empty is never written to any row.
            CreateDataForBranch(entityDefinition, null, Guid.Empty);
        }

        private void ReportProgress(int progress)
        {
            // BackgroundWorker.ReportProgress throws InvalidOperationException when
            // WorkerReportsProgress is false, so the report is skipped in that case.
            if (_backgroundWorker.WorkerReportsProgress)
            {
                _backgroundWorker.ReportProgress(progress);
            }
        }

        private void IncrementProgress()
        {
            // Reports only when the rounded value rises, and may skip values: steps of 1.67 from 0
            // report 2, then 5, because 3.33 rounds back to 3.
            int before = (int)Math.Round(_progress);
            _progress += _progressIncrement;
            int after = (int)Math.Round(_progress);
            if (before < after)
            {
                ReportProgress(after);
            }
        }

        private bool IsCancelled
        {
            get
            {
                // CancellationPending is only consulted when the worker supports cancellation;
                // otherwise the build always runs to the end.
                return _backgroundWorker.WorkerSupportsCancellation && _backgroundWorker.CancellationPending;
            }
        }

        #endregion
    }
}
