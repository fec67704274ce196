/*
 * Manages picklist groups, picklist entries, the links that bind a group to an entity property,
 * and picklist aliases, using NHibernate criteria and direct SQL through ServiceLocator services.
 * Most reads are narrowed by the config-pack filter and, for entries, by the picklist-set filter.
 * When EnableCache is on, lookups by id or name are answered from two in-memory lists, and most
 * add, update and delete methods keep those lists in step. The add, update and delete methods for
 * picklists and groups first run their matching Validate method and throw
 * HBValidationFailedException on errors. Other members validate CSV import tables, collect export
 * items with the symbols, line styles and documents they reference, and merge project-level copies
 * of a value into one config-pack picklist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

using NHibernate.Criterion;

using Cydaria.HoleBASESI.CoreResources;
using ValidationMessages = Cydaria.HoleBASESI.CoreResources.ValidationMessages;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Import.ImportFunctions;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Geology;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.QuickList;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using Cydaria.HolebaseSI.Model.ConfigurationPack.VectorSymbols;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Model;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Picklist
{
    /// <summary>
    /// Instance methods reach other managers through ServiceLocator, including calls back into this
    /// class via ServiceLocator.CPM.PickList, so both this instance's cache and the one behind that
    /// property affect results.
    /// </summary>
    public class PickListCPM
    {
        /// <summary>
        /// Holds the picklist rows matching the config-pack filter while EnableCache is on; it is
        /// empty while the cache is off. GetFromId(Guid), GetPickListsForGroup and GetFromKeyId
        /// read from it.
        /// </summary>
        private List<PickList> _pickListCache = new List<PickList>();
        /// <summary>
        /// Holds the group rows matching the config-pack filter while EnableCache is on.
        /// GetGroupDefinition(Guid) and GetPickListGroupByName read from it instead of querying.
        /// </summary>
        private List<PickListGroupDefinition> _pickListGroupCache = new List<PickListGroupDefinition>();

        /// <summary>
        /// These header names are also used as error keys in ValidatePickList and as projection
        /// names in GetBasicPicklistEntries. A change here affects all three uses.
        /// </summary>
        public const string CSV_HEADER_VALUE = "Value";
        public const string CSV_HEADER_DESCRIPTION = "Description";
        /// <summary>
        /// Any CSV column whose name starts with this text is treated as an alias column, so
        /// "Alias1" and "Alias 2" both count.
        /// </summary>
        public const string CSV_HEADER_ALIAS_PREFIX = "Alias";

        bool _enableCache = false;
        /// <summary>
        /// The setter has side effects. Setting it to true reloads both lists from the database,
        /// even if the cache is already on. Setting it to false empties them. Rows written by other
        /// code after a load are not seen until the property is set to true again.
        /// </summary>
        public bool EnableCache
        { 
            get
            {
                return _enableCache;
            }
            set
            {
                _enableCache = value;

                if(_enableCache)
                {
                    BuildCache();
                }
                else
                {
                    DeleteCache();
                }
            }
        }

        void DeleteCache()
        {
            _pickListCache.Clear();
            _pickListGroupCache.Clear();
        }

        /// <summary>
        /// Both lists are loaded with the same config-pack filter that the uncached queries use.
        /// The lists are replaced, not merged, so stale entries from an earlier load are dropped.
        /// </summary>
        void BuildCache()
        { 
            DetachedCriteria pickListCriteria = DetachedCriteria.For<PickList>();
            pickListCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            _pickListCache = ServiceLocator.Persistance.List<PickList>(pickListCriteria).ToList();

            DetachedCriteria pickListGroupCriteria = DetachedCriteria.For<PickListGroupDefinition>();
            pickListGroupCriteria.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            _pickListGroupCache = ServiceLocator.Persistance.List<PickListGroupDefinition>(pickListGroupCriteria).ToList();
        }
        

        public PickList[] GetPickListsForProperty(PropertyDefinition property)
        {
            return GetPickListsForProperty(property.EntityName, property.PropertyName);
        }

        /// <summary>
        /// Counts the picklist definitions for the property whose group passes the config-pack
        /// filter. The filter is applied through the group alias "PG", not the definition itself.
        /// The id prefix is stripped from the property name because definitions store the bare
        /// name.
        /// </summary>
        public bool ExistsFor(PropertyDefinition propertyDefinition)
        {
            string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName);

            DetachedCriteria c = DetachedCriteria.ForEntityName("PickListDefinition", "PD");
            c.CreateCriteria("PickListGroupDefinition", "PG");
            c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria("PG"));
            c.Add(Restrictions.Eq("PD.EntityName", propertyDefinition.EntityName));
            c.Add(Restrictions.Eq("PD.PropertyName", propertyName));
            return ServiceLocator.Persistance.Count<PickListDefinition>(c) > 0;
        }

        /// <summary>
        /// With the cache on, a group outside the cached config-pack scope returns null. With it
        /// off, the row is loaded directly by id and no config-pack filter is applied.
        /// </summary>
        public PickListGroupDefinition GetGroupDefinition(Guid id)
        {
            PickListGroupDefinition groupDefinition = null;
            if (EnableCache)
            {
                groupDefinition = _pickListGroupCache.FirstOrDefault(p => p.Id == id);
            }
            else
            {
               groupDefinition = ServiceLocator.DirectSQLManager.Load<PickListGroupDefinition>(id);                
            }
            return groupDefinition;
               
        }

        /// <summary>
        /// Name matching is exact in both paths. If several groups share the name, only the first
        /// is returned. GetGroupDefinition(string) throws in that case instead.
        /// </summary>
        public PickListGroupDefinition GetPickListGroupByName(string name)
        {
            PickListGroupDefinition group = null;
            
            if(EnableCache)
            {
                group = _pickListGroupCache.FirstOrDefault(p => p.Name == name);
            }
            else
            {
                DetachedCriteria c = DetachedCriteria.For<PickListGroupDefinition>();
                c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
                c.Add(Restrictions.Eq(ModelNames.GetPropertyName<PickListGroupDefinition>(g => g.Name), name));
                IList<PickListGroupDefinition> groups = ServiceLocator.Persistance.List<PickListGroupDefinition>(c);
                if (groups.Count > 0) group = groups[0];
            }
            return group;
        }

        /// <summary>
        /// Results are ordered by Name, ascending.
        /// </summary>
        public List<PickListGroupDefinition> GetPickListGroupDefinitionsForProject()
        {
            DetachedCriteria c = DetachedCriteria.ForEntityName("PickListGroupDefinition");
            c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());


            // When a config pack is selected, groups must additionally carry either a project id
            // or a config pack. This excludes rows that have neither.
            if (ServiceLocator.ConfigPackId != null)
            {
                c.Add(Restrictions.Or(Restrictions.IsNotNull(ModelNames.PROJECT_ID_PROPERTY_NAME),Restrictions.IsNotNull("uui_ConfigPack")));
            }

            c.AddOrder(new Order("Name", true));
            return (List<PickListGroupDefinition>)ServiceLocator.Persistance.List<PickListGroupDefinition>(c);

        }

        /// <summary>
        /// Every definition is validated with the uniqueness check skipped, and the first invalid
        /// one raises HBValidationFailedException. DeleteGroup, ValidateGroupForDelete and
        /// MergePickListFromProjects call this method, so a single invalid definition in the group
        /// also stops those operations.
        /// </summary>
        public List<PickListDefinition> GetPickListDefinitionsForGroup(PickListGroupDefinition group)
        {
            DetachedCriteria c = DetachedCriteria.ForEntityName("PickListDefinition");
            c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            c.Add(Restrictions.Eq("uui_pickListGroupDefinition", group.Id));
            IList<PickListDefinition> definitions = ServiceLocator.Persistance.List<PickListDefinition>(c);

            foreach (PickListDefinition picklistDef in definitions)
            {
                ValidationErrors errors = ValidatePickListDefinition(picklistDef, true);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Unable to load picklistDefinition : " + picklistDef.Id + ", as it is not valid", errors); 
                }
            }

            return definitions.ToList();
        }

        /// <summary>
        /// Looks up the single definition that binds this group to the property, matching on entity
        /// name, bare property name and group id. Returns null if none is found and throws
        /// DuplicatePickListDefinition if more than one is found.
        /// </summary>
        public PickListDefinition GetPickListDefinition(PickListGroupDefinition group, IPropertyDefinition property)
        {
            DetachedCriteria c = DetachedCriteria.For<PickListDefinition>();
            c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            c.Add(Restrictions.Eq(ModelNames.GetPropertyName<PickListDefinition>(d => d.EntityName), property.EntityName));
            c.Add(Restrictions.Eq(ModelNames.GetPropertyName<PickListDefinition>(d => d.PropertyName), ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName)));
            c.Add(Restrictions.Eq(ModelNames.GetPropertyName<PickListDefinition>(d => d.uui_pickListGroupDefinition), group.Id));
            IList<PickListDefinition> definitions = ServiceLocator.Persistance.List<PickListDefinition>(c);

            if(definitions.Count > 1)
            {
                throw new PickListCPMException(PickListCPMException.ErrorType.DuplicatePickListDefinition , "More than one picklist definition returned for group " + group + ", property : " + property);
            }

            if (definitions.Count == 1)
            {
                return definitions[0];
            }

            return null;
        }

        /// <summary>
        /// Finds the group bound to a property by joining groups to definitions in direct SQL. No
        /// match logs a warning and returns null. More than one distinct group raises
        /// DuplicatePickListDefinition.
        /// </summary>
        public PickListGroupDefinition GetGroupDefinition(PropertyDefinition propertyDefinition)
        {
            string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName);
                       
            SQLCriteria picklistCriteria = SQLCriteria.For<PickListGroupDefinition>("PG");
            // Because of DISTINCT, several definitions that point at the same group collapse into
            // one row. Only bindings to different groups count as duplicates.
            picklistCriteria.IsDistinct = true;

            picklistCriteria.Sql += "INNER JOIN CPM_PickListDefinition PD on PD.PickListGroupDefinition = PG.Id";
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListGroupDefinition), picklistCriteria, "PG");
            // The config-pack filter is appended once for the group alias and once for the
            // definition alias, so both rows must be in scope.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListGroupDefinition), picklistCriteria, "PD");

            picklistCriteria.AddWhere("PD.EntityName", propertyDefinition.EntityName);
            picklistCriteria.AddWhere("PD.PropertyName", propertyName);

            IList<PickListGroupDefinition> definitions = ServiceLocator.DirectSQLManager.List<PickListGroupDefinition>(picklistCriteria);
            PickListGroupDefinition group = null;
            
            if (definitions.Count > 1)
            {
                throw new PickListCPMException(PickListCPMException.ErrorType.DuplicatePickListDefinition, "More than one picklist definition returned for property : " + propertyDefinition); 
            }
            else if (definitions.Count == 0)
            {
                Log.Warning("No picklist definitions found for property : " + propertyDefinition);
            }
            else
            {
                group = definitions[0];
            }

            return group;
        }

        /// <summary>
        /// Always queries the database, regardless of the cache. Unlike GetPickListGroupByName, it
        /// throws DuplicateGroupName when two groups share the name.
        /// </summary>
        public PickListGroupDefinition GetGroupDefinition(string name)
        {
            DetachedCriteria c = DetachedCriteria.For<PickListGroupDefinition>();
            c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            c.Add(Restrictions.Eq(ModelNames.GetPropertyName<PickListGroupDefinition>(g => g.Name), name));
            IList<PickListGroupDefinition> definitions = ServiceLocator.Persistance.List<PickListGroupDefinition>(c);

            if (definitions.Count > 1)
            {
                throw new PickListCPMException(PickListCPMException.ErrorType.DuplicateGroupName, "More than on picklist group returned with name : " + name);
            }

            if (definitions.Count == 1)
            {
                return definitions[0];
            }

            return null;
        }

        /// <summary>
        /// forAllProjects swaps the config-pack and picklist-set filters for a plain soft-delete
        /// check, so entries from every project and set are returned. DeleteGroup uses this option.
        /// </summary>
        public PickList[] GetPickListsForGroup(PickListGroupDefinition group, bool forAllProjects = false)
        {
            PickList[] picklists = null;

            if (EnableCache)
            {
                // With the cache on, the result is filtered only by group id. forAllProjects, the
                // picklist-set filter and the Order/Value sort apply only to the SQL path.
                picklists = _pickListCache.Where(p => p.uui_pickListGroupDefinition == group.Id).ToArray();
            }
            else
            {
                SQLCriteria picklistCriteria = SQLCriteria.For<PickList>("p");
                if (!forAllProjects)
                {
                    ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), picklistCriteria, "p");
                    ServiceLocator.CPM.PickListSet.AddPicklistSetFilterSql(picklistCriteria, "p");
                }
                else
                {
                    // Rows are soft-deleted by setting sysAction to 'delete', so a null or any
                    // other value counts as live.
                    picklistCriteria.AddWhere("p.SysAction is null or p.sysAction != 'delete'");
                }

                picklistCriteria.AddWhere("p.PickListGroupDefinition", group.Id);
                // Sorts by the explicit Order column, then alphabetically by Value.
                picklistCriteria.AddOrder("p.[Order]");
                picklistCriteria.AddOrder("p.[Value]");
                picklists = ServiceLocator.DirectSQLManager.List<PickList>(picklistCriteria).ToArray();
            }
            return picklists;
        }


        /// <summary>
        /// Gets all project picklists from a config pack group - project groups are to support ihm
        /// so won't be picked up by the above version
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public PickList[] GetPickListsForGroupAndProjectCustomProperties(PickListGroupDefinition group)
        {
            DetachedCriteria c = DetachedCriteria.ForEntityName("PickList", "PickList");
            c.Add(Restrictions.Eq("PickList.uui_pickListGroupDefinition", group.Id));
            c.CreateCriteria("PickListGroupDefinition", "PickListGroupDefinition");
            c.CreateCriteria("PickListGroupDefinition.PickListDefinition", "PickListDefinition");

            // Only groups bound through a definition that carries a project id contribute entries.
            // This query applies neither the config-pack filter nor a soft-delete filter.
            c.Add(Restrictions.IsNotNull("PickListDefinition." + ModelNames.PROJECT_ID_PROPERTY_NAME));
            c.AddOrder(Order.Asc("PickList.Order"));
            c.AddOrder(Order.Asc("PickList.Value"));

            return ServiceLocator.Persistance.List<PickList>(c).ToArray();
        }

        /// <summary>
        /// Returns the quick-list link rows that point at this group. ValidateGroupForDelete uses
        /// them to block deletion and to name the quick lists involved.
        /// </summary>
        private QuickListGroupLinkDefinition[] GetPickListsForQuickLists(PickListGroupDefinition group)
        {
            DetachedCriteria c = DetachedCriteria.ForEntityName("QuickListGroupLinkDefinition", "QuickListGroupLinkDefinition");
            c.Add(Restrictions.Eq("PickListGuid", group.Id));
            return ServiceLocator.Persistance.List<QuickListGroupLinkDefinition>(c).ToArray();
        }

        /// <summary>
        /// Returns the live entries for a property, filtered by config pack and picklist set and
        /// ordered by Order then Value, as built by GetPicklistSqlCriteria.
        /// </summary>
        public PickList[] GetPickListsForProperty(string entityName, string propertyName)
        {
            SQLCriteria picklistCriteria = GetPicklistSqlCriteria("p", entityName, propertyName);
            return ServiceLocator.DirectSQLManager.List<PickList>(picklistCriteria).ToArray();
        }

        /// <summary>
        /// Returns each selectable text for a property: an entry's own value and each of its live
        /// aliases. Alias rows carry the Id of their parent picklist, so a match on alias text
        /// resolves to the same picklist as its value.
        /// </summary>
        public IList<PickListValue> GetPickListsWithAliases(string entityName, string propertyName)
        {
            // The first branch yields picklist values; the second yields alias values with the
            // alias's own Project and ConfigPack, so the outer filters on "t" judge an alias by
            // its own scope. UNION removes rows that are identical in every column.
            string sql = @"

from (

select p.Id, p.Value, p.Project, p.ConfigPack, p.sysAction, p.PickListGroupDefinition
from CPM_PickListDefinition d 
inner join CPM_PickList p on p.PickListGroupDefinition = d.PickListGroupDefinition
where d.EntityName = @entityName and d.PropertyName = @propertyName
and (p.sysAction != 'delete' or p.sysAction is null)

union

select p.Id, a.Value, a.Project, a.ConfigPack, p.sysAction, p.PickListGroupDefinition
from CPM_PickListDefinition d 
inner join CPM_PickList p on p.PickListGroupDefinition = d.PickListGroupDefinition
inner join CPM_PickListAlias a on a.PickList = p.Id
where d.EntityName = @entityName and d.PropertyName = @propertyName
and (p.sysAction != 'delete' or p.sysAction is null)
and (a.sysAction != 'delete' or a.sysAction is null)

) t 

where 1 = 1 
";
            SQLCriteria picklistCriteria = SQLCriteria.For<PickListValue>();
            picklistCriteria.Sql = sql;

            // Only Id and Value are projected into PickListValue. The other inner columns exist
            // only so the appended filters can refer to them.
            picklistCriteria.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection(ModelNames.GetPropertyName<PickListValue>(p => p.Id), "t.Id"));
            picklistCriteria.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection(ModelNames.GetPropertyName<PickListValue>(p => p.Value), "t.Value"));
            picklistCriteria.AddParameter("@entityName", entityName);
            picklistCriteria.AddParameter("@propertyName", ModelCPM.RemoveIdPrefixFromPropertyName(propertyName));
            // Both filters target the derived table alias "t", which exposes the Project,
            // ConfigPack, sysAction and PickListGroupDefinition columns they need.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), picklistCriteria, "t");
            ServiceLocator.CPM.PickListSet.AddPicklistSetFilterSql(picklistCriteria, "t");

            return ServiceLocator.DirectSQLManager.List<PickListValue>(picklistCriteria);
        }

        private SQLCriteria GetPicklistSqlCriteria(string picklistTableAlias, PropertyDefinition property)
        {
            return GetPicklistSqlCriteria(picklistTableAlias, property.EntityName, property.PropertyName);
        }

        /// <summary>
        /// Shared query builder for a property's entries. It joins the group and the binding
        /// definition, drops soft-deleted groups and definitions, applies the config-pack and set
        /// filters to the picklist alias, and sorts by Order then Value.
        /// </summary>
        private SQLCriteria GetPicklistSqlCriteria(string picklistTableAlias, string entityName, string propertyName)
        {
            // Definitions store property names without the id prefix, so the name is stripped
            // before being compared with PD.PropertyName.
            propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(propertyName);

            SQLCriteria picklistCriteria = SQLCriteria.For<PickList>(picklistTableAlias);
            // The alias is bracketed in the generated SQL, so the caller passes it without
            // brackets, as "p" rather than "[p]".
            picklistCriteria.AddJoin(string.Format("INNER JOIN CPM_PickListGroupDefinition PG on PG.Id = [{0}].PickListGroupDefinition", picklistTableAlias));
            picklistCriteria.AddWhere("PG.sysAction is null or PG.sysAction != 'delete'");
            picklistCriteria.AddJoin(string.Format("INNER JOIN CPM_PickListDefinition PD on PD.PickListGroupDefinition = [{0}].PickListGroupDefinition", picklistTableAlias));
            picklistCriteria.AddWhere("PD.sysAction is null or PD.sysAction != 'delete'");
            picklistCriteria.AddWhere("PD.EntityName", entityName);
            picklistCriteria.AddWhere("PD.PropertyName", propertyName);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), picklistCriteria, picklistTableAlias);
            ServiceLocator.CPM.PickListSet.AddPicklistSetFilterSql(picklistCriteria, picklistTableAlias);
            picklistCriteria.AddOrder(string.Format("[{0}].[Order]", picklistTableAlias));
            picklistCriteria.AddOrder(string.Format("[{0}].[Value]", picklistTableAlias));
            return picklistCriteria;
        }

        /// <summary>
        /// Throws PickListCPMException with NullItem for a null property. Otherwise it returns the
        /// property's entries projected to Id, Value and Description only.
        /// </summary>
        public IEnumerable<Transforms.BasicPicklist> GetBasicPicklistEntries(PropertyDefinition propertyDefinition)
        {
            if (propertyDefinition == null)
            {
                throw new PickListCPMException(PickListCPMException.ErrorType.NullItem, "propertyDefinition");
            }

            SQLCriteria picklistCriteria = GetPicklistSqlCriteria("p", propertyDefinition);
            // The first argument names the target member on BasicPicklist and the second gives the
            // SQL column, so the CSV header constants must match the member names.
            picklistCriteria.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection("Id", "p.Id"));
            picklistCriteria.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection(CSV_HEADER_VALUE, "p.Value"));
            picklistCriteria.Projections.Add(new Cydaria.HolebaseSI.Model.Persistance.SQLProjection(CSV_HEADER_DESCRIPTION, "p.Description"));
            return ServiceLocator.DirectSQLManager.List<Transforms.BasicPicklist>(picklistCriteria);
        }

        /// <summary>
        /// Validates the entry as new, then chooses one of three paths. An entry in the units group
        /// is stored as a UnitDefinition and the method returns early, without adding it to the
        /// cache. An entry whose value already exists as project-level copies is merged into them.
        /// Otherwise it is saved directly.
        /// </summary>
        public void AddPickList(PickList picklist)
        {
            ValidationErrors errors = ValidatePickListForInsert(picklist);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Unable to update picklist as failed validation", errors);
            }

            // This lookup follows validation, which already reports a missing group as an error,
            // so normally a group is found here.
            PickListGroupDefinition group = GetGroupDefinition(picklist.uui_pickListGroupDefinition);

            if(group == null)
            {
                Log.Error("Could not find picklist group with id : " + picklist.uui_pickListGroupDefinition + " for picklist : " + picklist);
            }

            if(group.Name == ServiceLocator.CPM.Unit.UnitsGroupName)
            {
                UnitDefinition unitDefinition = new UnitDefinition(picklist);
                ServiceLocator.CPM.Unit.AddUnitDefinition(unitDefinition);                
                return;
            }
            else if (ServiceLocator.CPM.PickList.GetProjectsWhichContainPickList(picklist).Count > 0)
            {
                // The merge inserts the entry's row itself, so no separate Save follows. A false
                // result means the merge transaction was rolled back.
                if (!ServiceLocator.CPM.PickList.MergePickListFromProjects(picklist))
                {
                    throw new PickListCPMException(PickListCPMException.ErrorType.Other, "Unable to merge picklist : " + picklist);
                }
            }
            else
            {
                ServiceLocator.Persistance.Save(picklist);
            }

            // Both the merge path and the direct save path add the entry to the cache; the units
            // path returned earlier.
            if(EnableCache)
            {
                _pickListCache.Add(picklist);
            }
            
        }

        /// <summary>
        /// Checks that the definition points at an existing property whose type is PickList. When
        /// skipUniqueCheck is false, it also runs the manager's uniqueness check.
        /// GetPickListDefinitionsForGroup skips the uniqueness check.
        /// </summary>
        public ValidationErrors ValidatePickListDefinition(PickListDefinition picklistDef, bool skipUniqueCheck = false)
        {
            ValidationErrors errors = new ValidationErrors();
            PropertyDefinition propDef = ServiceLocator.CPM.Model.GetProperty(picklistDef);

            if (propDef == null)
            {
                errors.Add(new ValidationError("System error, Could not find matching property definition"));
            }
            else
            {
                if (propDef.Type != DataType.PickList)
                {
                    errors.Add(new ValidationError("System error, Entity : " + propDef.EntityName + ", Property : " + propDef.PropertyName + ", does not have a pick list data type"));
                }

                // The uniqueness check runs only when the property was found.
                if(!skipUniqueCheck) errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(picklistDef));
            }

            return errors;
        }

        /// <summary>
        /// Basic checks shared by insert, update and delete. Value and Description must contain
        /// non-whitespace text. Throws PickListCPMException with NullItem for a null entry instead
        /// of returning an error.
        /// </summary>
        public ValidationErrors ValidatePickList(PickList pickList)
        {
            if(pickList == null)
            {
                throw new PickListCPMException(PickListCPMException.ErrorType.NullItem, "Cannot update picklist as passed picklist is null");
            }

            ValidationErrors errors = new ValidationErrors();
            if (string.IsNullOrWhiteSpace(pickList.Value))
            {
                errors.Add(CSV_HEADER_VALUE, ValidationMessages.CPM.PickListResources.PickListEmptyValue);
            }
            else
            {
                // Trims the entry's Value in place as a side effect, so "  Clay " becomes "Clay"
                // and the later duplicate checks and saves use the trimmed text.
                pickList.Value = pickList.Value.Trim();
            }

            if (string.IsNullOrWhiteSpace(pickList.Description))
            {
                errors.Add(CSV_HEADER_DESCRIPTION, ValidationMessages.CPM.PickListResources.PickListEmptyDescription);
            }

            return errors;
        }

        /// <summary>
        /// Runs in stages, each only if the earlier ones left no errors. First the basic checks;
        /// then existence by id, which throws InvalidId if the row is missing; then the in-use
        /// rule; then the group-level duplicate, alias, set, uniqueness and ownership checks.
        /// </summary>
        public ValidationErrors ValidatePickListForUpdate(PickList pickList)
        {
            ValidationErrors errors = ValidatePickList(pickList);

            if (!errors.HasValidationErrors)
            {
                PickList orgionalPicklist = GetFromId(pickList.Id);
                if (orgionalPicklist == null)
                {
                    throw new PickListCPMException(PickListCPMException.ErrorType.InvalidId, "Unable to update Picklist id : " + pickList.Id + ", as it does not already exist in database");
                }

                // Once stored records reference the entry, its Value cannot change. The
                // description and other fields may still be edited.
                if (ServiceLocator.Manager.Model.IsPickListInUse(pickList))
                {
                    if (pickList.Value != orgionalPicklist.Value)
                    {
                        errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.Value, ValidationMessages.CPM.PickListResources.PickListUsedInDatabase));
                    }
                }
            }

            if (!errors.HasValidationErrors)
            {
                PickListGroupDefinition group = GetGroupDefinition(pickList.uui_pickListGroupDefinition);

                if (group == null)
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.Group, ValidationMessages.CPM.PickListResources.PickListGroup));
                }
                else
                {
                    // The value comparison uses ==, so it is case-sensitive. Renaming to "clay"
                    // while another entry holds "Clay" is not caught here, unlike the
                    // case-insensitive check used on insert.
                    if (GetPickListsForGroup(group).FirstOrDefault(p => p.Value == pickList.Value && p.Id != pickList.Id) != null )
                    {
                        errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.Value , ValidationMessages.CPM.PickListResources.PickListSameValue ));
                    }

                    // A new value equal to an alias of any entry in the group is rejected. Alias
                    // text is compared exactly, including case.
                    PickListAlias existingAlias = GetPicklistAliases(group).FirstOrDefault(a => a.Value.Equals(pickList.Value));
                    if (existingAlias != null)
                    {
                        PickList otherPicklist = GetFromId(existingAlias.uui_PickList);
                        if(otherPicklist == null)
                        {
                            errors.Add(new ValidationError("Unable to load picklist for alias : " + existingAlias.Value));
                        }
                        else
                        {
                            errors.Add(new ValidationError(string.Format(ValidationMessages.CPM.PickListResources.AliasAlreadyUsedOnPicklist, pickList.Value, otherPicklist.Value)));
                        }
                    }

                    // Catches a config-pack entry with the same value that the current project's
                    // picklist set hides, which the group query above cannot return.
                    if (CheckForMatchingPickListInConfigPackButFilteredOutBySet(pickList))
                    {
                        errors.Add(new ValidationError(string.Format("Cannot update picklist '{0}' as a matching value already exists in the config pack but is not included in the picklist set", pickList.Value)));

                    }

                }

                // The uniqueness and ownership checks run even when the group was missing.
                errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(pickList));

                if(!ServiceLocator.CPM.Manager.CanEdit(pickList))
                {
                    errors.Add(new ValidationError("Cannot edit picklist as its owned by the config pack"));
                }
            }

            return errors;
        }

        /// <summary>
        /// The existence check runs even when the basic checks have failed, so a duplicate id
        /// always throws InvalidId rather than returning errors.
        /// </summary>
        public ValidationErrors ValidatePickListForInsert(PickList pickList)
        {
            ValidationErrors errors = ValidatePickList(pickList);


            PickList existingPickList = GetFromId(pickList.Id);
            if (existingPickList != null)
            {
                throw new PickListCPMException(PickListCPMException.ErrorType.InvalidId, "Unable to insert Picklist id : " + pickList.Id + ", as it already exist in database");
            }

            if (!errors.HasValidationErrors)
            {

                PickListGroupDefinition group = GetGroupDefinition(pickList.uui_pickListGroupDefinition);

                if (group != null)
                {
                    // Matching here ignores case under the current culture, so adding "clay" next
                    // to "Clay" is rejected.
                    if (GetPickListsForGroup(group).FirstOrDefault(p => p.Value.Equals(pickList.Value, StringComparison.CurrentCultureIgnoreCase)) != null)
                    {
                        errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.Value, ValidationMessages.CPM.PickListResources.PickListSameValue + " : '" + pickList.Value + "'"));
                    }

                    PickListAlias existingAlias = GetPicklistAliases(group).FirstOrDefault(a => a.Value.Equals(pickList.Value));
                    if (existingAlias != null)
                    {
                        PickList otherPicklist = GetFromId(existingAlias.uui_PickList);
                        if (otherPicklist == null)
                        {
                            errors.Add(new ValidationError("Unable to load picklist for alias : " + existingAlias.Value));
                        }
                        else
                        {
                            errors.Add(new ValidationError(string.Format(ValidationMessages.CPM.PickListResources.AliasAlreadyUsedOnPicklist, pickList.Value, otherPicklist.Value)));
                        }
                    }

                    if (CheckForMatchingPickListInConfigPackButFilteredOutBySet(pickList))
                    {
                        errors.Add(new ValidationError(string.Format("Cannot add picklist '{0}' as a matching value already exists in the config pack but is not included in the picklist set", pickList.Value)));

                    }

                }
                else
                {
                    errors.Add(new ValidationError("Could not find picklist group for picklist : " + pickList));
                }

                errors.AddRange(ServiceLocator.CPM.Manager.ValidateIsUnique(pickList));
            }

            return errors;
        }

        /// <summary>
        /// Validates the entry as an update, writes it through DirectSQLManager, then replaces the
        /// cached copy so the cache holds the same object the caller passed in.
        /// </summary>
        public void UpdatePickList(PickList picklist)
        {
            ValidationErrors errors = ValidatePickListForUpdate(picklist);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Unable to update picklist as failed validation", errors);
            }

            ServiceLocator.DirectSQLManager.Update(picklist);

            if(EnableCache)
            {
                // Removes and then re-adds, so an entry missing from the cache is still added.
                _pickListCache.RemoveAll(p => p.Id == picklist.Id);
                _pickListCache.Add(picklist);
            }
        }

        /// <summary>
        /// Returns errors when basic validation fails, when stored records reference the entry, or,
        /// for a unit, one error for each property that uses it.
        /// </summary>
        public ValidationErrors ValidatePickListForDelete(PickList pickList)
        {
            ValidationErrors errors = ValidatePickList(pickList);

            if (!errors.HasValidationErrors)
            {
                if(ServiceLocator.Manager.Model.IsPickListInUse(pickList))
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.PickListDeleteWithData));
                }

                // The group is looked up by the entry's group id; for a units entry, every
                // property using that unit produces its own error naming the field.
                if(GetGroupDefinition(pickList.uui_pickListGroupDefinition).Name == ServiceLocator.CPM.Unit.UnitsGroupName)
                {
                    foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetPropertiesByUnit(pickList))
                    {
                        errors.Add(new ValidationError("Unit is in-use on field : " + property));
                    }
                }
            }
            return errors;
        }

        
        /// <summary>
        /// Validation requires that no definitions bind the group, that no project custom
        /// properties use it and that no quick list links to it. The entries are then deleted,
        /// followed by any definitions and finally the group row.
        /// </summary>
        public void DeleteGroup(PickListGroupDefinition group)
        {
            ValidationErrors errors = ValidateGroupForDelete(group);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot delete group : " + group.Id + " as failed delete validation", errors);
            }

            // forAllProjects is true so that project-level entries in the group are deleted too.
            // Each DeletePickList call runs its own delete validation, so an entry that is in use
            // throws partway through the loop, after earlier entries have already been deleted.
            foreach(PickList picklist in GetPickListsForGroup(group, true))
            {
                DeletePickList(picklist);
            }
            
            foreach (PickListDefinition picklistDef in GetPickListDefinitionsForGroup(group))
            {
                ServiceLocator.Persistance.Delete(picklistDef);
            }

            ServiceLocator.Persistance.Delete(group);

            if(EnableCache)
            {
                _pickListGroupCache.RemoveAll(p => p.Id == group.Id);
            }
        }

        /// <summary>
        /// Deletes the two image documents attached to the entry, its picklist-set links and then
        /// the entry row, after delete validation passes. Documents and links are removed before
        /// the entry itself.
        /// </summary>
        public void DeletePickList(PickList pickList)
        {
            ValidationErrors errors = ValidatePickListForDelete(pickList);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Unable to delete picklist as failed validation", errors);
            }

            // Remove any attached documents.
            Document imageDocument = ServiceLocator.Manager.Document.GetDocument(pickList.Id, "PickList", DocumentType.objectImages);
            Document symbolDocument = ServiceLocator.Manager.Document.GetDocument(pickList.Id, "PickList", DocumentType.objectImagesSelected);

            if (imageDocument != null)
            {
                ServiceLocator.Manager.Document.DeleteDocument(imageDocument);
            }

            if (symbolDocument != null)
            {
                ServiceLocator.Manager.Document.DeleteDocument(symbolDocument);
            }

            // Removes the set links so that no picklist set keeps pointing at the deleted entry.
            ServiceLocator.CPM.PickListSet.DeletePicklistSetLinkDefinitionsForPicklist(pickList);

            ServiceLocator.Persistance.Delete(pickList);

            if (EnableCache)
            {
                _pickListCache.RemoveAll(p => p.Id == pickList.Id);
            }

        }

        /// <summary>
        /// Throws PickListCPMException with NullItem for a null group; otherwise the only rule is
        /// that Name must not be null or empty.
        /// </summary>
        public ValidationErrors ValidateGroup(PickListGroupDefinition group)
        {
            ValidationErrors errors = new ValidationErrors();

            if (group == null)
            {
                throw new PickListCPMException(PickListCPMException.ErrorType.NullItem,  "Cannot validate picklist group as passed group is null");
            }

            if (string.IsNullOrEmpty(group.Name))
            {
                errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.Name, ValidationMessages.CPM.PickListResources.PickListGroupName));
            }           

            return errors;
        }

        /// <summary>
        /// The three usage checks run only when the basic group checks pass. Any of them blocks the
        /// delete.
        /// </summary>
        public ValidationErrors ValidateGroupForDelete(PickListGroupDefinition group)
        {
            ValidationErrors errors = ValidateGroup(group);

            if (!errors.HasValidationErrors)
            {
                // GetPickListDefinitionsForGroup throws if any definition in the group is invalid,
                // so this check can raise an exception instead of adding an error.
                if (GetPickListDefinitionsForGroup(group).Count > 0)
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.PickListUsedInField));
                }
                
                if (GetPickListsForGroupAndProjectCustomProperties(group).Any())
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.PickListGroupUsedInProject));
                }

                // Builds a comma-separated list of quick-list names for the message. Repeated
                // links to the same quick list are listed once; for example, links to "Soils",
                // "Soils", "Rock" give "Soils, Rock".
                if (GetPickListsForQuickLists(group).Any())
                {
                    string usedLists = string.Empty;
                    foreach (QuickListGroupLinkDefinition quicklist in GetPickListsForQuickLists(group))
                    {
                        string name = ServiceLocator.CPM.QuickList.QuickListIdToName(quicklist.QuickListGuid);
                        if (String.IsNullOrEmpty(usedLists))
                        {
                            usedLists = name;
                        }
                        else if (!usedLists.Contains(name))
                        {
                            usedLists = usedLists + ", " + name;
                        }
                    }

                    errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.PickListGroupUsedInQuickList + "(s) : " + usedLists));
                }
            }

            return errors;
        }

        /// <summary>
        /// Group names must stay non-empty and unique, and a group may not be renamed to the
        /// reserved units group name.
        /// </summary>
        public ValidationErrors ValidateGroupForUpdate(PickListGroupDefinition group)
        {
            ValidationErrors errors = ValidateGroup(group);
            // The stored copy is loaded before validation, and through the cache when it is on; it
            // is used only to tell whether the name changed.
            PickListGroupDefinition orgionalGroup = GetGroupDefinition(group.Id);

            if (!errors.HasValidationErrors)
            {
                // The reserved-name rule applies only when the name actually changes and compares
                // names ignoring case. The existing units group can therefore keep its name, but
                // no other group can take it in any casing.
                if (orgionalGroup.Name != group.Name && group.Name.ToLower() == ServiceLocator.CPM.Unit.UnitsGroupName.ToLower())
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.Name, string.Format(ValidationMessages.CPM.PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }

                // Another group with the same exact name blocks the rename. Finding the group
                // itself by name does not.
                PickListGroupDefinition groupByName = GetPickListGroupByName(group.Name);
                if (groupByName != null && groupByName.Id != group.Id)
                {
                    errors.Add(new ValidationError("Picklist group with name : " + group.Name + " already exists"));
                }

            }

            return errors;
        }

        /// <summary>
        /// For a new group, any name equal to the units group name, ignoring case, is rejected, as
        /// is any exact match with an existing group name.
        /// </summary>
        public ValidationErrors ValidateGroupForInsert(PickListGroupDefinition group)
        {
            ValidationErrors errors = ValidateGroup(group);

            if (!errors.HasValidationErrors)
            {
                if (group.Name.ToLower() == ServiceLocator.CPM.Unit.UnitsGroupName.ToLower())
                {
                    errors.Add(new ValidationError(ValidationMessages.CPM.PickListResources.Name, string.Format(ValidationMessages.CPM.PickListResources.PicklistGroupNameUnits, ServiceLocator.CPM.Unit.UnitsGroupName)));
                }

                if (GetPickListGroupByName(group.Name) != null)
                {
                    errors.Add(new ValidationError("Picklist group with name : " + group.Name + " already exists"));
                }
            }

            return errors;
        }

        /// <summary>
        /// Validates the group as new, saves it, and adds it to the group cache when the cache is
        /// on.
        /// </summary>
        public void AddPickListGroup(PickListGroupDefinition group)
        {
            ValidationErrors errors = ValidateGroupForInsert(group);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot add pick list group as failed validation", errors);
            }
            ServiceLocator.Persistance.Save(group);
            if(EnableCache)
            {
                _pickListGroupCache.Add(group);
            }
        }

        /// <summary>
        /// Validates the group as an update, updates it, and swaps the cached copy for the
        /// passed-in object.
        /// </summary>
        public void UpdatePickListGroup(PickListGroupDefinition group)
        {
            ValidationErrors errors = ValidateGroupForUpdate(group);

            if (errors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Cannot update pick list group as failed validation", errors);
            }
            ServiceLocator.Persistance.Update(group);

            if(EnableCache)
            {
                _pickListGroupCache.RemoveAll(p => p.Id == group.Id);
                _pickListGroupCache.Add(group);
            }
        }

        /// <summary>
        /// Strips the id prefix before saving, because every lookup in this class compares
        /// definitions by the bare property name.
        /// </summary>
        public void AddPickListDefinition(PickListDefinition picklistDef)
        {
            picklistDef.PropertyName = ModelCPM.RemoveIdPrefixFromPropertyName(picklistDef.PropertyName);
            ServiceLocator.Persistance.Save(picklistDef);
        }

        /// <summary>
        /// Strips the id prefix again on update, so a definition edited with the prefixed name
        /// still matches lookups.
        /// </summary>
        public void UpdatePickListDefinition(PickListDefinition picklistDef)
        {
            picklistDef.PropertyName = ModelCPM.RemoveIdPrefixFromPropertyName(picklistDef.PropertyName);
            ServiceLocator.Persistance.Update(picklistDef);
        }

        /// <summary>
        /// Accepts a Guid or anything whose ToString is a GUID string. A null id, or text such as
        /// "abc" that does not parse, logs a debug message and returns null.
        /// </summary>
        public PickList GetFromId(object id)
        {
            if (id == null)
            {
                Log.Debug("null id passed to PickList - GetFromId");
                return null;
            }

            Guid parsedId;
            if (Guid.TryParse(id.ToString(), out parsedId))
            {
                return GetFromId(parsedId);
            }
            else
            {
                Log.Debug("none guid object passed to GetFromId : " + id);
            }

            return null;
        }

        /// <summary>
        /// Resolves a batch of picklist ids to their value, description and objectImages image for
        /// display. The ids are passed to SQL through a temporary session table instead of a
        /// parameter list.
        /// </summary>
        public IEnumerable<PropertyDefinitionDereference> GetPickLists(IEnumerable<Guid> ids)
        {
            // CreateTemporarySession stores the ids under a new session key; the query joins
            // SYS_Temporary on that key.
            var session = Cydaria.HolebaseSI.Manager.IOC.ServiceLocator.DirectSQLManager.CreateTemporarySession(ids);

            var results = new List<PropertyDefinitionDereference>();
            // Document contents live in a separate database, so its name is interpolated into the
            // query as a three-part name.
            var documentDatabase = Manager.IOC.ServiceLocator.Manager.DatabaseConnection.GetDocmentsDatabaseName();

            var query = new DirectSQLQuery($@"
                    select distinct pl.Id, pl.value, pl.description, d.Data FROM CPM_PickList pl 
                    INNER JOIN SYS_Temporary t ON t.[key] = pl.Id
                    LEFT JOIN SYS_DocumentObjectLink dol on dol.ObjectId = pl.Id
                    LEFT JOIN SYS_Document doc on doc.Id = dol.Document
                    LEFT JOIN [{documentDatabase}].dbo.Documents d on d.Id = doc.Id                    
                    WHERE t.session = @session
                    AND doc.Type = 'objectImages'                         
					AND (doc.sysAction != 'delete' or doc.sysAction is null)
					AND (pl.sysAction != 'delete' or pl.sysAction is null)
					AND (dol.sysAction != 'delete' or dol.sysAction is null)					
                ");

            query.AddParameter("@session", session);

            using (var reader = Manager.IOC.ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    Image image = null;
                    // Column 3 holds the image bytes. A DBNull leaves the image null; otherwise
                    // the bytes are decoded with Image.FromStream.
                    if (reader[3] != DBNull.Value)
                        image = Image.FromStream(new MemoryStream(reader[3] as byte[]));

                    var result = new PropertyDefinitionDereference
                    (
                        reader.GetGuid(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        image
                    );
                    results.Add(result);
                }

                reader.Close();
            }
            return results;
        }

        /// <summary>
        /// With the cache on, only cached entries can be found. With it off, the entry is loaded by
        /// id with no config-pack or set filter.
        /// </summary>
        public PickList GetFromId(Guid id)
        {
            PickList picklist = null;
            if (EnableCache)
            {
                picklist = _pickListCache.FirstOrDefault(p => p.Id == id);
            }
            else
            {
                picklist = ServiceLocator.DirectSQLManager.Load<PickList>(id);
            }
            return picklist;
        }

        /// <summary>
        /// Finds the entry with this exact Value among the property's entries. It scopes the
        /// config-pack and set filters to the property's own project and config pack rather than
        /// the current context.
        /// </summary>
        public PickList GetPickListFromValue(PropertyDefinition property, string value)
        {
            string propertyName = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

            SQLCriteria picklistCriteria = SQLCriteria.For<PickList>("P");
            picklistCriteria.AddJoin("INNER JOIN CPM_PickListGroupDefinition PG on PG.Id = P.PickListGroupDefinition");
            picklistCriteria.AddWhere("PG.sysAction is null or PG.sysAction != 'delete'");
            picklistCriteria.AddJoin("INNER JOIN CPM_PickListDefinition PD on PD.PickListGroupDefinition = P.PickListGroupDefinition");
            picklistCriteria.AddWhere("PD.sysAction is null or PD.sysAction != 'delete'");
            picklistCriteria.AddWhere("PD.EntityName", property.EntityName);
            picklistCriteria.AddWhere("PD.PropertyName", propertyName);
            picklistCriteria.AddWhere("P.Value", value);

            // Passing the property's uui_Project and uui_ConfigPack lets a property from another
            // project resolve against that project's picklists.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), picklistCriteria, "P", property.uui_Project, property.uui_ConfigPack);
            ServiceLocator.CPM.PickListSet.AddPicklistSetFilterSql(picklistCriteria, "P", property.uui_Project);

            return ServiceLocator.DirectSQLManager.Load<PickList>(picklistCriteria);
        }

        /// <summary>
        /// Finds the entry with this exact Value in a group, using the current context's
        /// config-pack and set filters. It has no definition join, so no property binding is
        /// required.
        /// </summary>
        public PickList GetPickListFromValue(PickListGroupDefinition group, string value)
        {
            SQLCriteria picklistCriteria = SQLCriteria.For<PickList>("p");
            picklistCriteria.AddWhere("p.PickListGroupDefinition", group.Id);
            picklistCriteria.AddWhere("p.[Value]", value);

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), picklistCriteria, "p");
            ServiceLocator.CPM.PickListSet.AddPicklistSetFilterSql(picklistCriteria, "p");            

            return ServiceLocator.DirectSQLManager.Load<PickList>(picklistCriteria);
        }

        /// <summary>
        /// Returns null when no entry matches the value, so callers can tell a missing value from a
        /// found one.
        /// </summary>
        public Guid? GetPickListIDFromValue(PropertyDefinition property, string value)
        {
            PickList picklist = GetPickListFromValue(property, value);
            if (picklist == null) return null;
            return picklist.Id;
        }

        /// <summary>
        /// Returns the in-scope entries that use the symbol in any of their four symbol slots.
        /// </summary>
        public IList<PickList> GetPickListsConectedToVectorSymbol(Guid symbolId)
        {
            SQLCriteria criteria = SQLCriteria.For<PickList>("p");
            // One parameter is created and referenced four times in the OR condition, so a single
            // value is bound for all four slots.
            string symbolIdParameter = criteria.AddParameter(symbolId);
            criteria.AddWhere(string.Format("p.VectorSymbol = {0} or p.VectorSymbolTop = {0} or p.VectorSymbolBase = {0} or p.VectorSymbolConnector = {0}", symbolIdParameter));

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), criteria, "p");
            ServiceLocator.CPM.PickListSet.AddPicklistSetFilterSql(criteria, "p");
            return ServiceLocator.DirectSQLManager.List<PickList>(criteria);
            
        }

        /// <summary>
        /// Maps each definition bound to the group to its property definition. No config-pack
        /// filter is applied, so bindings from every scope are included.
        /// </summary>
        public List<PropertyDefinition> GetPropertiesForGroup(PickListGroupDefinition group)
        {
            List<PropertyDefinition> properties = new List<PropertyDefinition>();

            DetachedCriteria c = DetachedCriteria.ForEntityName("PickListDefinition");
            c.Add(Restrictions.Eq("PickListGroupDefinition", group));
            IList<PickListDefinition> definitions = ServiceLocator.Persistance.List<PickListDefinition>(c);

            foreach (PickListDefinition def in definitions)
            {
                properties.Add(ServiceLocator.CPM.Model.GetProperty(def.EntityName, def.PropertyName));
            }

            return properties;
        }

        /// <summary>
        /// Deletes the property's definitions within the property's own project and config pack,
        /// which may differ from the current context.
        /// </summary>
        public void RemovePickListDefinitions(PropertyDefinition propertyDefinition)
        {
            DetachedCriteria c = DetachedCriteria.ForEntityName("PickListDefinition");
            c.Add(Restrictions.Eq("EntityName", propertyDefinition.EntityName));
            c.Add(Restrictions.Eq("PropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName)));
            // Passes null as the alias so the filter applies to the root criteria.
            c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria(null, propertyDefinition.uui_Project, propertyDefinition.uui_ConfigPack));

            IList<PickListDefinition> definitions = ServiceLocator.Persistance.List<PickListDefinition>(c);

            foreach (PickListDefinition def in definitions)
            {
                ServiceLocator.Persistance.Delete(def);
            }
        }

        /// <summary>
        /// Rebinds a property to a group. Existing definitions for the property in the current
        /// config-pack scope are deleted first, so after the save that scope holds one definition
        /// pointing at the new group.
        /// </summary>
        public void LinkGroupToProperty(PickListGroupDefinition group, PropertyDefinition propertyDefinition)
        {
            EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(propertyDefinition.uui_entityDefinition);

            DetachedCriteria c = DetachedCriteria.ForEntityName("PickListDefinition");
            c.Add(Restrictions.Eq("EntityName", propertyDefinition.EntityName));
            c.Add(Restrictions.Eq("PropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName)));

            c.Add(ServiceLocator.CPM.Manager.GetConfigPackFilterCriteria());
            IList<PickListDefinition> definitions = ServiceLocator.Persistance.List<PickListDefinition>(c);

            foreach (PickListDefinition picklistDef in definitions)
            {
                ServiceLocator.Persistance.Delete(picklistDef);
            }
            
            // Create the new picklist link.
            PickListDefinition propertyToPicklistDef = new PickListDefinition(
                    propertyDefinition.EntityName, ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName), group);
            // The new definition takes its project from the property's entity, so bindings for
            // project-level entities stay project-scoped.
            propertyToPicklistDef.uui_Project = entity.uui_Project;
            ServiceLocator.Persistance.Save(propertyToPicklistDef);
        }

        /// <summary>
        /// Renames the entity in every definition row in the config-pack scope, in a single UPDATE,
        /// so the bindings follow the renamed entity.
        /// </summary>
        public void HandleRenamedEntity(EntityDefinition originalEntity, EntityDefinition newEntity)
        {
            DirectSQLQuery q = new DirectSQLQuery(@"
    
                UPDATE CPM_PickListDefinition 
				    SET EntityName = @newEntityName				
				WHERE   EntityName = @oldEntityName				    

            ");

            q.AddParameter("@newEntityName", newEntity.EntityName);
            q.AddParameter("@oldEntityName", originalEntity.EntityName);
            // The config-pack filter is appended to the UPDATE's WHERE clause, so rows outside the
            // current scope keep the old name.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListDefinition), q);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
        }

        /// <summary>
        /// Rewrites both names in definitions that match the old entity and property. The id prefix
        /// is stripped from both old and new property names to match the stored form.
        /// </summary>
        public void HandleRenamedProperty(PropertyDefinition originalProperty, PropertyDefinition newProperty)
        {
            DirectSQLQuery q = new DirectSQLQuery(@"
    
                UPDATE CPM_PickListDefinition 
				    SET EntityName = @newEntityName,
				    PropertyName = @newPropertyName				
				WHERE   EntityName = @oldEntityName
				    AND PropertyName = @oldPropertyName

            ");


            q.AddParameter("@newEntityName", newProperty.EntityName);
            q.AddParameter("@newPropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(newProperty.PropertyName));
            q.AddParameter("@oldEntityName", originalProperty.EntityName);
            q.AddParameter("@oldPropertyName", ModelCPM.RemoveIdPrefixFromPropertyName(originalProperty.PropertyName));
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListDefinition), q);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
        }


        /// <summary>
        /// Exports the given groups with no id filter, so every entry of each group is included.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(params PickListGroupDefinition[] groups)
        {
            return GetExportItems(null, groups);
        }

        /// <summary>
        /// Builds the export set grouped by CLR type: groups and their entries first, then the
        /// vector symbols and geology line styles those entries reference, then the documents of
        /// groups and ordinary entries. The units group takes a separate path that exports
        /// UnitDefinition and UnitGroup items.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetExportItems(IEnumerable<Guid> picklistIdFilter, params PickListGroupDefinition[] groups)
        {
            HashSet<Guid> uniquePicklistIDs = null;
            // A null filter means no filtering. An empty filter is a real filter that matches
            // nothing, so only the groups and their documents are exported.
            if (picklistIdFilter != null)
            {
                uniquePicklistIDs = new HashSet<Guid>(picklistIdFilter);
            }

            // These four keys always exist, even when empty. UnitDefinition and UnitGroup keys are
            // added only when a units group is exported.
            Dictionary<Type, List<CPMEntity>> exportItems = new Dictionary<Type, List<CPMEntity>>();
            exportItems.Add(typeof(PickListGroupDefinition), new List<CPMEntity>());
            exportItems.Add(typeof(PickList), new List<CPMEntity>());
            exportItems.Add(typeof(VectorSymbol), new List<CPMEntity>());
            exportItems.Add(typeof(GeologyLineStyleDefinition), new List<CPMEntity>());

            List<PickList> picklistsExported = new List<PickList>();

            foreach (PickListGroupDefinition group in groups)
            {
                exportItems[typeof(PickListGroupDefinition)].Add(group);

                PickList[] picklists = null;

                // Unit entries are read through the unit manager, not GetPickListsForGroup, and
                // are stored under UnitDefinition, not PickList.
                if (group.Name == ServiceLocator.CPM.Unit.UnitsGroupName)
                {
                    if (!exportItems.ContainsKey(typeof(UnitDefinition)))
                    {
                        exportItems.Add(typeof(UnitDefinition), new List<CPMEntity>());
                    }

                    // The filter keeps only units whose ids are in the filter; for example, filter
                    // {A} over units {A, B} exports A only.
                    var units = ServiceLocator.CPM.Unit.GetAllUnits();
                    if (uniquePicklistIDs != null)
                    {
                        units = units.Where(u => uniquePicklistIDs.Contains(u.Id)).ToList();
                    }
                    picklists = units.ToArray();

                    exportItems[typeof(UnitDefinition)].AddRange(picklists);

                    // Find the associated unit groups.
                    if (!exportItems.ContainsKey(typeof(UnitGroup)))
                    {
                        // Unit groups are collected only the first time a units group appears, and
                        // the key is added only when at least one unit group is found.
                        IEnumerable<UnitGroup> unitGroups = ServiceLocator.CPM.Unit.GetUnitGroupsForUnits(picklists.Select(u => u.Id));
                        if(unitGroups.Count() > 0)
                        {
                            exportItems.Add(typeof(UnitGroup), new List<CPMEntity>());
                            exportItems[typeof(UnitGroup)].AddRange(unitGroups);
                        }
                    }                    
                }
                else
                {
                    IEnumerable<PickList> query = GetPickListsForGroup(group);
                    if (uniquePicklistIDs != null)
                    {
                        // The id filter is applied after the group's entries are read with the
                        // normal config-pack and set filters.
                        query = query.Where(p => uniquePicklistIDs.Contains(p.Id));
                    }
                    picklists = query.ToArray();
                    exportItems[typeof(PickList)].AddRange(picklists); 
                }
                
                // Entries from both paths are collected so that symbols and line styles referenced
                // by units are exported too.
                picklistsExported.AddRange(picklists);
            }

            // Find the vector symbols referenced.
            IList<VectorSymbol> symbols = GetVectorSymbolsForPickLists(picklistsExported);
            // Symbols are collected after the loop, across all groups, so a symbol shared by
            // several entries appears once.
            exportItems[typeof(VectorSymbol)].AddRange(symbols);

            // Fins the geology line styles referenced.
            var geoList = GetGeologyLineStylesForPickLists(picklistsExported);
            exportItems[typeof(GeologyLineStyleDefinition)].AddRange(geoList);

            // Document items are gathered from the groups and PickList items only, so images
            // attached to units are not included, and are merged into the same dictionary.
            Dictionary<Type, List<CPMEntity>> documentExportItems = GetDocumentExportItemsForPickListExportItems(exportItems);
            CPMImportFunctions.MergeExportDictionaries(exportItems, documentExportItems);

            return exportItems;
        }

        /// <summary>
        /// Collects document export items for the groups and ordinary entries. The dictionary must
        /// already contain PickListGroupDefinition and PickList keys, or the lookups throw.
        /// </summary>
        public Dictionary<Type, List<CPMEntity>> GetDocumentExportItemsForPickListExportItems(Dictionary<Type, List<CPMEntity>> exportItems)
        {
            List<CPMEntity> groupsAndPicklists = new List<CPMEntity>();
            groupsAndPicklists.AddRange(exportItems[typeof(PickListGroupDefinition)]);
            groupsAndPicklists.AddRange(exportItems[typeof(PickList)]);
            return ServiceLocator.Manager.Document.GetExportItems(groupsAndPicklists.ToArray());
        }

        /// <summary>
        /// Gathers the ids in all four symbol slots into a set, so each symbol is requested once
        /// however many entries or slots use it.
        /// </summary>
        public IList<VectorSymbol> GetVectorSymbolsForPickLists(IEnumerable<PickList> picklists)
        {
            HashSet<Guid> ids = new HashSet<Guid>();
            foreach (PickList picklist in picklists)
            {
                if (picklist.uui_VectorSymbol.HasValue)
                {
                    ids.Add(picklist.uui_VectorSymbol.Value);
                }
                if (picklist.uui_VectorSymbolBase.HasValue)
                {
                    ids.Add(picklist.uui_VectorSymbolBase.Value);
                }
                if (picklist.uui_VectorSymbolConnector.HasValue)
                {
                    ids.Add(picklist.uui_VectorSymbolConnector.Value);
                }
                if (picklist.uui_VectorSymbolTop.HasValue)
                {
                    ids.Add(picklist.uui_VectorSymbolTop.Value);
                }
            }

            return ServiceLocator.CPM.VectorSymbols.GetSymbols(ids);
        }

        /// <summary>
        /// Unlike the symbol lookup, ids are kept in a list, so an id used by several entries is
        /// passed more than once.
        /// </summary>
        public IEnumerable<GeologyLineStyleDefinition> GetGeologyLineStylesForPickLists(IEnumerable<PickList> pickLists)
        {
            IList<Guid> ids = new List<Guid>();
            foreach (PickList picklist in pickLists)
            {
                if (picklist.uui_GeologyLineStyleDefinition.HasValue)
                {
                    ids.Add(picklist.uui_GeologyLineStyleDefinition.Value);
                }
            }

            return ServiceLocator.CPM.Geology.GetGeologyLineStyleDefinitions(ids);
        }

        /// <summary>
        /// For a config-pack entry, returns the live projects that hold a project-level entry with
        /// the same value in the same group. A project-level entry returns an empty list without
        /// querying.
        /// </summary>
        public List<DynamicModel> GetProjectsWhichContainPickList(PickList pickList)
        {
            List<Guid> projectIds = new List<Guid>();
            List<DynamicModel> projects = new List<DynamicModel>();
            if (!pickList.uui_Project.HasValue)
            {
                DirectSQLQuery q = new DirectSQLQuery();
                // The join to COR_Project drops copies whose project has been soft-deleted.
                // DISTINCT lists each project once even when it holds several copies.
                q.Sql = @"

                    SELECT DISTINCT pl.Project
                    FROM CPM_PickList pl         
                    INNER JOIN COR_Project p on p.Id = pl.Project       
                    WHERE 
                        pl.Value = @plValue
                    AND
                        pl.PickListGroupDefinition = @plGroupId
                    AND
                        (pl.sysAction != 'delete' or pl.sysAction is null)
                    AND 
                        pl.Project is not null
                    AND 
						(p.sysAction != 'delete' or p.sysAction is null)

                ";

                q.AddParameter("@plValue", pickList.Value);
                q.AddParameter("@plGroupId", pickList.uui_pickListGroupDefinition);

                using( IDataReader reader = ServiceLocator.DirectSQLManager.ExecuteReader(q))
                {
                    while (reader.Read())
                    {
                        Guid id = reader.GetGuid(0);
                        projectIds.Add(id);
                    }
                }

                // Projects are loaded one by one after the reader is closed, so the reader is not
                // held open during those loads.
                foreach (Guid id in projectIds)
                {
                    DynamicModel project = ServiceLocator.Manager.Project.GetProject(id);
                    projects.Add(project);
                }
            }

            return projects;
        }

        /// <summary>
        /// Replaces every project-level copy of the entry's value in its group with a single
        /// config-pack entry carrying the passed-in id. The copies are soft-deleted, references to
        /// them are repointed to the new id, and the new entry is linked into the sets the old
        /// copies used. All statements run in one transaction. Returns false when the entry is
        /// project-level or the transaction fails.
        /// </summary>
        public bool MergePickListFromProjects(PickList pickList)
        {
            bool success = false;

            // Only a config-pack entry (no project) can absorb project copies; a project-level
            // entry is left as is and false is returned.
            if (!pickList.uui_Project.HasValue)
            {
                PickListGroupDefinition group = GetGroupDefinition(pickList.uui_pickListGroupDefinition);
                List<PickListDefinition> picklistDefs = GetPickListDefinitionsForGroup(group);
                List<PropertyDefinition> properties = new List<PropertyDefinition>();

                // The bound properties are read before the transaction opens. Their data columns
                // are repointed later, inside it.
                foreach(PickListDefinition def in picklistDefs)
                {
                    PropertyDefinition prop = ServiceLocator.CPM.Model.GetProperty(def);
                    properties.Add(prop);
                }

                // HBSQLTransaction on the main database supplies the IDbTransaction that every
                // statement on q runs under, so commit or rollback covers them all.
                using(HBSQLTransaction transaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
                {
                    IDbTransaction sqlTransaction = transaction.Transaction;
                    DirectSQLQuery q = new DirectSQLQuery(sqlTransaction);

                    try
                    {
                        // Parameters are added once to q and stay bound while q.Sql is replaced,
                        // so each later batch can use them.
                        q.AddParameter("@plValue", pickList.Value);
                        q.AddParameter("@plGroupId", pickList.uui_pickListGroupDefinition);
                        q.AddParameter("@userId", ServiceLocator.Manager.Auth.CurrentUserId);
                        q.AddParameter("@plId", pickList.Id);
                        q.AddParameter("@plDescription", pickList.Description);  
                        q.AddParameter("@configPackId", pickList.uui_ConfigPack);

                        // A new GUID in the name keeps concurrent merges from sharing a working
                        // table.
                        string table = "PLMerge_" + Guid.NewGuid().ToString();
                        string snapshotDatabase = ServiceLocator.Manager.DatabaseConnection.GetSnapshotDatabaseName();

                        // SELECT INTO creates the working table and fills it with the ids of the
                        // live project-level copies. Later batches read the ids from this table
                        // instead of repeating the filter.
                        q.Sql = string.Format(@"

                        SELECT pl.Id INTO [{0}]
                        FROM CPM_PickList pl                
                        WHERE 
                            pl.Value = @plValue
                        AND
                            pl.PickListGroupDefinition = @plGroupId
                        AND
                            pl.Project is not null
                        AND
                            (pl.sysAction != 'delete' or pl.sysAction is null)
                 
                    ", table);

                        ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);


                        // The batch soft-deletes the copies in the main and snapshot databases,
                        // inserts the new config-pack row with no project, and repoints unit
                        // references on property definitions. It then adds any missing
                        // CPM_UnitDefinition rows for entries of the group named 'Units', and
                        // links the new id into every picklist set that contained an old copy and
                        // still has a live entry in this group.
                        q.Sql = string.Format(@"

                        UPDATE CPM_PickList SET 
                            sysAction = 'delete',
                            sysActionDesc = 'PickListMerge',
                            sysUser = @userId
                        WHERE Id in
                        ( 
                            SELECT Id FROM [{0}]
                        );                    

                        UPDATE [{1}].dbo.CPM_PickList SET 
                            sysAction = 'delete',
                            sysActionDesc = 'PickListMerge',
                            sysUser = @userId
                        WHERE Id in
                        ( 
                            SELECT Id FROM [{0}]
                        );    

                        INSERT INTO [CPM_PickList]
                                   ([Id]
                                   ,[sysUser]
                                   ,[sysDate]               
                                   ,[sysActionDesc]
                                   ,[Snapshot]
                                   ,[Value]
                                   ,[Description]
                                   ,[PickListGroupDefinition]
                                   ,[Project]
                                   ,[ConfigPack])
                             VALUES
                                   (@plId
                                   ,@userId
                                   ,getdate()                               
                                   ,'PickListMerge' 
                                   ,null                              
                                   ,@plValue
                                   ,@plDescription
                                   ,@plGroupId
                                   ,null
                                   ,@configPackId);

                        UPDATE CPM_PropertyDefinition SET UnitDefinition  = @plId
                        WHERE UnitDefinition IN (
                            SELECT Id FROM [{0}]
                        );

                        INSERT INTO CPM_UnitDefinition (Id)
                        SELECT p.Id FROM CPM_PickList p
                        INNER JOIN CPM_PickListGroupDefinition g ON g.Id = p.PickListGroupDefinition
                        WHERE g.Name = 'Units'
                        and p.Id not in (SELECT Id From CPM_UnitDefinition);

                        INSERT INTO CPM_PickListSetLinkDefinition
                                    (Picklist,
                                     PicklistSetDefinition,
                                     ConfigPack)
                        select distinct @plId, p.PickListSetDefinition, @configPackId
                        from [{0}] as t
                        inner join CPM_PickList as pl
                                on t.Id = pl.Id
                        inner join COR_Project as p
                                on p.Id = pl.Project
                        inner join CPM_PickListSetLinkDefinition as pll
                                on p.PickListSetDefinition = pll.PickListSetDefinition
                        inner join CPM_PickList as pl2
                                on pll.PickList = pl2.Id
                        where (pll.sysAction is null or pll.sysAction != 'delete')
                        and (pl2.sysAction is null or pl2.sysAction != 'delete')
                        and pl2.PickListGroupDefinition = @plGroupId;
                    ", table, snapshotDatabase);                        
                    
                    // The soft-delete and the insert must come before the column updates below,
                    // which point data at the new id.
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);

                    // Each bound property's data column is rewritten from any old copy id to the
                    // new id, first in the main table and then in the snapshot table.
                    foreach (PropertyDefinition property in properties)
                    {                        
                        string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
                        string column = ModelCPM.RemoveIdPrefixFromPropertyName(property.PropertyName);

                        // The snapshot update runs only if that database has the column, checked
                        // through sys.columns, so a property with no snapshot column is skipped.
                        q.Sql = string.Format(@"

                            UPDATE [{1}] SET [{2}] = @plId
                            WHERE [{2}] in 
                            ( 
                                SELECT Id FROM [{0}]
                            );  

                            IF EXISTS (
                                select * FROM [{3}].sys.columns c
                                INNER JOIN [{3}].sys.Tables t on c.object_id = t.object_id
                                where t.Name = '{1}'
                                and c.Name = '{2}'
                            )
                            BEGIN
                                UPDATE [{3}].dbo.[{1}] SET [{2}] = @plId
                                WHERE [{2}] in 
                                ( 
                                    SELECT Id FROM [{0}]
                                );                          
                            END

                        ", table, tableName, column, snapshotDatabase);

                        ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);
                    }

                    // Dropping the working table inside the transaction means a rollback also
                    // removes it.
                    q.Sql = string.Format("DROP TABLE [{0}];",table);
                    ServiceLocator.DirectSQLManager.ExecuteNonQuery(q);

                    sqlTransaction.Commit();
                    success = true;
                }
                catch(Exception e)
                {
                    // EstimatedExecuteSQL is logged together with the exception, then the
                    // transaction is rolled back and the method returns false.
                    Log.Error("Error merging picklist : " + pickList + " query.EstimatedExecuteSQL : " + q.EstimatedExecuteSQL, e);
                    sqlTransaction.Rollback();
                }
            }
            }
            return success;         
        }

        /// <summary>
        /// For the current project, reports every non-static entity's PickList property that has no
        /// group, whose group lookup throws, or whose stored values include an id that no longer
        /// resolves to an entry.
        /// </summary>
        public ValidationErrors ValidateProjectPickLists()
        {
            ValidationErrors errors = new ValidationErrors();            

            string currentProjectId = ServiceLocator.Manager.Project.CurrentProject["ProjectID"].ToString();

            foreach (EntityDefinition entity in ServiceLocator.CPM.Model.GetAllEntities())
            {
                if (!entity.IsStatic)
                {
                    foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetPropertiesByType(entity, DataType.PickList))
                    {
                        PickListGroupDefinition group = null;
                        try
                        {
                            // GetGroupDefinition throws on duplicate bindings. The exception
                            // becomes an error for this property and checking moves on to the next
                            // property.
                            group = GetGroupDefinition(property);
                        }
                        catch(Exception e)
                        {
                            errors.Add(new ValidationError(property + " Error loading groups in project  " + currentProjectId + " - ex : " + e.Message));
                            continue;
                        }

                        if(group == null)
                        {
                            errors.Add(new ValidationError(property + " is missing a picklist group in project  " + currentProjectId));
                        }
                        else
                        {
                            bool validationProblems = false;
                            // Stops at the first unresolved value, so each property gets at most
                            // one invalid-values error.
                            foreach(var propertyValue in ServiceLocator.Manager.Model.GetDistinctValuesForProperty(property))
                            {
                                // Could be allowed to be null,
                                if(!string.IsNullOrEmpty(propertyValue))
                                {
                                    // A non-empty value that is not a GUID makes Guid.Parse throw,
                                    // and the exception is not caught here.
                                    Guid id = Guid.Parse(propertyValue);

                                    var picklist = GetFromId(id);
                                    if(picklist == null)
                                    {
                                        validationProblems = true;
                                        break;
                                    }
                                }
                            }

                            if(validationProblems)
                            {
                                errors.Add(new ValidationError(property + " has invalid picklists in project  " + currentProjectId));
                            }
                        }

                    }
                }
            }

            return errors;
            
        }

        /// <summary>
        /// Searches only the in-memory list. When the cache is off, the list has been cleared or
        /// never filled, so the result is null.
        /// </summary>
        public object GetFromKeyId(Guid key)
        {
            return _pickListCache.FirstOrDefault(p => p.KeyId == key);
        }

        /// <summary>
        /// Returns every alias row of the entry by its picklist id, with no config-pack or
        /// soft-delete filter.
        /// </summary>
        public IEnumerable<PickListAlias> GetPicklistAliases(PickList picklist)
        {
            DetachedCriteria criteria = DetachedCriteria.For<PickListAlias>()
                .Add(Restrictions.Eq(nameof(PickListAlias.uui_PickList), picklist.Id));

            return ServiceLocator.Persistance.List<PickListAlias>(criteria);
        }

        /// <summary>
        /// Returns the aliases of every entry in the group. Both the alias and its parent entry
        /// must pass the config-pack filter.
        /// </summary>
        public IEnumerable<PickListAlias> GetPicklistAliases(PickListGroupDefinition group)
        {
            SQLCriteria criteria = SQLCriteria.For<PickListAlias>("pa");
            criteria.AddJoin("INNER JOIN CPM_PickList p ON p.Id = pa.PickList");
            criteria.AddWhere("p.PicklistGroupDefinition", group.Id);

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListAlias), criteria, "pa");
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickListAlias), criteria, "p");

            return ServiceLocator.DirectSQLManager.List<PickListAlias>(criteria);
        }


        /// <summary>
        /// Compares the proposed aliases with those currently stored for the entry.
        /// </summary>
        public PickListAliasChanges GetPickListAliasChanges(PickList picklist, IEnumerable<PickListAlias> aliases)
        {
            return GetPickListAliasChanges(picklist, aliases, GetPicklistAliases(picklist));
        }

        public PickListAliasChanges GetPickListAliasChanges(PickList picklist, IEnumerable<string> aliases)
        {
            return GetPickListAliasChanges(picklist, aliases, GetPicklistAliases(picklist));
        }

        /// <summary>
        /// Wraps each proposed text in a new alias owned by the entry and stamped with the current
        /// config pack, then compares it like the object overload.
        /// </summary>
        public PickListAliasChanges GetPickListAliasChanges(PickList picklist, IEnumerable<string> aliases, IEnumerable<PickListAlias> knownAliases)
        {
            var aliasList = new List<PickListAlias>();

            PickListAlias alias = null;
            foreach (var entry in aliases)
            {
                alias = new PickListAlias();
                alias.Value = entry;
                alias.uui_PickList = picklist.Id;
                ServiceLocator.CPM.Manager.SetConfigPackId(alias);
                aliasList.Add(alias); 
            }

            return GetPickListAliasChanges(picklist, aliasList, knownAliases);
        }

        /// <summary>
        /// Compares by alias text only, so an alias whose text stays the same is kept even if other
        /// fields differ.
        /// </summary>
        public PickListAliasChanges GetPickListAliasChanges(PickList picklist, IEnumerable<PickListAlias> aliases, IEnumerable<PickListAlias> knownAliases)
        {
            // Set membership uses the default ordinal comparison, so "Sand" and "sand" are
            // different aliases here.
            HashSet<string> existingAliasValues = new HashSet<string>(knownAliases.Select(@alias => @alias.Value));

            Dictionary<string, PickListAlias> newAliases = new Dictionary<string, PickListAlias>();
            foreach (var newAlias in aliases)
            {
                // A repeated proposed text keeps the last object given for it.
                newAliases[newAlias.Value] = newAlias;
            }

            Dictionary<string, PickListAlias> currentAlises = new Dictionary<string, PickListAlias>();
            foreach (var alias in knownAliases)
            {
                currentAlises[alias.Value] = alias;
            }

            // Worked example: stored {A, B} and proposed {B, C}. The delete set becomes {A}, the
            // texts missing from stored become {C}, and B is left alone.
            HashSet<string> sameNamedChanges = new HashSet<string>(newAliases.Keys);
            HashSet<string> aliasesForDelete = new HashSet<string>(existingAliasValues.Where(existingAlias => !sameNamedChanges.Contains(existingAlias)));
            // After ExceptWith, only the texts that are proposed but not stored remain, despite
            // the variable's name.
            sameNamedChanges.ExceptWith(existingAliasValues);

            IEnumerable<PickListAlias> aliasesToRemove = knownAliases.Where(@alias => aliasesForDelete.Contains(@alias.Value));

            List<PickListAlias> aliasesToAdd = new List<PickListAlias>();
            PickListAlias addAlias = null;
            foreach (var newAlias in sameNamedChanges)
            {
                addAlias = newAliases[newAlias];
                aliasesToAdd.Add(addAlias);
            }

            // Delete holds stored alias objects; Add holds the new proposed objects.
            return new PickListAliasChanges()
            {
                Delete = aliasesToRemove,
                Add = aliasesToAdd
            };
        }

        /// <summary>
        /// Deletions are written only after validation passes. A null Add list reaches Save and
        /// throws.
        /// </summary>
        public void ApplyPickListChanges(PickList picklist, PickListAliasChanges changes)
        {
            // Validation runs on the aliases being added, or on an empty list when Add is null,
            // which still checks the entry's own value against other entries' aliases.
            ValidationErrors aliasErrors = null;
            
            if (changes.Add != null)
            {
                aliasErrors = ValidateAliases(picklist, changes.Add);
            }
            else
            {
                aliasErrors = ValidateAliases(picklist);
            }

            if (aliasErrors.HasValidationErrors)
            {
                throw new HBValidationFailedException("Unable to update picklist as failed validation", aliasErrors);
            }

            if (changes.Delete != null)
            {
                ServiceLocator.Persistance.Delete(changes.Delete.ToArray());
            }

            ServiceLocator.Persistance.Save(changes.Add.ToArray());
        }

        /// <summary>
        /// Reduces the alias objects to their texts and applies the text rules.
        /// </summary>
        public ValidationErrors ValidateAliases(PickList picklist, IEnumerable<PickListAlias> aliases)
        {
            IEnumerable<string> aliasesAsString = aliases.Select(@alias => @alias.Value);

            return ValidateAliases(picklist, aliasesAsString);
        }

        /// <summary>
        /// With no aliases to add, only the rule that the entry's value must not match another
        /// entry's alias can fail.
        /// </summary>
        public ValidationErrors ValidateAliases(PickList picklist)
        {
            return ValidateAliases(picklist, new List<string>());
        }

        /// <summary>
        /// Compares texts ignoring case through ToLower. Within the proposed list, the entry's own
        /// value, the group's other values and the group's other aliases must all be distinct.
        /// Errors are collected in a set, so identical messages appear once.
        /// </summary>
        public ValidationErrors ValidateAliases(PickList picklist, IEnumerable<string> aliases)
        {
            HashSet<string> aliasSet = new HashSet<string>();
            HashSet<string> errorMessages = new HashSet<string>();

            foreach (var alias in aliases)
            {
                // For example, proposing "Sand" and "sand" gives one duplicate error, raised on
                // the second.
                if (aliasSet.Contains(alias.ToLower()))
                {
                    errorMessages.Add(String.Format(ValidationMessages.CPM.PickListResources.EditPickListAliasesDuplicateInSameGroup, alias));
                }
                else
                {
                    aliasSet.Add(alias.ToLower());
                }
            }

            // An alias equal to the entry's own value, in any casing, is rejected.
            if (aliasSet.Contains(picklist.Value.ToLower()))
            {
                errorMessages.Add(String.Format(ValidationMessages.CPM.PickListResources.EditPickListAliasesAliasMatchesParent, picklist.Value));
            }

            PickListGroupDefinition group = ServiceLocator.CPM.PickList.GetGroupDefinition(picklist.uui_pickListGroupDefinition);

            // The entry itself is excluded so its own value and aliases are not counted as
            // clashes.
            IEnumerable<PickList> picklists = ServiceLocator.CPM.PickList.GetPickListsForGroup(group).Where(otherPicklist => otherPicklist.Id != picklist.Id);
            IEnumerable<PickListAlias> knownAliases = GetPicklistAliases(group);

            foreach (var otherPicklist in picklists)
            {
                if (aliasSet.Contains(otherPicklist.Value.ToLower()))
                {
                    errorMessages.Add(String.Format(ValidationMessages.CPM.PickListResources.EditPickListAliasesDuplicateInSameGroupValue, otherPicklist.Value));
                }

                // Existing aliases of other entries are checked twice: against the proposed
                // aliases, and against the entry's own value.
                foreach (var newAlias in knownAliases.Where(a => a.uui_PickList == otherPicklist.Id))
                {
                    if (aliasSet.Contains(newAlias.Value.ToLower()))
                    {
                        errorMessages.Add(String.Format(ValidationMessages.CPM.PickListResources.EditPickListAliasesDuplicateInSameGroupAlias, newAlias.Value, otherPicklist.Value, picklist.Value));
                    }

                    if (picklist.Value.ToLower().Equals(newAlias.Value.ToLower()))
                    {
                        errorMessages.Add(String.Format(ValidationMessages.CPM.PickListResources.EditPickListAliasesDuplicateInSameGroupValue, newAlias.Value, otherPicklist.Value));
                    }
                }
            }

            ValidationErrors errors = new ValidationErrors();

            // Each distinct message becomes an error with no field key.
            foreach (string errorMessage in errorMessages)
            {
                AddValidationResult(errors, errorMessage);
            }

            return errors;
        }

        /// <summary>
        /// Finds the live groups that contain the given entries. The ids are written as Temporary
        /// rows under a new session key, and the query joins on them.
        /// </summary>
        public IEnumerable<PickListGroupDefinition> GetGroupsForPicklists(IEnumerable<Guid> picklists)
        {
            Guid session = Guid.NewGuid();
            List<Temporary> temps = new List<Temporary>(picklists.Select(picklist => new Temporary(picklist, session)));

            try
            {
                // The ids are saved inside the try, so the finally block removes them even if the
                // query fails.
                ServiceLocator.Persistance.Save(temps.ToArray());
                
                SQLCriteria criteria = SQLCriteria.For<PickListGroupDefinition>("g");
                criteria.Sql = @"from [CPM_PicklistGroupDefinition] [g]
                             inner join [CPM_Picklist] picklist on [picklist].[PicklistGroupDefinition] = [g].[Id]
                             inner join [SYS_Temporary] temporary on [temporary].[Key] = [picklist].[Id] and [temporary].[session] = @session
                             where ([picklist].[sysAction] <> 'delete' or [picklist].[sysAction] is null) 
                                and ([g].[sysAction] <> 'delete' or [g].[sysAction] is null)";

                criteria.AddParameter("@session", session);
                // DISTINCT returns each group once when several of the ids belong to it.
                criteria.IsDistinct = true;

                return ServiceLocator.DirectSQLManager.List<PickListGroupDefinition>(criteria);
            }
            catch (Exception exc)
            {
                // Any failure, including one from saving the temporary rows, is rethrown as
                // PickListCPMException with the original exception as its cause.
                throw new PickListCPMException(PickListCPMException.ErrorType.Other, "Cannot get picklist groups for picklists", exc);
            }
            finally
            {
                ServiceLocator.DirectSQLManager.DeleteTemperaryItems(session);
            }
        }

        /// <summary>
        /// Loads the entries for the given ids that pass the config-pack filter, passing the ids
        /// through a temporary session table. No picklist-set filter is applied.
        /// </summary>
        public IList<PickList> GetPickListsFromIDs(IEnumerable<Guid> pickListIDs)
        {
            Guid session = Manager.IOC.ServiceLocator.DirectSQLManager.CreateTemporarySession(pickListIDs);
            SQLCriteria c = SQLCriteria.For<PickList>("p");
            c.AddJoin("inner join SYS_Temporary as t on t.[Key] = p.Id");
            c.AddWhere("t.[Session]", session);
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(PickList), c, "p");
            var pickLists = ServiceLocator.DirectSQLManager.List<PickList>(c);
            // The temporary rows are removed after the list has been read.
            ServiceLocator.DirectSQLManager.DeleteTemperaryItems(session);
            return pickLists;
        }

        /// <summary>
        /// Checks a CSV import table. It reports missing Value and Description headers or an empty
        /// table, and when neither occurs, checks each row for missing values and for alias text
        /// repeated anywhere in the table.
        /// </summary>
        public ValidationErrors ValidatePicklistCsvDataTable(DataTable dataTable)
        {
            ValidationErrors errors = new ValidationErrors();
            var columnNames = new HashSet<string>(dataTable.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            // Alias columns are found by name prefix, so the table may have any number of them.
            IList<string> aliasesColumnNames = columnNames.Where(column => column.StartsWith(CSV_HEADER_ALIAS_PREFIX)).ToList();

            ValidateHeaderPresence(errors, columnNames, CSV_HEADER_VALUE);
            ValidateHeaderPresence(errors, columnNames, CSV_HEADER_DESCRIPTION);

            if (dataTable.Rows.Count == 0)
            {
                AddValidationResult(errors, ValidationMessages.CPM.PickListResources.PickListCsvNoEntries);
            }

            // Row checks run only when the headers exist and the table has rows, so the row
            // lookups by header name cannot fail.
            if (errors.Count == 0)
            {
                var aliases = new HashSet<string>();
                string tempValue = null;
                string aliasValue = null;
                DataRow row = null;
                for (int counter = 0; counter < dataTable.Rows.Count; counter++)
                {
                    row = dataTable.Rows[counter];
                    tempValue = row[CSV_HEADER_VALUE].ToString();
                    string description = row[CSV_HEADER_DESCRIPTION].ToString();

                    // The row index passed to the message starts at zero.
                    LogMissingValue(errors, CSV_HEADER_VALUE, tempValue, counter);
                    LogMissingValue(errors, CSV_HEADER_DESCRIPTION, description, counter);

                    foreach (var aliasColumnName in aliasesColumnNames)
                    {
                        aliasValue = row[aliasColumnName].ToString();
                        // Blank alias cells are skipped, so rows may have different numbers of
                        // aliases.
                        if (string.IsNullOrWhiteSpace(aliasValue))
                        {
                            continue;
                        }

                        // The seen set spans all rows and alias columns, and matching is
                        // case-sensitive. The same alias on two rows is an error, but "Sand" and
                        // "sand" are not.
                        if (aliases.Contains(aliasValue))
                        {
                            AddValidationResult(errors, String.Format(ValidationMessages.CPM.PickListResources.PickListCsvDuplicateAlias, aliasValue, counter));
                        }
                        else
                        {
                            aliases.Add(aliasValue);
                        }
                    }
                }
            }

            // Errors are also written to the log before being returned.
            if(errors.Count > 0)
            {
                Log.ValidationError("CSV File Validation", errors);
            }

            return errors;
        }

        /// <summary>
        /// Wraps a message as a ValidationError with no field key.
        /// </summary>
        private static void AddValidationResult(ValidationErrors validationResult, string message)
        {
            validationResult.Add(new ValidationError(message));
        }

        /// <summary>
        /// Adds an error when the cell is empty or whitespace, naming the column and the zero-based
        /// row.
        /// </summary>
        private static void LogMissingValue(ValidationErrors validationErrors, string column, string tempValue, int rowCycle)
        {
            if (string.IsNullOrWhiteSpace(tempValue))
            {
                AddValidationResult(validationErrors, String.Format(ValidationMessages.CPM.PickListResources.PickListCsvColumnMissing, column, rowCycle));
            }
        }

        /// <summary>
        /// Uses the same message format as the missing-value check but passes only the header.
        /// </summary>
        private static void ValidateHeaderPresence(ValidationErrors validationErrors, HashSet<String> columnNames, string header)
        {
            if (!columnNames.Contains(header))
            {
                AddValidationResult(validationErrors, String.Format(ValidationMessages.CPM.PickListResources.PickListCsvColumnMissing, header));
            }
        }

        /// <summary>
        /// Returns true when the current project uses a config pack and a picklist set, and the
        /// config pack holds another live, non-project entry in the same group with the same value
        /// that the set does not link. The insert and update checks use this to reject a value that
        /// exists but is hidden by the set.
        /// </summary>
        private bool CheckForMatchingPickListInConfigPackButFilteredOutBySet(PickList picklist)
        {
            bool matchScore = false;

            if (Manager.IOC.ServiceLocator.Manager.Project.HasCurrentProject)
            {
                var project = Manager.IOC.ServiceLocator.Manager.Project.CurrentProject;
                var configPackId = project.Get<Guid?>("uui_ConfigPack");
                var pickListSetId = project.Get<Guid?>("uui_PickListSetDefinition");

                // With no current project, or a project lacking either id, the check is skipped
                // and false is returned.
                if (configPackId.HasValue && pickListSetId.HasValue)
                {
                    // The LEFT JOIN keeps only set links for this set and config pack that are not
                    // project-level and not deleted. Testing pll.Id is null then leaves only
                    // entries the set does not include.
                    var query = new DirectSQLQuery(@"select count(p.Id)
                          from CPM_Picklist as p
                          left join CPM_PickListSetLinkDefinition as pll
                                 on pll.PickList = p.Id
                                and pll.PicklistSetDefinition = @pickListSet
                                and pll.ConfigPack = @configPack
                                and pll.Project is null
                                and (pll.sysAction is null or pll.sysAction != 'delete')
                          where p.PickListGroupDefinition = @picklistGroup
                          and p.[Value] = @picklistValue
                          and p.Id != @picklistId
                          and p.ConfigPack = @configPack
                          and p.Project is null
                          and (p.sysAction is null or p.sysAction != 'delete')
                          and pll.Id is null");

                    query.AddParameter("@configPack", configPackId.Value);
                    query.AddParameter("@pickListSet", pickListSetId.Value);
                    query.AddParameter("@picklistGroup", picklist.uui_pickListGroupDefinition);
                    query.AddParameter("@picklistValue", picklist.Value);
                    query.AddParameter("@picklistId", picklist.Id);

                    // ExecuteScalar returns the count, so any positive count means a hidden match
                    // exists.
                    matchScore = Convert.ToInt32(Manager.IOC.ServiceLocator.DirectSQLManager.ExecuteScalar(query)) > 0;
                }
            }

            return matchScore;
        }
    }
}
