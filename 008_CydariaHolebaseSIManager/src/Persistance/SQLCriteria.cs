/*
 * Builds the FROM part of a direct SQL query for a mapped type or a configured entity, and renders
 * the full statement by putting a SELECT list built from its projections in front of the inherited
 * SQL. Instances come only from the static For and ForEntity factories. Their private constructors
 * look up the table name through ServiceLocator and set Sql to "FROM table [alias] ".
 * JoinSuperClass can then add an INNER JOIN on Id to the parent table, using the type and alias
 * stored at construction, so it relies on a criteria created from a type.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Persistance;
using NHibernate.Criterion;
using NHibernate.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    [Serializable]
    public class SQLCriteria : DirectSQLQuery, IDirectSQLQuery
    {
        /// <summary>
        /// Alias of the base table; it stays null when For&lt;T&gt;() without an alias was used,
        /// which makes JoinSuperClass join by table name instead.
        /// </summary>
        public string TableAlias { get; set; }

        private string _entitiyName;

        /// <summary>
        /// Appended to TableAlias to name the joined super table, so alias "h" gives "hSuper" and
        /// both tables can appear in one query without a name clash.
        /// </summary>
        public const string SUPER_CLASS_ALIAS_SUFFIX = "Super";
        public bool IsDistinct { get; set; } //Very helpful if we are joining with child table for where id in clauses

        public List<SQLProjection> Projections => _projections;

        public int Top { get; set; }

        /// <summary>
        /// Projections, IsDistinct and Top are all passed to BuildSelectStatment, and the list it
        /// returns follows "SELECT " directly; the base estimate supplies the text that comes after
        /// it.
        /// </summary>
        public override string EstimatedExecuteSQL
        {
            get
            {
                string projections = ServiceLocator.DirectSQLManager.BuildSelectStatment(Projections, IsDistinct, Top);
                return "SELECT " + projections + base.EstimatedExecuteSQL;
            }
        }

        public string EntitiyName => _entitiyName;

        private Type _type;
        /// <summary>
        /// Set from typeof(T) by the type constructors and left null by ForEntity; JoinSuperClass
        /// looks up the super table from this value.
        /// </summary>
        public Type ReturnType { get => _type; set => _type = value; }

        private List<SQLProjection> _projections = new List<SQLProjection>();

        /// <summary>
        /// Creates a new SQL critieria, there is no default constructor, use the static methods For
        /// </summary>
        private SQLCriteria()
        {
        }

        /// <summary>
        /// Used internally to create a new criteria from generic eg SQLCriteria<User>.
        /// </summary>
        /// <param name="t">Type t can be resolved into a table name</param>
        private SQLCriteria(Type t)
        {
            this._type = t;
            // When the type has no mapped table, Sql is never set here. The trailing space keeps
            // text that is appended to Sql later separate from the alias.
            string tableName = ServiceLocator.Persistance.GetMappedTableNameForType(t);
            if (tableName != null)
            {
                Sql = "FROM " + tableName + " ";
            }
        }


        /// <summary>
        /// Used internally to create a new criteria from generic eg SQLCriteria<User, U> providing it with a table alias
        /// </summary>
        /// <param name="t">Type t can be resolved into a table name</param>
        /// <param name="alias">The table alias to use</param>
        private SQLCriteria(Type t, string alias)
        {
            this._type = t;
            this.TableAlias = alias;
            string tableName = ServiceLocator.Persistance.GetMappedTableNameForType(t);
            if (tableName != null)
            {
                Sql = "FROM " + tableName + " " + alias + " ";
            }
        }

        /// <summary>
        /// Used internally to create a new criteria for an entity defined in CPM providing it with a table alias
        /// </summary>
        /// <param name="entityName">An entity name as defined in CPM</param>
        /// <param name="alias">The table alias to use</param>
        private SQLCriteria(string entityName, string alias)
        {
            this.TableAlias = alias;
            this._entitiyName = entityName;
            // An unknown entity name leaves Sql unset instead of throwing.
            EntityDefinition entityDef = ServiceLocator.CPM.Model.GetEntity(entityName);
            if (entityDef != null)
            {
                Sql = "FROM " + entityDef.TableName + " " + TableAlias + " ";
                PropertyDefinition[] properties = ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDef);

                List<PropertyDefinition> customProperies = new List<PropertyDefinition>();

                // At most three joins are added: the first custom property with a config-pack id,
                // the first with a project id, and the first with neither. FirstOrDefault gives
                // null when a kind is missing, and those nulls are filtered out before joining.
                customProperies.Add(properties.Where(p => p.IsCustom && ((CPMEntity)p).uui_ConfigPack.HasValue).FirstOrDefault());
                customProperies.Add(properties.Where(p => p.IsCustom && ((CPMEntity)p).uui_Project.HasValue).FirstOrDefault());
                customProperies.Add(properties.Where(p => p.IsCustom && !((CPMEntity)p).uui_Project.HasValue && !((CPMEntity)p).uui_ConfigPack.HasValue).FirstOrDefault());

                foreach (PropertyDefinition property in customProperies.Where(p => p != null))
                {
                    string tableName = ServiceLocator.CPM.Model.GetTableNameForProperty(property);
                    // Each property table is joined one-to-one on Id. For example, alias "e" and
                    // table "T2" append "INNER JOIN [T2] ON [T2].Id = [e].Id ".
                    Sql += "INNER JOIN [" + tableName + "] ON [" + tableName + "].Id = [" + TableAlias + "].Id ";
                }
            }
        }

        /// <summary>
        /// Creates a new criteria query on t
        /// </summary>
        /// <typeparam name="T">The type of entity to query, resolved into a table name</typeparam>
        /// <returns>A new sql criteria</returns>
        public static SQLCriteria For<T>()
        {
            return new SQLCriteria(typeof(T));
        }

        /// <summary>
        /// Creates a new criteria query on t with alias
        /// </summary>
        /// <typeparam name="T">The type of entity to query, resolved into a table name</typeparam>
        /// <param name="tableAlias">The table alias to use</param>
        /// <returns>A new sql criteria</returns>
        public static SQLCriteria For<T>(string tableAlias)
        {
            return new SQLCriteria(typeof(T), tableAlias);
        }


        public static SQLCriteria ForEntity(string entity, string alias)
        {
            return new SQLCriteria(entity, alias);
        }


        /// <summary>
        /// Joins to the super table IE if we are querying on hole we can get user columns by doing
        /// SQLCriteria.For<Hole>("h").JoinSuperClass();
        /// SQLCriteria.For<Hole>().JoinSuperClass();
        /// </summary>
        public void JoinSuperClass()
        {
            // When the type has no mapped super table, nothing is joined.
            string superTableName = ServiceLocator.Persistance.GetMappedSuperClassTableNameForType(_type);

            if (superTableName != null)
            {
                if (TableAlias == null)
                {
                    string tableName = ServiceLocator.Persistance.GetMappedTableNameForType(_type);
                    // Without an alias the base table is referred to by its mapped name, so the
                    // super table is left unaliased as well.
                    this.AddJoin("INNER JOIN [" + superTableName + "] ON [" + superTableName + "].Id = [" + tableName + "].Id");
                }
                else
                {
                    string superAliasTable = TableAlias + SUPER_CLASS_ALIAS_SUFFIX;
                    this.AddJoin("INNER JOIN [" + superTableName + "] [" + superAliasTable
                        + "] ON [" + superAliasTable + "].Id = [" + TableAlias + "].Id");
                }
            }
        }
    }
}
