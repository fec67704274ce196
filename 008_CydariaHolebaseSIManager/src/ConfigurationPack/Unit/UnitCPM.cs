/*
 * Manages the units of measure of a configuration pack: unit definitions stored as pick list
 * entries under one pick list group named "Units", and the unit groups that hold them. Unit
 * queries are built by GetUnitDefinitionCriteria, which joins CPM_UnitDefinition to CPM_PickList
 * and applies the config pack filter; callers then add their own joins and conditions. Unit
 * lookups by id share an in-memory cache. Reset preloads that cache with every unit a property
 * definition refers to. Adds and updates trim text first, then validate, and persist only when no
 * validation errors are found. Conversion between two units of the same group goes through a
 * shared base unit, using each unit's factor and offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.Common.Validation;

using HBEx = Cydaria.HolebaseSI.Manager.Common.Exceptions;
using CPMEx = Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using System.Data.SqlClient;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using System.Data;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Unit
{
    /// <summary>
    /// Config Pack Manager support for units.
    /// </summary>
    public class UnitCPM
    {
        /// <summary>
        /// Unit pick list group name constant
        /// </summary>
        public const string UNITS_GROUP_NAME = "Units";
        /// <summary>
        /// Unit pick list group name
        /// </summary>
        public string UnitsGroupName { get { return UnitCPM.UNITS_GROUP_NAME; } }

        /// <summary>
        /// Unit definitions keyed by their id. Reset fills it, and the id-based GetUnitDefinition
        /// overloads add to it on a cache miss. Only Reset clears it. Adds and updates do not write
        /// to it, so a cached entry keeps the values it was loaded with until the next Reset.
        /// </summary>
        private Dictionary<Guid, UnitDefinition> _unitDefinitionCache = new Dictionary<Guid, UnitDefinition>();

        /// <summary>
        /// Does nothing, and keeps the existing cache, when the Units pick list group cannot be
        /// found. Otherwise it clears the cache and reloads only the units that some property
        /// definition uses as its primary or secondary unit.
        /// </summary>
        public  void Reset()
        {
            if ( GetUnitsGroupDefinition() != null)
            {
                _unitDefinitionCache.Clear();

                // The aliases "ud" and "pl" must match the ones written into the join text below.
                SQLCriteria criteria = GetUnitDefinitionCriteria("ud", "pl");
                criteria.AddJoin("inner join CPM_PropertyDefinition pd on (pd.UnitDefinition = ud.Id or pd.SecondaryUnitDefinition = ud.Id)");

                // The config pack filter is applied to the property definition alias "pd", so only
                // property definitions in the current config pack decide which units are
                // preloaded.
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PropertyDefinition), criteria, "pd");

                // A unit used by several properties, or as both primary and secondary unit, would
                // otherwise come back once for each matching join row.
                criteria.IsDistinct = true;

                foreach(var it in ServiceLocator.DirectSQLManager.List<UnitDefinition>(criteria))
                {
                    // Assigning through the indexer overwrites any earlier entry for the id
                    // instead of throwing on a duplicate key.
                    _unitDefinitionCache[ it.Id ] = it;
                }
            }
        }

        /// <summary>
        /// Builds an export set keyed by entity type. No groups gives an empty dictionary. The
        /// Units pick list group definition and the UnitDefinition list are added only when the
        /// given groups contain at least one unit, so a set of empty groups exports just the groups
        /// themselves.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetUnitGroupExportItems(params UnitGroup[] groups)
        {
            var items = new Dictionary<Type, List<CPMEntity>>();
            if (groups.Count() > 0)
            {
                items.Add(typeof(UnitGroup), new List<CPMEntity>());
                items[typeof(UnitGroup)].AddRange(groups);

                var units = GetUnitsForUnitGroups(groups.Select(x => x.Id));
                if (units.Count() > 0)
                {
                    items.Add(typeof(PickListGroupDefinition), new List<CPMEntity>());
                    var plg = ServiceLocator.CPM.Unit.GetUnitsGroupDefinition();
                    items[typeof(PickListGroupDefinition)].Add(plg);

                    items.Add(typeof(UnitDefinition), new List<CPMEntity>());
                    items[typeof(UnitDefinition)].AddRange(units);
                }
            }

            return items;
        }

        /// <summary>
        /// Retrieves a unit definition.
        /// </summary>
        /// <param name="id">The id</param>
        /// <returns>UnitDefinition</returns>
        public UnitDefinition GetUnitDefinition(Guid id)
        {
            UnitDefinition unitDefinition;

            // The cache is checked first. On a miss the unit is loaded with the standard unit
            // criteria and cached only if found, so an unknown id goes to the database again on
            // every call.
            if (_unitDefinitionCache.ContainsKey(id))
            {
                unitDefinition = _unitDefinitionCache[id];
            }
            else
            {
                SQLCriteria criteria = GetUnitDefinitionCriteria("ud", "pl");
                criteria.AddWhere("ud.Id", id);

                unitDefinition = ServiceLocator.DirectSQLManager.Load<UnitDefinition>(criteria);

                if (unitDefinition != null)
                {
                    _unitDefinitionCache[id] = unitDefinition;
                }
            }

            return unitDefinition;
        }

        /// <summary>
        /// Retrieve a unit definition which matches the specified unit
        /// </summary>
        public UnitDefinition GetUnitFromValue(string value, UnitType? Type)
        {
            // Looks up a single unit by its exact value within the Units pick list group, limited
            // by the config pack filter criteria.
            var unitsGroup = GetUnitsGroupDefinition();

            var query = DetachedCriteria.For<UnitDefinition>();
            query.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));

            // A null Type matches only units whose Type column is null; it does not mean "any
            // type".
            if (Type.HasValue)
            {
                query.Add(Restrictions.Eq(ModelNames.GetPropertyName<UnitDefinition>(p => p.Type), Type));
            }
            else
            {
                query.Add(Restrictions.IsNull(ModelNames.GetPropertyName<UnitDefinition>(p => p.Type)));
            }

            query.Add(Restrictions.Eq(ModelNames.GetPropertyName<UnitDefinition>(p => p.Value), value));
            query.Add(Restrictions.Eq(ModelNames.GetPropertyName<UnitDefinition>(p => p.uui_pickListGroupDefinition), unitsGroup.Id));

            return ServiceLocator.Persistance.Load<UnitDefinition>(query);
        }

        /// <summary>
        /// Resolves only the property's primary unit (uui_unitDefinition); the secondary unit is
        /// not consulted. It returns null when the property has no unit id, or when that id is
        /// neither cached nor found. It uses the same cache-then-load steps as the id overload.
        /// </summary>
        public UnitDefinition GetUnitDefinition(PropertyDefinition propDefinition)
        {
            if (propDefinition.EntityName != null && propDefinition.PropertyName != null)
            {
                Log.Debug("Getting unit definition for entitiy name : " + propDefinition.EntityName + " property name : " + propDefinition.PropertyName);
            }
            else
            {
                Log.Debug("Asked to get unit definition for a property which has null entityname or property name");
            }
            UnitDefinition unitDefinition = null;

            if (propDefinition.uui_unitDefinition.HasValue)
            {

                if (_unitDefinitionCache.ContainsKey(propDefinition.uui_unitDefinition.Value))
                {
                    unitDefinition = _unitDefinitionCache[propDefinition.uui_unitDefinition.Value];

                }
                else
                {
                    SQLCriteria criteria = GetUnitDefinitionCriteria("ud", "pl");
                    criteria.AddWhere("ud.Id", propDefinition.uui_unitDefinition.Value);

                    unitDefinition = ServiceLocator.DirectSQLManager.Load<UnitDefinition>(criteria);

                    if (unitDefinition != null)
                    {
                        _unitDefinitionCache[propDefinition.uui_unitDefinition.Value] = unitDefinition;
                    }
                }
            }

            // The "not found" message is logged only when both names are present, matching the
            // guard on the first log message.
            if (unitDefinition == null && propDefinition.EntityName != null && propDefinition.PropertyName != null)
            {
                Log.Debug("Unit definition not found for entitiy name : " + propDefinition.EntityName + " property name : " + propDefinition.PropertyName);
            }
            return unitDefinition;
        }

        /// <summary>
        /// Retrieves a collection of UnitGroups
        /// </summary>
        public IEnumerable<UnitGroup> GetUnitGroups()
        {
            // Lists the unit groups that pass the config pack filter applied to alias "ug".
            SQLCriteria criteria = SQLCriteria.For<UnitGroup>("ug");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(UnitGroup), criteria, "ug");

            return ServiceLocator.DirectSQLManager.List<UnitGroup>(criteria);
        }

        /// <summary>
        /// Retrieves a unit group by id
        /// </summary>
        public UnitGroup GetUnitGroup(Guid id)
        {
            // Loads directly by id, with no config pack or deletion filter; ValidateUnitDefinition
            // treats a null result as a missing group.
            return ServiceLocator.DirectSQLManager.Load<UnitGroup>(id);
        }

        /// <summary>
        /// Retrieves collection of unit groups for a given range of units
        /// </summary>
        public IEnumerable<UnitGroup> GetUnitGroupsForUnits(IEnumerable<Guid> unitIDs)
        {
            // The unit ids are written to SYS_Temporary under a new session key, and that table is
            // joined to find the groups. Pick list entries and groups whose sysAction is 'delete'
            // are left out. Any failure is wrapped in HBPersistanceException, and the temporary
            // rows are removed in every case.
            Guid? tempSession = null;

            try
            {
                tempSession = ServiceLocator.DirectSQLManager.CreateTemporarySession(unitIDs);

                SQLCriteria criteria = SQLCriteria.For<UnitGroup>("ug");
                criteria.Sql = @"from CPM_UnitGroup as ug
                      inner join CPM_UnitDefinition ud
                              on ud.UnitGroup = ug.Id
                      inner join CPM_PickList pl 
                              on pl.Id = ud.Id
                      inner join SYS_Temporary t 
                              on t.[Key] = ud.Id 
                             and t.[session] = @session
                      where (pl.sysAction is null or pl.sysAction != 'delete')
                      and (ug.sysAction is null or ug.sysAction != 'delete')";

                // @session ties the join to this call's temporary rows, so concurrent sessions do
                // not see each other's ids.
                criteria.AddParameter("@session", tempSession);
                // Several units usually share one group; without DISTINCT each group would repeat
                // once per unit.
                criteria.IsDistinct = true;

                return ServiceLocator.DirectSQLManager.List<UnitGroup>(criteria);
            }
            catch (Exception e)
            {
                throw new HBEx.HBPersistanceException("Cannot get unit groups for units", e);
            }
            finally
            {
                // If CreateTemporarySession itself threw, tempSession is still null and there is
                // nothing to delete.
                if(tempSession.HasValue)
                {
                    ServiceLocator.DirectSQLManager.DeleteTemperaryItems(tempSession.Value);
                }
            }
        }

        /// <summary>
        /// Retrieves a collection of units for a given range of unit groups
        /// </summary>
        public IEnumerable<UnitDefinition> GetUnitsForUnitGroups(IEnumerable<Guid> unitGroupsIDs)
        {
            // The group ids are written to SYS_Temporary and joined on ud.UnitGroup. The base unit
            // criteria already carry the pick list join and the config pack filter.
            var criteria = GetUnitDefinitionCriteria("ud", "pl");

            var session = ServiceLocator.DirectSQLManager.CreateTemporarySession(unitGroupsIDs);
            criteria.AddJoin("inner join SYS_Temporary t on t.[Key] = ud.UnitGroup");
            criteria.AddWhere("t.[Session]", session);

            var result = ServiceLocator.DirectSQLManager.List<UnitDefinition>(criteria);
            // The temporary rows are removed after the list has been fetched.
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(session);

            return result;
        }

        /// <summary>
        /// Validates a unit definition
        /// </summary>
        public ValidationErrors ValidateUnitDefinition(UnitDefinition unitDefinition)
        {
            // A null unit, or a missing Units pick list group, throws instead of producing errors.
            // Every other check adds to the returned collection. The database uniqueness check
            // runs last, and only when nothing earlier failed.
            if (unitDefinition == null)
            {
                throw new CPMEx.ModelCPMException(CPMEx.ModelCPMException.ErrorType.NullMethodParameter, "Cannot validate unit definition as it is null");
            }

            var validationErrors = new ValidationErrors();

            if (string.IsNullOrEmpty(unitDefinition.Value))
            {
                validationErrors.Add(new ValidationError(UnitResources.PickListEmptyValue, ValidationStatus.Error));
            }

            if (string.IsNullOrEmpty(unitDefinition.Description))
            {
                validationErrors.Add(new ValidationError(UnitResources.PickListEmptyDescription, ValidationStatus.Error));
            }

            // The group is looked up after the value and description checks, so a missing group
            // throws even when those checks already found errors.
            var pickListGroup = GetUnitsGroupDefinition();
            if (pickListGroup == null)
            {
                throw new CPMEx.PickListCPMException(CPMEx.PickListCPMException.ErrorType.GroupNotFound, "Group not found : " + UnitCPM.UNITS_GROUP_NAME);
            }

            if (unitDefinition.uui_pickListGroupDefinition != pickListGroup.Id)
            {
                validationErrors.Add(new ValidationError(UnitResources.SystemErrorUnitPicklistGroupIsNotTheUnitsPickListGroupForThisProject, ValidationStatus.Error));
            }

            // The unit may have no group at all; when it names one, that group must exist.
            if (unitDefinition.uui_UnitGroup.HasValue && GetUnitGroup(unitDefinition.uui_UnitGroup.Value) == null)
            {
                validationErrors.Add(new ValidationError(
                    "uui_UnitGroup",
                    string.Format("UnitGroup not found for unit '{0}'.", unitDefinition.Value),
                    null,
                    ValidationStatus.Error));
            }

            // This reads the stored version of the unit from the database, bypassing the cache, to
            // detect a change of group. A new unit yields null and skips the usage check.
            SQLCriteria originalCriteria = GetUnitDefinitionCriteria("ud", "pl");
            originalCriteria.AddWhere("ud.Id", unitDefinition.Id);
            var originalUnitDefinition = ServiceLocator.DirectSQLManager.Load<UnitDefinition>(originalCriteria);

            // Applies only when the stored unit had a group and the new group differs, including
            // when it is cleared to null. For example, stored group A changed to B, with the unit
            // used as primary unit by two properties, adds two errors. A unit that had no group
            // can be assigned one freely.
            if (originalUnitDefinition != null && originalUnitDefinition.uui_UnitGroup.HasValue &&
                originalUnitDefinition.uui_UnitGroup != unitDefinition.uui_UnitGroup)
            {
                // Every property of every entity is scanned. Each property that uses this unit, as
                // primary or secondary unit, adds its own error.
                foreach (var entity in ServiceLocator.CPM.Model.GetAllEntities())
                {
                    foreach (
                        var property in
                            ServiceLocator.CPM.Model.GetPropertiesForEntity(entity)
                                .Where(
                                    property =>
                                        property.uui_unitDefinition == unitDefinition.Id ||
                                        property.uui_SecondaryUnitDefinition == unitDefinition.Id))
                    {
                        validationErrors.Add(new ValidationError(
                            "uui_UnitGroup",
                            string.Format(
                                "Unable to update UnitGroup for Unit '{0}'. Unit is used for property '{1}'.",
                                unitDefinition.Value, property), null, ValidationStatus.Error));
                    }
                }
            }

            // Skipping the uniqueness query for units that are already invalid also keeps a
            // duplicate message from being added to other failures.
            if (validationErrors.Count == 0)
            {
                validationErrors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(unitDefinition));
            }

            return validationErrors;
        }

        /// <summary>
        /// Adds a new Unit Definition
        /// </summary>
        public PickList AddUnitDefinition(string value, string description)
        {
            // Creates a unit in the Units group for the current project and passes it to the
            // overload below, which validates and saves it. A null value throws at Trim before any
            // lookup is made.
            var pickListGroup = GetUnitsGroupDefinition();

            if (pickListGroup == null)
            {
                throw new CPMEx.PickListCPMException(CPMEx.PickListCPMException.ErrorType.GroupNotFound, "Group not found : " + UnitCPM.UNITS_GROUP_NAME);
            }

            var pl = new UnitDefinition(value.Trim(), description, pickListGroup);
            pl.uui_Project = ServiceLocator.Manager.Project.CurrentProjectID;

            AddUnitDefinition(pl);

            return pl;
        }

        /// <summary>
        /// Adds a Unit Definition
        /// </summary>
        public void AddUnitDefinition(UnitDefinition unitDefinition)
        {
            // Trimming before validation means "  m " is checked and saved as "m", and a
            // whitespace-only value becomes empty and fails the empty-value check. A null Value
            // throws here.
            unitDefinition.Value = unitDefinition.Value.Trim();
            var validationErrors = ValidateUnitDefinition(unitDefinition);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBEx.HBValidationFailedException("Validation failed adding a unit definition", validationErrors);
            }

            // Reached only when validation reported no errors; otherwise
            // HBValidationFailedException carries the full error list.
            ServiceLocator.Persistance.Save(unitDefinition);
        }

        /// <summary>
        /// Updates a unit definition
        /// </summary>
        public void UpdateUnitDefinition(UnitDefinition unitDefinition)
        {
            // Same trim-then-validate order as adding. Validation also rejects a change of unit
            // group while any property still uses the unit.
            unitDefinition.Value = unitDefinition.Value.Trim();
            var validationErrors = ValidateUnitDefinition(unitDefinition);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBEx.HBValidationFailedException("Validation failed updating a unit definition", validationErrors);
            }

            ServiceLocator.Persistance.Update(unitDefinition);
        }

        /// <summary>
        /// Retrieves the Unit PickList Group definition.
        /// </summary>
        /// <returns>Unit PickListGroupDefinition, null if not able to retrieve</returns>
        public PickListGroupDefinition GetUnitsGroupDefinition(Guid? projectId = null)
        {
            // Finds the group by its fixed name within the config pack filter. More than one match
            // throws DuplicateGroupName, and no match returns null, which the add and validate
            // methods turn into GroupNotFound.
            var criteria = SQLCriteria.For<PickListGroupDefinition>();
            criteria.AddWhere("Name", UnitCPM.UNITS_GROUP_NAME);

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListGroupDefinition), criteria);
            var existing = ServiceLocator.DirectSQLManager.List<PickListGroupDefinition>(criteria);

            if (existing.Count > 1)
            {
                throw new CPMEx.PickListCPMException(CPMEx.PickListCPMException.ErrorType.DuplicateGroupName, "More than one group returned for name : " + UnitCPM.UNITS_GROUP_NAME);
            }

            if (existing.Count == 0)
            {
                return null;
            }

            return existing[0];
        }

        /// <summary>
        /// Adds the unit pick list group
        /// </summary>
        public void AddUnitPickListGroup()
        {
            // Creates the group only when the lookup finds none, so repeated calls do not add
            // duplicates.
            var pickListGroupDefintionUnit = ServiceLocator.CPM.Unit.GetUnitsGroupDefinition();

            if (pickListGroupDefintionUnit == null)
            {
                // The group gets a fixed KeyId, so every creation of it carries the same key.
                pickListGroupDefintionUnit = new PickListGroupDefinition(UnitCPM.UNITS_GROUP_NAME) { KeyId = new Guid("56C528F9-0CCA-E311-988B-000C2969CA23") };
                // The config pack id is assigned before saving, so the stored group belongs to the
                // current config pack.
                ServiceLocator.CPM.Manager.SetConfigPackId(pickListGroupDefintionUnit);
                ServiceLocator.Persistance.Save(pickListGroupDefintionUnit);
            }
        }

        public List<UnitDefinition> GetAllUnits()
        {
            // When the Units group is missing, no restrictions or ordering are added, and the
            // query lists every UnitDefinition with no config pack filter.
            var pickListGroupDefintionUnit = GetUnitsGroupDefinition();

            DetachedCriteria criteria = DetachedCriteria.ForEntityName("UnitDefinition");

            if (pickListGroupDefintionUnit != null)
            {
                criteria.Add(Restrictions.Eq("uui_pickListGroupDefinition", pickListGroupDefintionUnit.Id));
                criteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null));
                // Ordered by Value ascending.
                criteria.AddOrder(new Order("Value", true));
            }

            return (List<UnitDefinition>)ServiceLocator.Persistance.List<UnitDefinition>(criteria);
        }

        public IList<Guid> GetAllUnitIdsThatAreInUse()
        {
            // Returns the distinct ids of units that a property definition uses as primary or
            // secondary unit. Property definitions and pick list entries marked 'delete' are left
            // out, and the config pack filter is applied through the pick list alias.
            var criteria = SQLCriteria.For<Guid>();
            criteria.Sql = @"from CPM_UnitDefinition ud
                        inner join CPM_Picklist pl
                                on pl.Id = ud.Id
                        inner join CPM_PropertyDefinition pd
                                on (pd.UnitDefinition = ud.Id or pd.SecondaryUnitDefinition = ud.Id)
                        where (pd.sysAction is null or pd.sysAction != 'delete')
                        and (pl.sysAction is null or pl.sysAction != 'delete')";

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), criteria, "pl");

            // Only ud.Id is projected, so each row maps to a Guid instead of a full entity.
            criteria.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection("Id", "ud.Id"));
            criteria.IsDistinct = true;

            return ServiceLocator.DirectSQLManager.List<Guid>(criteria);
        }

        public List<UnitDefinition> GetUnitsByType(UnitType type)
        {
            // Filters the standard unit criteria by type and sorts by the pick list value.
            var criteria = GetUnitDefinitionCriteria("ud", "pl");

            criteria.AddWhere("ud.[Type]", type);
            criteria.AddOrder("pl.[Value] asc");

            var units = ServiceLocator.DirectSQLManager.List<UnitDefinition>(criteria);
            // The list is returned as is when it is already a List, and copied otherwise.
            return units as List<UnitDefinition> ?? units.ToList();
        }

        /// <summary>
        /// Validates a unit group 
        /// </summary>
        public ValidationErrors ValidateUnitGroup(UnitGroup unitGroup)
        {
            // Same shape as unit validation: a null group throws, a blank or whitespace name is an
            // error, and uniqueness is checked only when the name passed.
            if (unitGroup == null)
            {
                throw new CPMEx.ModelCPMException(CPMEx.ModelCPMException.ErrorType.NullMethodParameter, "Cannot validate unit group as it is null");
            }

            var validationErrors = new ValidationErrors();

            if (string.IsNullOrWhiteSpace(unitGroup.Name))
            {
                validationErrors.Add(new ValidationError("Name is required", ValidationStatus.Error));
            }

            if (validationErrors.Count == 0)
            {
                validationErrors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(unitGroup));
            }

            return validationErrors;
        }

        /// <summary>
        /// Adds a unit group
        /// </summary> 
        public void AddUnitGroup(UnitGroup unitGroup)
        {
            // The null-conditional trim keeps null name and description as null. "  Length " is
            // validated and saved as "Length", and a whitespace-only name becomes empty and fails
            // validation.
            unitGroup.Name = unitGroup.Name?.Trim();
            unitGroup.Description = unitGroup.Description?.Trim();

            var validationErrors = ValidateUnitGroup(unitGroup);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBEx.HBValidationFailedException("Validation failed adding a unit group", validationErrors);
            }

            ServiceLocator.Persistance.Save(unitGroup);
        }

        /// <summary>
        /// Updates a unit group
        /// </summary> 
        public void UpdateUnitGroup(UnitGroup unitGroup)
        {
            // Trimmed and validated the same way as when adding, before Update is called.
            unitGroup.Name = unitGroup.Name?.Trim();
            unitGroup.Description = unitGroup.Description?.Trim();

            var validationErrors = ValidateUnitGroup(unitGroup);
            if (validationErrors.HasValidationErrors)
            {
                throw new HBEx.HBValidationFailedException("Validation failed updating a unit group", validationErrors);
            }

            ServiceLocator.Persistance.Update(unitGroup);
        }

        /// <summary>
        /// Builds the conversion delegate anew on each call. Both units are looked up and checked
        /// even when fromValue is null, so an unknown unit throws before the null reaches the
        /// delegate, which then returns null.
        /// </summary>
        public decimal? ConvertUnits(decimal? fromValue, Guid fromUnitId, Guid toUnitId, int decimalPlaces)
        {
            return GetUnitConversionFunction(fromUnitId, toUnitId, decimalPlaces)(fromValue);
        }

        /// <summary>
        /// Resolves both ids through the cache-aware lookup and throws HBPersistanceException for
        /// either id that is not found.
        /// </summary>
        public Func<decimal?, decimal?> GetUnitConversionFunction(Guid fromUnitId, Guid toUnitId, int decimalPlaces)
        {
            var fromUnit = GetUnitDefinition(fromUnitId);
            var toUnit = GetUnitDefinition(toUnitId);

            if (fromUnit == null)
            {
                throw new HBEx.HBPersistanceException(string.Format("UnitDefinition not found for source unit '{0}'", fromUnitId));
            }

            if (toUnit == null)
            {
                throw new HBEx.HBPersistanceException(string.Format("UnitDefinition not found for target unit '{0}'", toUnitId));
            }

            return GetUnitConversionFunction(fromUnit, toUnit, decimalPlaces);
        }

        /// <summary>
        /// Checks both units in turn, then returns a delegate. The factors and offsets are copied
        /// into the delegate when it is created, so later edits to the units do not change a
        /// delegate that already exists.
        /// </summary>
        public Func<decimal?, decimal?> GetUnitConversionFunction(UnitDefinition fromUnit, UnitDefinition toUnit, int decimalPlaces)
        {
            if (fromUnit == null)
            {
                throw new HBEx.HBPersistanceException("Source unit must not be null");
            }

            if (toUnit == null)
            {
                throw new HBEx.HBPersistanceException("Target unit must not be null");
            }

            // The same unit returns the value unchanged and unrounded: 1.23456 stays 1.23456 even
            // with decimalPlaces 2.
            if (fromUnit.Id == toUnit.Id)
            {
                return delegate(decimal? d) { return d; };
            }

            // Both units must have a group and it must be the same one; a unit with no group
            // cannot be converted to any other unit.
            if (fromUnit.uui_UnitGroup == null || toUnit.uui_UnitGroup == null ||
                fromUnit.uui_UnitGroup != toUnit.uui_UnitGroup)
            {
                throw new HBEx.HBPersistanceException(
                    string.Format("Units '{0}' and '{1}' are not from the same unit group", fromUnit.Value, toUnit.Value));
            }

            // Factor and offset must both be set. A zero factor is rejected for both units, and
            // the target's factor is the divisor in the conversion.
            if (!fromUnit.ConversionToBaseFactor.HasValue || !fromUnit.ConversionToBaseOffset.HasValue ||
                fromUnit.ConversionToBaseFactor == 0.0M)
            {
                throw new HBEx.HBPersistanceException(
                    string.Format("Invalid unit conversion parameters for unit '{0}'", fromUnit.Value));
            }

            if (!toUnit.ConversionToBaseFactor.HasValue ||
                !toUnit.ConversionToBaseOffset.HasValue || toUnit.ConversionToBaseFactor == 0.0M)
            {
                throw new HBEx.HBPersistanceException(
                    string.Format("Invalid unit conversion parameters for unit '{0}'", toUnit.Value));
            }

            var fromFactor = fromUnit.ConversionToBaseFactor.Value;
            var fromOffset = fromUnit.ConversionToBaseOffset.Value;
            var toFactor = toUnit.ConversionToBaseFactor.Value;
            var toOffset = toUnit.ConversionToBaseOffset.Value;

            // The returned delegate can be reused for many values; it performs no further lookups.
            return delegate(decimal? fromValue)
            {
                return ConvertBetweenUnits(fromValue, fromFactor, fromOffset, toFactor, toOffset, decimalPlaces);
            };
        }

        /// <summary>
        /// Builds the unit projections from UnitDefinition under the unit alias, then overlays the
        /// PickList projections under the pick list alias. A column present in both is read from
        /// the pick list table, and pick-list-only columns are added. The result joins CPM_PickList
        /// on the shared Id and applies the UnitDefinition config pack filter to the pick list
        /// alias.
        /// </summary>
        private SQLCriteria GetUnitDefinitionCriteria(string unitsTableAlias, string picklistTableAlias)
        {
            var projections = ServiceLocator.DirectSQLManager.BuildProjectionsFromObject(typeof(UnitDefinition), SQLCriteria.For<UnitDefinition>(unitsTableAlias));

            foreach (var projPickList in ServiceLocator.DirectSQLManager.BuildProjectionsFromObject(typeof(PickList), SQLCriteria.For<PickList>(picklistTableAlias)))
            {
                var matching = projections.FirstOrDefault(p => p.Alias == projPickList.Alias);
                if(matching != null)
                {
                    matching.SQL = projPickList.SQL;
                }
                else
                {
                    projections.Add(projPickList);
                }
            }

            var criteria = SQLCriteria.For<UnitDefinition>(unitsTableAlias);
            // The default projections from For<UnitDefinition> are dropped so only the merged list
            // is selected.
            criteria.Projections.Clear();
            criteria.Projections.AddRange(projections);

            // The join uses the given aliases, so callers must refer to the same aliases in any
            // extra joins or conditions.
            criteria.AddJoin(string.Format("inner join CPM_PickList {0} on {0}.Id = {1}.Id", picklistTableAlias, unitsTableAlias));

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(UnitDefinition), criteria, picklistTableAlias);

            return criteria;
        }

        /// <summary>
        /// Converts in two steps through the base unit. For example, value 2 with factor 1000 and
        /// offset 0 gives base 2000; a target with factor 1 and offset 0 then gives 2000. Value 10
        /// with factor 1 and offset 273.15 gives base 283.15, which a target with factor 1 and
        /// offset 0 returns as 283.15. Decimal overflow throws OverflowException.
        /// </summary>
        private static decimal? ConvertBetweenUnits(decimal? valueInUnitOne, decimal unitOneToBaseFactor, decimal unitOneToBaseOffset, decimal unitTwoToBaseFactor, decimal unitTwoToBaseOffset, int decimalPlaces)
        {
            if (valueInUnitOne == null)
            {
                return null;
            }

            // firstly convert to the base unit, then from the base unit to the target unit
            var unitOneBaseValue = (valueInUnitOne.Value * unitOneToBaseFactor) + unitOneToBaseOffset;
            var unitTwoValue = (unitOneBaseValue - unitTwoToBaseOffset) / unitTwoToBaseFactor;

            // rounds to number of places
            return Math.Round(unitTwoValue, decimalPlaces);
        }
    }
}
