/*
 * Declares a persistence contract built on NHibernate types. Queries come in as DetachedCriteria
 * or entity type names and come back as counts, typed or untyped lists, single objects,
 * projections or SQL text. Entity arrays are saved, updated or deleted. Further members set up and
 * change mappings and schema, and report mapped tables, columns and discriminators by type or
 * entity name. It extends IDisposable and also declares Dispose itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Model;
using NHibernate;
using Cydaria.HolebaseSI.Model.Common.Validation;
using NHibernate.Criterion;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Mapping;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    public interface IHBPersistance : IDisposable
    {
        List<Guid> GetMappedProperties();
        List<Guid> GetMappedEntities();
        int Count<T>(DetachedCriteria detachedCriteria);
        int Count(string entityType);
        string GetSql(DetachedCriteria detachedCriteria);
        
        void HardDelete(params Cydaria.HolebaseSI.Model.Entity[] entities);
        
        void Delete(params Cydaria.HolebaseSI.Model.Entity[] entities);
        /// <summary>
        /// Takes one query string along with any number of dictionaries that map string keys to
        /// object values.
        /// </summary>
        void ExecuteUpdate(string query, params IDictionary<string, object>[] parameterTables);
        List<T> List<T>(DetachedCriteria detachedCriteria);
        List<T> List<T>(string entityType);
        IList<T> List<T>(string type, string idFeildName, Guid id);
        IList List(params DetachedCriteria[] detachedCriterias);
        /// <summary>
        /// Each tuple pairs a Type with its criteria, and the result is one untyped IList for all
        /// of them.
        /// </summary>
        IList List(params Tuple<Type, DetachedCriteria>[] detachedCriterias );
        IList<T> ListForProject<T>(string entityType);
        T Load<T>(DetachedCriteria detachedCriteria);
        T Load<T>(string type, Guid id);
        
        void Init();
        void LoadDynamicMapping();
        void LoadDynamicMapping(string name, params HierarchyEntityDefinition[] entities);

        void ResetSchema();
        void Save(Entity entity);
        void Save(Entity[] entites, int flushEvery);
        void Save(params Entity[] entites);
        void TruncateTable(string entityName);

        /// <summary>
        /// Delete and save entites.
        /// </summary>
        /// <param name="entites">The entites.</param>
        void Update(params Entity[] entites);
        void UpdateSchema();
        
        Guid GenerateGuidComb();
        void Dispose();
        IList<object> ListProjection(DetachedCriteria detachedCriteria);
        ValidationErrors ValidateFieldLengths(object data);
       
        IEnumerable<SQLColumnDetail> GetMappedPropertiesForType(string entityName);
        IEnumerable<SQLColumnDetail> GetMappedPropertiesForSavingType(Type t);
        IEnumerable<SQLColumnDetail> GetMappedPropertiesForType(Type t);
        string GetMappedTableNameForType(Type t);
        string GetMappedSuperClassTableNameForType(Type t);
        string GetMappedTableNameForType(string entityName);
        /// <summary>
        /// This follows the Try pattern: the bool reports the outcome, and C# requires all three
        /// out strings to be assigned on every normal return, so callers can read them either way.
        /// </summary>
        bool TryGetDiscriminatorColumnAndValue(Type t, out string discriminatorTableName, out string discriminatorColumn, out string discriminatorValue);
    }
}
