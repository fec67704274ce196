/*
 * Reads borehole log data out of prepared batch makers and checks log templates against the
 * current configuration model. The validation methods share ref sets of invalid entities and
 * properties, so a later check's boolean result also counts problems found by an earlier check,
 * and GetValidationResultsAsString turns those collections into one message. AddEntities or
 * AddTables must run before any read method: they store the entity and table lookups and build one
 * batch maker per entity or per shift, and EntityNumber then picks which maker is active. The read
 * methods take object[] rows from the active maker, find column positions through the alias's
 * EntityLookup, and either return the raw values or pass them to the NCalc evaluator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Manager.Expressions.NCalc;
using Cydaria.HolebaseSI.Manager.IOC;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Cydaria.HolebaseSI.Model.BoreholeLogs;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.DynamicText;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.Expressions;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.FilteredCollections;
using Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure.LogProperties;

namespace Cydaria.HolebaseSI.Manager.BoreholeLogs.LogStructure
{
    public partial class DataReader
    {
        /// <summary>
        /// Active data provider for the read methods. The single-entity AddEntities creates it, and
        /// setting EntityNumber replaces it with one of _batchMakers or clears it.
        /// </summary>
        BatchMaker _batchMaker;
        /// <summary>
        /// Built by the AddTables overload that takes no shift ids; holds the queries for table
        /// data of the selected entity.
        /// </summary>
        BatchMaker _batchMakerForTables;
        /// <summary>
        /// Batch Makers required for reading data from multiple entities.
        /// </summary>
        BatchMaker[] _batchMakers;
        /// <summary>
        /// Shifts Batch Makers. One per shift.
        /// </summary>
        BatchMaker[] _batchMakerForShifts;
        /// <summary>
        /// Shift Table Batch Makers. One per shift.
        /// </summary>
        BatchMaker[] _batchMakerForShiftTables;

        /// <summary>
        /// Key value collection of entities and properties from displayed to data reader.
        /// </summary>
        Dictionary<string, EntityLookup> _entities;
        /// <summary>
        /// Key value collection of tables and data reader.
        /// </summary>
        Dictionary<int, TableLookup> _tables;
        /// <summary>
        /// NCalc Evaluator (for calculating functions related to distinct values, per depth interval).
        /// </summary>
        Evaluator _evaluator;
        /// <summary>
        /// NCalc Evaluator (for calculating functions related to distinct values, per depth interval).
        /// </summary>
        Evaluator _evaluator2;
        /// <summary>
        /// NCalc Evaluator (for calculating aggregates, count, sum, max, min, average)
        /// </summary>
        Evaluator _aggregateEvaluator;

        /// <summary>
        /// For mapping brushes to image data.
        /// </summary>
        ImageBrush _missingImageBrush;
        /// <summary>
        /// Brush for a missing value; it is a separate field from _missingImageBrush.
        /// </summary>
        ImageBrush _missingValueBrush;

        /// <summary>
        /// For mapping allowed image strings to image sources.
        /// </summary>
        Dictionary<EntityPropertyValue, ImageBrush> _imageMapper;
        /// <summary>
        /// For mapping stock raster images (combining style and symbol)
        /// </summary>
        Dictionary<EntityPropertyValue, BitmapImage> _imagePointRasterMapper;
        /// <summary>
        /// For mapping stock raster images (combining style and symbol)
        /// </summary>
        Dictionary<EntityPropertyValue, BitmapImage> _imageContinuousRasterMapper;
        /// <summary>
        /// For retrieving boundary lines.
        /// </summary>
        BoundaryLineReader _boundaryLineReader;
        /// <summary>
        /// Access and provide related LineVectors to PointVectorOverlays
        /// </summary>
        PointVectorsReader _pointVectorReader;


        /// <summary>
        /// Index into _batchMakers for the entity being read, or -1 when none is selected.
        /// </summary>
        int _entityNumber;

        int _shiftIndex;

        Dictionary<int, string> _currentShift;


        public BoundaryLineReader BoundaryLineReader
        {
            get { return _boundaryLineReader; }
        }

        public PointVectorsReader PointVectorReader
        {
            get { return _pointVectorReader; }
        }

        public SitePlanBoreholeLogComponent SitePlanComponent { get; set; }

        public DynamicTextComponent DynamicText { get; set; }

        /// <summary>
        /// Selecting an entity switches every read method to that entity's batch maker, because
        /// they all go through _batchMaker.
        /// </summary>
        public int EntityNumber
        {
            get { return _entityNumber; }
            set
            {
                _entityNumber = value;
                // -1 clears the active maker, so a read made before another entity is chosen fails
                // instead of silently using the previous entity's data.
                if (_entityNumber == -1)
                {
                    _batchMaker = null;
                    return;
                }
                // Needs the multi-entity AddEntities to have run first; with _batchMakers null, or
                // an index outside the array, this throws.
                _batchMaker = _batchMakers[_entityNumber];
            }
        }

        public int ShiftIndex
        {
            get { return _shiftIndex; } 
            set { _shiftIndex = value; }
        }

        public Dictionary<int, string> CurrentShift
        {
            get { return _currentShift; }
        }

        /// <summary>
        /// Both evaluators start from the expression "true" and get the same custom functions.
        /// InitialiseExpression later loads the real expression into _evaluator before each
        /// evaluation.
        /// </summary>
        public DataReader()
        {
            CreateEvaluator(ref _evaluator);
            _aggregateEvaluator = new Evaluator("true");
            AddFunctionsToEvaluator(_aggregateEvaluator);

            _pointVectorReader = new PointVectorsReader();
            _boundaryLineReader = new BoundaryLineReader();
        }


        /// <summary>
        /// Passed by ref so the new instance lands in the caller's field, not in a local copy of
        /// the reference.
        /// </summary>
        void CreateEvaluator(ref Evaluator evaluator)
        {
            evaluator = new Evaluator("true");
            AddFunctionsToEvaluator(evaluator);
        }

        /// <summary>
        /// Checks the depth-related area of a template. For each lookup it checks the entity, its
        /// displayed properties, and, for filtered collections, every filter and ordering. Problems
        /// are added to the caller's sets, and invalidFilters is always a new list. The result is
        /// true only when all three collections are empty, including entries the caller already
        /// added before this call.
        /// </summary>
        public bool ValidateDepthRelatedAreaAgainstCurrentConfiguration(Dictionary<string, EntityLookup> entitiesAndProperties, ref HashSet<string> invalidEntities, ref HashSet<string> invalidProperties, out List<string> invalidFilters)
        {
            invalidFilters = new List<string>();
            if (entitiesAndProperties != null)
            {
                foreach (var e in entitiesAndProperties)
                {
                    // A filtered lookup is keyed by an alias, so the real entity name comes from
                    // its filtered collection. Unfiltered lookups are keyed by the entity name
                    // itself.
                    var entity = e.Value.IsFiltered ? e.Value.FilteredCollection.Entity : e.Key;

                    if (ServiceLocator.CPM.Model.GetEntity(entity) == null)
                    {
                        invalidEntities.Add(entity);
                        // Once the entity is missing, its properties, filters and orderings are
                        // not checked, so only the entity is reported for it.
                        continue;
                    }

                    foreach (var p in e.Value.Properties.Keys)
                    {
                        if (p.GetPropertyDefinition() == null)
                            invalidProperties.Add(p.GetEntityPropertyDisplay());
                    }
                    // Filters are checked in steps: entity, then property, then whether the filter
                    // value converts to the property's type. A failure at one step skips the later
                    // steps for that filter.
                    if (e.Value.IsFiltered)
                    {

                        foreach (var f in e.Value.FilteredCollection.Filters)
                        {
                            var filterEntityDefinition = ServiceLocator.CPM.Model.GetEntity(f.Entity);
                            if (filterEntityDefinition == null)
                            {
                                invalidEntities.Add(f.Entity);
                                Log.Debug("[Data Reader] Entity does not exist: {0}", f.Entity);
                                continue;
                            }

                            var filterPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(filterEntityDefinition, f.Property);
                            if (filterPropertyDefinition == null)
                            {
                                invalidProperties.Add(String.Format("{0}.{1}", entity, f.Property));
                                Log.Debug("[Data Reader] Entity.Property does not exist: {0}.{1}", entity, f.Property);
                                continue;
                            }

                            try
                            {
                                // Exception will be thrown if type fails.
                                GetConvertedType(f.Value, filterPropertyDefinition);
                            }
                            catch (Exception exc)
                            {
                                // The filter is reported in the form "Entity.Property Operator
                                // Value". For example, a filter on Depth with operator GreaterThan
                                // and value "abc" gives "Sample.Depth GreaterThan abc" when the
                                // conversion throws.
                                var invalidFilter = String.Format("{0}.{1} {2} {3}", f.Entity, f.Property, f.Operator, f.Value);
                                invalidFilters.Add(invalidFilter);
                                Log.Debug("[Data Reader] Filter is invalid {0}, Exception: {1}", invalidFilter, exc);
                            }
                        }

                        // Orderings are optional on a filtered collection. Only their entity and
                        // property are checked, and their values are not converted.
                        if (e.Value.FilteredCollection.Orders != null)
                        {
                            foreach (var o in e.Value.FilteredCollection.Orders)
                            {
                                var sortingEntityDefinition = ServiceLocator.CPM.Model.GetEntity(o.Entity);
                                if (sortingEntityDefinition == null)
                                {
                                    invalidEntities.Add(o.Entity);
                                    Log.Debug("[Data Reader] Entity does not exist: {0}", o.Entity);
                                    continue;
                                }

                                var sortingPropertyDefinition = ServiceLocator.CPM.Model.GetProperty(sortingEntityDefinition, o.Property);
                                if (sortingPropertyDefinition == null)
                                {
                                    invalidProperties.Add(String.Format("{0}.{1}", entity, o.Property));
                                    Log.Debug("[Data Reader] Entity.Property does not exist: {0}.{1}", entity, o.Property);
                                    continue;
                                }
                            }
                        }
                    }

                }
            }

            return invalidEntities.Count == 0 && invalidProperties.Count == 0 && invalidFilters.Count == 0;
        }

        /// <summary>
        /// Checks every entity column of every table. Entity and property are checked on their own,
        /// so a missing entity can also produce a missing-property entry. The result also reflects
        /// anything already in the shared sets.
        /// </summary>
        public bool ValidateTablesAgainstCurrentConfiguration(Dictionary<string, EntityLookup> entitiesAndProperties, Dictionary<int, TableLookup> tables, ref HashSet<string> invalidEntities, ref HashSet<string> invalidProperties)
        {
            if (tables != null)
            {
                foreach (var t in tables)
                {
                    for (var i = 0; i < t.Value.Entities.Count; i++)
                    {
                        var e = t.Value.Entities[i];
                        // The entity name is taken from the column's property. It is replaced only
                        // when the column's entity is a filtered alias in the depth-related
                        // lookups.
                        var entity = e.Property.Entity;

                        if (entitiesAndProperties != null && entitiesAndProperties.ContainsKey(e.Entity) && entitiesAndProperties[e.Entity].IsFiltered)
                        {
                            // Resolves a filtered alias to the real entity name, so that the
                            // configuration lookups below get a real entity.
                            entity = entitiesAndProperties[e.Entity].GetEntityName(e.Entity);
                        }

                        if (ServiceLocator.CPM.Model.GetEntity(entity) == null)
                        {
                            invalidEntities.Add(entity);
                        }
                        if (ServiceLocator.CPM.Model.GetProperty(entity, e.Property.Property) == null)
                        {
                            invalidProperties.Add(e.Property.GetEntityPropertyDisplay());
                        }
                    }
                }
            }

            return invalidEntities.Count == 0 && invalidProperties.Count == 0;
        }

        /// <summary>
        /// Checks shift tables keyed by entity name. Each table entity must exist, and it must
        /// carry the shift id property so that its rows can be split by shift.
        /// </summary>
        public bool ValidateShiftTablesAgainstCurrentConfiguration(Dictionary<string, EntityLookup> entitiesAndProperties, Dictionary<string, EntityLookup> tables, ref HashSet<string> invalidEntities, ref HashSet<string> invalidProperties)
        {
            if (tables != null)
            {
                foreach (var t in tables)
                {
                    var entity = t.Key;

                    // Shift tables are always keyed by original entity.
                    if (entitiesAndProperties != null && entitiesAndProperties.ContainsKey(t.Key) && entitiesAndProperties[t.Key].IsFiltered)
                    {
                        entity = entitiesAndProperties[entity].GetEntityName(entity);
                    }

                    if (ServiceLocator.CPM.Model.GetEntity(entity) == null)
                    {
                        invalidEntities.Add(entity);
                    }
                    // The shift id property is looked up even when the entity was missing, so both
                    // problems can be reported for one table.
                    if (ServiceLocator.CPM.Model.GetProperty(entity, Persistance.ModelNames.Shift.SHIFT_ID) == null)
                    {
                        invalidProperties.Add(String.Format("{0}.{1}", entity, Persistance.ModelNames.Shift.SHIFT_ID));
                    }
                }
            }

            return invalidEntities.Count == 0 && invalidProperties.Count == 0;
        }

        /// <summary>
        /// Overload for tables keyed by index. It applies the same shift id check to every entity
        /// column of every table, using the column's entity name resolved through any filtered
        /// alias.
        /// </summary>
        public bool ValidateShiftTablesAgainstCurrentConfiguration(Dictionary<string, EntityLookup> entitiesAndProperties,
            Dictionary<int, TableLookup> tables, ref HashSet<string> invalidEntities, ref HashSet<string> invalidProperties)
        {
            if (tables != null)
            {
                foreach (var t in tables)
                {
                    for (var i = 0; i < t.Value.Entities.Count; i++)
                    {
                        var e = t.Value.Entities[i];
                        // Unlike ValidateTablesAgainstCurrentConfiguration, this starts from the
                        // column's own entity name, not from the entity of its property.
                        var entity = e.Entity;

                        if (entitiesAndProperties != null && entitiesAndProperties.ContainsKey(e.Entity) && entitiesAndProperties[e.Entity].IsFiltered)
                        {
                            entity = entitiesAndProperties[entity].GetEntityName(entity);
                        }

                        if (ServiceLocator.CPM.Model.GetEntity(entity) == null)
                        {
                            invalidEntities.Add(entity);
                        }
                        if (ServiceLocator.CPM.Model.GetProperty(entity, Persistance.ModelNames.Shift.SHIFT_ID) == null)
                        {
                            invalidProperties.Add(String.Format("{0}.{1}", entity, Persistance.ModelNames.Shift.SHIFT_ID));
                        }
                    }
                }
            }

            return invalidEntities.Count == 0 && invalidProperties.Count == 0;
        }

        /// <summary>
        /// Consolidate invalid entities, properties and filters into a human readable string for user to send to admin.
        /// </summary>
        /// <param name="invalidEntities"></param>
        /// <param name="invalidProperties"></param>
        /// <param name="invalidFilters"></param>
        /// <returns></returns>
        public string GetValidationResultsAsString(HashSet<string> invalidEntities, HashSet<string> invalidProperties, List<string> invalidFilters)
        {
            // se starts as null. Appending to a null string in C# treats it as empty, so the first
            // section has no leading text.
            string se = null;

            // Example: entities {A}, no properties or filters. The message is the entities
            // heading, a blank line, "A", a blank line, then the closing sentence.
            if (invalidEntities.Count > 0)
            {
                se = String.Format("Following entities do not exist under current configuration:{0}{0}", Environment.NewLine);
                se += string.Join(Environment.NewLine, invalidEntities);
            }
            if (invalidProperties.Count > 0)
            {
                // A blank line goes between sections only when an earlier section was written, so
                // the message never starts with blank lines.
                if (!string.IsNullOrWhiteSpace(se))
                {
                    se += Environment.NewLine + Environment.NewLine;
                }
                se += String.Format("Following properties do not exist under current configuration:{0}{0}", Environment.NewLine);
                se += string.Join(Environment.NewLine, invalidProperties);
            }

            if (invalidFilters.Count > 0)
            {
                if (!string.IsNullOrWhiteSpace(se))
                {
                    se += Environment.NewLine + Environment.NewLine;
                }
                se += String.Format("Following filters are not valid for current configuration:{0}{0}", Environment.NewLine);
                se += string.Join(Environment.NewLine, invalidFilters);
            }


            // The closing sentence is added whatever sections came before it.
            se += String.Format("{0}{0}Borehole log could not be generated.", Environment.NewLine);

            return se;
        }

        /// <summary>
        /// Run various validation checks on template data. Including recursive check for filters and orderings on 
        /// related entities.
        /// </summary>
        /// <param name="entitiesAndProperties"></param>
        /// <param name="tables"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public bool ValidateAgainstCurrentConfiguration(Dictionary<string, EntityLookup> entitiesAndProperties, Dictionary<int, TableLookup> tables, out string errors)
        {
            errors = null;

            HashSet<string> invalidEntities = new HashSet<string>();
            HashSet<string> invalidProperties = new HashSet<string>();
            List<string> invalidFilters = new List<string>();

            // The boolean result is not needed here. The shared sets carry any problems forward
            // into the next call, whose result counts them.
            ValidateDepthRelatedAreaAgainstCurrentConfiguration(entitiesAndProperties, ref invalidEntities, ref invalidProperties, out invalidFilters);
            // Valid only if the table check's result is true, which also covers entity and
            // property problems from the depth-related check, and no filter failed its type
            // conversion.
            var valid = ValidateTablesAgainstCurrentConfiguration(entitiesAndProperties, tables, ref invalidEntities, ref invalidProperties) && invalidFilters.Count == 0;

            if (!valid)
            {
                // The error text is built only on failure. On success errors stays null.
                errors = GetValidationResultsAsString(invalidEntities, invalidProperties, invalidFilters);
            }


            return valid;
        }

        /// <summary>
        /// Run various validation checks on template data. Including recursive check for filters and orderings on 
        /// related entities.
        /// </summary>
        /// <param name="entitiesAndProperties"></param>
        /// <param name="shiftTables"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public bool ValidateShiftTemplateAgainstCurrentConfiguration(Dictionary<string, EntityLookup> entitiesAndProperties, Dictionary<string, EntityLookup> shiftTables, out string errors)
        {
            errors = null;

            HashSet<string> invalidEntities = new HashSet<string>();
            HashSet<string> invalidProperties = new HashSet<string>();
            List<string> invalidFilters = new List<string>();

            // Same order as ValidateAgainstCurrentConfiguration: depth-related area first, then
            // the shift tables keyed by entity name.
            ValidateDepthRelatedAreaAgainstCurrentConfiguration(entitiesAndProperties, ref invalidEntities, ref invalidProperties, out invalidFilters);
            var valid = ValidateShiftTablesAgainstCurrentConfiguration(entitiesAndProperties, shiftTables, ref invalidEntities, ref invalidProperties) && invalidFilters.Count == 0;

            if (!valid)
            {
                errors = GetValidationResultsAsString(invalidEntities, invalidProperties, invalidFilters);
            }


            return valid;
        }

        /// <summary>
        /// Run validation checks on a template whose shift tables are keyed by table index.
        /// </summary>
        /// <param name="entitiesAndProperties"></param>
        /// <param name="shiftTables"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public bool ValidateSimpleShiftTemplateAgainstCurrentConfiguration(Dictionary<string, EntityLookup> entitiesAndProperties, Dictionary<int, TableLookup> shiftTables, out string errors)
        {
            errors = null;

            HashSet<string> invalidEntities = new HashSet<string>();
            HashSet<string> invalidProperties = new HashSet<string>();
            List<string> invalidFilters = new List<string>();

            // Runs three checks into the same sets: the depth-related area, the normal table
            // columns, and the shift id on each table entity.
            ValidateDepthRelatedAreaAgainstCurrentConfiguration(entitiesAndProperties, ref invalidEntities, ref invalidProperties, out invalidFilters);
            // The result is dropped. Any problem found here stays in the shared sets and makes the
            // next call's result false.
            ValidateTablesAgainstCurrentConfiguration(entitiesAndProperties, shiftTables, ref invalidEntities, ref invalidProperties);
            // The final result depends on problems from all three checks, because the sets are
            // shared and the returned value is based on their counts.
            var valid = ValidateShiftTablesAgainstCurrentConfiguration(entitiesAndProperties, shiftTables, ref invalidEntities, ref invalidProperties) && invalidFilters.Count == 0;

            if (!valid)
            {
                errors = GetValidationResultsAsString(invalidEntities, invalidProperties, invalidFilters);
            }


            return valid;
        }


        /// <summary>
        /// Provide a flat list of available shifts for selected Holebase at location level.
        /// </summary>
        /// <param name="selectedEntity"></param>
        /// <returns></returns>
        public List<string> GetShifts(Entity selectedEntity)
        {
            // Builds a search on the shift entity that returns only shift id values.
            var propShiftIdDef = ServiceLocator.CPM.Model.GetProperty(Persistance.ModelNames.Shift.EntityName,
                Persistance.ModelNames.Shift.SHIFT_ID);

            var propShiftStartDef = ServiceLocator.CPM.Model.GetProperty(Persistance.ModelNames.Shift.EntityName,
                Persistance.ModelNames.Shift.SHIFT_START);

            var propLocationIdDef = ServiceLocator.CPM.Model.GetProperty(Persistance.ModelNames.Location.EntityName,
                "Id");

            // Filters shifts to those whose location Id equals the selected entity's Id, ordered
            // by shift start.
            var searchDef = new SearchDefinition(propShiftIdDef);
            searchDef.FilterGroup = new FilterGroup();
            searchDef.FilterGroup.Filters.Add(new Filter(propLocationIdDef, Operator.Equals, selectedEntity.Id));
            searchDef.Orderings.Add(new Ordering(propShiftStartDef, true));

            // Only the data query is needed, so the count, group and main-entity-id parts of the
            // criteria are switched off. Pick lists are read as values.
            var criteria = new Criteria(searchDef)
            {
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = false,
                IncludeGroupCount = false,
                IncludeMainEntityId = false,
                IncludeTotalCountCriteria = false,
                TreatPickListAs = TreatPickListAs.Value
            };

            criteria.Projections.Add(new Projection(propShiftIdDef));

            var criteriaResult = ServiceLocator.Manager.Model.Build(criteria);

            // The built data criteria runs through DirectSQLManager, and each result is read as a
            // string shift id.
            return ServiceLocator.DirectSQLManager.List<string>(criteriaResult.DataCriteria).ToList();
        }

        /// <summary>
        /// Parse entity, add known properties to batch maker list (data provider). Initialise evaluator
        /// (functions and aggregators).
        /// </summary>
        /// <param name="selectedEntity"></param>
        /// <param name="entitiesAndProperties"></param>
        public void AddEntities(DynamicModel selectedEntity, Dictionary<string, EntityLookup> entitiesAndProperties)
        {
            // Default images are set up before the criteria are built, so image and legend lookups
            // have their fallback brushes ready.
            InitialiseDefaultImages();
            Log.Debug("[Borehole Logs, DataReader] Building detached criteria for rapid data retrieval start");

            // The lookup dictionary is kept as given. The read methods later use it to turn an
            // alias into an entity index and column positions.
            _entities = entitiesAndProperties;
            _batchMaker = new BatchMaker();
            // Fills the new batch maker with the queries for the selected entity and every
            // referenced entity and property.
            BuildDetachedCriterias(_batchMaker, selectedEntity, entitiesAndProperties);

            Log.Debug("[Borehole Logs, DataReader] Building detached criteria for rapid data retrieval end");
        }

        /// <summary>
        /// Parse multiple entities, one batch maker per entity.
        /// </summary>
        /// <param name="selectedEntities"></param>
        /// <param name="entitiesAndProperties"></param>
        public void AddEntities(DynamicModel[] selectedEntities, Dictionary<string, EntityLookup> entitiesAndProperties)
        {
            // Multi-entity mode: _batchMaker is not set here, so EntityNumber must be set before
            // any read method runs.
            InitialiseDefaultImages();
            Log.Debug("[Borehole Logs, DataReader] Building detached criteria (multiple entities) for rapid data retrieval start");

            _entities = entitiesAndProperties;
            _batchMakers = new BatchMaker[selectedEntities.Length];

            // Makers follow the order of selectedEntities, so EntityNumber i reads the data of
            // selectedEntities[i].
            for (int i = 0; i < selectedEntities.Length; i++)
            {
                _batchMakers[i] = new BatchMaker();
                BuildDetachedCriterias(_batchMakers[i], selectedEntities[i], entitiesAndProperties);
            }

            Log.Debug("[Borehole Logs, DataReader] Building detached criteria (multiple entities) for rapid data retrieval end");
        }


        /// <summary>
        /// Parse entity, add tables to batch maker list (data provider).
        /// </summary>
        /// <param name="selectedEntity"></param>
        /// <param name="tables"></param>
        public void AddTables(DynamicModel selectedEntity, Dictionary<int, TableLookup> tables, Dictionary<string, EntityLookup> allReferences)
        {
            Log.Debug("[Borehole Logs, DataReader] Building detached criteria for rapid tables data retrieval start");

            _batchMakerForTables = new BatchMaker();
            // The table lookups are stored for later reads. A later AddTables call replaces them.
            _tables = tables;
            BuildDetachedCriteriasForTables(_batchMakerForTables, selectedEntity, tables, allReferences);

            Log.Debug("[Borehole Logs, DataReader] Building detached criteria for rapid tables data retrieval end");
        }

        /// <summary>
        /// Parse entity, add shift tables to batch maker list (data provider).
        /// </summary>
        /// <param name="selectedEntity"></param>
        /// <param name="tables"></param>
        public void AddTables(DynamicModel selectedEntity, Dictionary<int, TableLookup> tables, Dictionary<string, EntityLookup> allReferences, List<string> shiftIds)
        {
            Log.Debug("[Borehole Logs, DataReader] Building detached criteria for rapid tables data retrieval start");

            // Builds one batch maker per shift id, in the same order as shiftIds. Each one builds
            // its table queries limited to that shift.
            _batchMakerForShiftTables = new BatchMaker[shiftIds.Count];
            _tables = tables;
            for (int i = 0; i < shiftIds.Count; i++)
            {
                _batchMakerForShiftTables[i] = new BatchMaker();
                BuildDetachedCriteriasForTables(_batchMakerForShiftTables[i], selectedEntity, tables, allReferences, shiftIds[i]);
            }

            Log.Debug("[Borehole Logs, DataReader] Building detached criteria for rapid tables data retrieval end");
        }

        /// <summary>
        /// Debug testing, accesses entity from data provider (container)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public object GetEntity(string entity)
        {
            // Returns the raw container for the alias's entity from the active maker. An alias
            // that is not in _entities makes the dictionary indexer throw.
            return _batchMaker.GetEntity(_entities[entity].EntityIndex);
        }

        /// <summary>
        /// Main access to retrieving properties (both referenced and non-referenced).
        /// </summary>
        /// <param name="alias"></param>
        /// <param name="entity"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        public Tuple<IEnumerable<object>, string> GetPropertyValues(string alias, string entity, string property)
        {
            // Gives one value per row of the alias's entity, in row order, along with the
            // property's display format so the caller can format them.
            List<object> values = new List<object>();
            var logProp = new LogProperty(entity, property, alias);
            var propDef = logProp.GetPropertyDefinition();
            var propDisplayFormat = GetFormat(propDef);


            // Rows are object[] arrays from the active batch maker. The property's column inside
            // each row is found by GetTimeSpanFormattedValue.
            var entityList = _batchMaker.GetEntity(_entities[alias].EntityIndex) as System.Collections.IList;
            foreach (object[] list in entityList)
            {
                values.Add(GetTimeSpanFormattedValue(list, propDef, logProp));
            }

            return Tuple.Create(values.AsEnumerable(), propDisplayFormat);
        }

        /// <summary>
        /// Potentially buggy method as there will be lists with no rows if no child data exists. Loss of parent alignment.
        /// Need to remove lists that don't contain parent Id at first position.
        /// </summary>
        /// <param name="alias"></param>
        /// <param name="entity"></param>
        /// <param name="property"></param>
        /// <param name="parentEntityId"></param>
        /// <returns></returns>
        Tuple<IEnumerable<object>, string> GetPropertyValues(string alias, string entity, string property, Guid parentEntityId)
        {
            List<object> values = new List<object>();
            var logProp = new LogProperty(entity, property, alias);
            var propDef = logProp.GetPropertyDefinition();
            var propDisplayFormat = GetFormat(propDef);


            // The last element of each row is read as the parent's Guid. Only rows whose parent
            // matches are kept.
            var entityList = _batchMaker.GetEntity(_entities[alias].EntityIndex) as System.Collections.IList;
            foreach (object[] list in entityList)
            {
                if ((Guid)list[list.Length - 1] == parentEntityId)
                {
                    values.Add(GetTimeSpanFormattedValue(list, propDef, logProp));
                }
            }

            return Tuple.Create(values.AsEnumerable(), propDisplayFormat);
        }

        /// <summary>
        /// Adjust/format property based on data type.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="propDef"></param>
        /// <param name="property"></param>
        /// <returns></returns>
        object GetTimeSpanFormattedValue(object[] list, PropertyDefinition propDef, BoreholeLogs.LogStructure.LogProperties.LogProperty property)
        {
            // The column position comes from the EntityLookup of the property's alias, not from
            // the row itself.
            var value = list[_entities[property.Alias].GetPropertyIndex(property)]; // Not included in same line for debugging 
            if (propDef != null && propDef.Type == DataType.TimeSpan && value != null)
            {
                // TimeSpan values come back as boxed long values, and FormattedResult converts
                // them for display. Null values and other types are returned unchanged.
                value = FormattedResult.GetTimeSpan((long)value);
            }
            return value;
        }

        /// <summary>
        /// Retrieve the display format of a property definition if exists
        /// </summary>
        /// <param name="propDef"></param>
        /// <returns></returns>
        string GetFormat(PropertyDefinition propDef)
        {
            // A null definition, or one without a display format, gives an empty string, so
            // callers never get a null format.
            var displayFormat = string.Empty;
            if (propDef != null)
            {
                displayFormat = propDef.DisplayFormat ?? string.Empty;
            }

            return displayFormat;
        }

        /// <summary>
        /// Retrieve a result for a function expression (rather than the raw values).
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public object GetExpressionResult(string entity, ExpressionContainer expression)
        {
            // Loads the expression into the shared _evaluator. Values set below are for this
            // expression only, until the next call loads another one.
            InitialiseExpression(expression, _evaluator);

            var first = expression.PropertyMap.FirstOrDefault();
            // A GetDistinct expression gets the whole column of its first mapped property across
            // all rows. Other expressions only see the first row's values.
            if (expression.Expression.Trim().StartsWith("GetDistinct"))
            {
                var result = GetPropertyValues(first.Value.Alias, first.Value.Entity, first.Value.Property);
                // An empty column leaves the value slot as InitialiseExpression left it, so the
                // expression is evaluated without the distinct values.
                if (result != null && result.Item1 != null && result.Item1.Count() > 0)
                    expression.Values[first.Key] = result.Item1;
            }
            else
            {
                var entityList = _batchMaker.GetEntity(_entities[entity].EntityIndex) as System.Collections.IList;
                // Evaluation still runs when there are no rows, with no values set from data.
                if (entityList != null && entityList.Count > 0 && entityList[0] is object[])
                {
                    object[] firstRow = entityList[0] as object[];
                    foreach (var p in expression.PropertyMap)
                    {
                        var item = firstRow[_entities[p.Value.Alias].GetPropertyIndex(p.Value)];
                        // Null columns become empty strings, so the NCalc expression gets a value
                        // instead of null.
                        expression.Values[p.Key] = item ?? string.Empty;
                    }

                    // The second-to-last element of a row is read as the entity's id. Aggregates
                    // are added only when that id parses as a Guid.
                    if (firstRow.Length > 2)
                    {
                        var entityId = Guid.Empty;
                        if (Guid.TryParse(firstRow[firstRow.Length - 2] ?.ToString(), out entityId))
                        {
                            AddAggregateValues(expression, entityId);
                        }
                    }
                }
            }

            object val = null;

            try
            {
                // A failing expression is logged and gives null, so one bad expression does not
                // stop the whole log from being built.
                val = _evaluator.Evaluate(false);
            }
            catch (Exception exc)
            {
                Log.Debug("[Borehole Log, DataReader] Could not execute expression '{0}' for entity '{1}'. Exception: {2}"
                    , expression.Expression, entity, exc);
            }
            return val;
        }

        /// <summary>
        /// Retrieve a list of results for a function expression that returns text (rather than dates or numbers).
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        public List<string> GetExpressionResults(string entity, ExpressionContainer expression)
        {
            // Evaluates the expression once per row and collects each non-null result as text.
            // Rows whose evaluation fails or returns null add nothing.
            var res = new List<string>();

            InitialiseExpression(expression, _evaluator);

            var entityList = _batchMaker.GetEntity(_entities[entity].EntityIndex) as System.Collections.IList;
            if (entityList != null && entityList.Count > 0)
            {
                foreach (object[] list in entityList)
                {
                    if (list != null)
                    {
                        foreach (var p in expression.PropertyMap)
                        {
                            var item = list[_entities[p.Value.Alias].GetPropertyIndex(p.Value)];
                            expression.Values[p.Key] = item ?? string.Empty;
                        }

                        // The second-to-last element of each row is cast straight to Guid here.
                        // Unlike GetExpressionResult, there is no parse, so a row that does not
                        // have a Guid there throws.
                        AddAggregateValues(expression, (Guid)list[list.Length - 2]);
                        object val = null;

                        try
                        {
                            val = _evaluator.Evaluate(false);
                        }
                        catch (Exception exc)
                        {
                            Log.Debug("[Borehole Log, DataReader] Could not execute expression '{0}' for entity '{1}'. Exception: {2}"
                                , expression.Expression, entity, exc);
                        }

                        if (val != null)
                            res.Add(val.ToString());
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Return list of filenames for image maps.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="icon"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public Dictionary<ImageBrush, string> GetLegend(string entity, string icon, string text)
        {

            // Legend entries from every batch maker go into one shared dictionary, which is then
            // turned into brushes in a single pass.
            var legendItems = new Dictionary<string, string>();

            // In multi-entity mode every entity's maker adds entries. In single-entity mode only
            // the active maker does.
            if (_batchMakers != null)
            {
                // Requirements: for each batch maker.
                for (int i = 0; i < _batchMakers.Length; i++)
                {
                    AddLegendValues(_batchMakers[i], legendItems, entity, icon, text);
                }
            }
            else
            {
                AddLegendValues(_batchMaker, legendItems, entity, icon, text);
            }

            // Converts the collected entries into a map from image brush to text, using the
            // entity's icon property.
            return MapImagesForLegend(entity, icon, legendItems);
        }

        /// <summary>
        /// Return a subset of list filenames for image maps. Shows only those that are
        /// lit in show Dictionary.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="icon"></param>
        /// <param name="text"></param>
        /// <param name="show">Bool to indicate whether the entity should be listed</param>
        /// <returns></returns>
        public Dictionary<ImageBrush, string> GetLegend(string entity, string icon, string text, bool[] show)
        {
            // Show is in the same overall order as entity being retrieved (set of batch makers)

            var legendItems = new Dictionary<string, string>();

            // Multi-entity mode only reads show by maker index, so show needs at least
            // _batchMakers.Length entries. Single-entity mode ignores show.
            if (_batchMakers != null)
            {
                // Requirements: for each batch maker.
                for (int i = 0; i < _batchMakers.Length; i++)
                {
                    // A false entry leaves that entity's values out of the legend but still keeps
                    // the positions of later entities aligned.
                    if (show[i])
                    {
                        AddLegendValues(_batchMakers[i], legendItems, entity, icon, text);
                    }
                }
            }
            else
            {
                AddLegendValues(_batchMaker, legendItems, entity, icon, text);
            }

            return MapImagesForLegend(entity, icon, legendItems);
        }
    }
}
