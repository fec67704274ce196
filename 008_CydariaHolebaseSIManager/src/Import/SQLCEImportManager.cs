/*
 * Produces SQL text for two import steps. PerformTemporaryTableUpdate generates UPDATE statements
 * that copy existing database Ids into a temporary table by matching key columns.
 * GetInsertionQueries generates parameterised INSERT statements that fill such a table and returns
 * them with a parameter dictionary. The first method walks the entity's parent chain to join the
 * tables that hold key fields, reads the matching rows of one project and writes one UPDATE per
 * row. Neither method runs the statements it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using System.Collections;
using Cydaria.HolebaseSI.Manager.Persistance;
using NHibernate.Criterion;
using System.Data.SqlClient;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;

namespace Cydaria.HolebaseSI.Manager.Import
{
    public class SQLCEImportManager : ImportManager
    {
        public SQLCEImportManager()
        {
        }

        #region overrided methods

        public override string PerformTemporaryTableUpdate(Guid projectId, string entity, IEnumerable<PropertyDefinition> allKeyFields, string tableName)
        {
            EntityDefinition current = ServiceLocator.CPM.Model.GetEntity(entity);
            List<EntityDefinition> hierarchy = new List<EntityDefinition>();
            Dictionary<EntityDefinition, PropertyDefinition> parents = new Dictionary<EntityDefinition, PropertyDefinition>();
            hierarchy.Add(current);
            parents[current] = ServiceLocator.CPM.Model.GetParentPropertyForEntity(current);
            // The walk goes up the parent chain until GetParentForEntity gives null. As a result,
            // hierarchy[0] is the entity itself and each later item is the parent of the one
            // before it. The parents map links each entry to the property that references its
            // parent.
            while ((current = ServiceLocator.CPM.Model.GetParentForEntity(current)) != null)
            {
                hierarchy.Add(current);
                parents[current] = ServiceLocator.CPM.Model.GetParentPropertyForEntity(current);
            }

            //Build Join Clause for picklist reference properties
            StringBuilder sbJoins = new StringBuilder();
            int count = 0;
            var hierarchicalPickListKeyFields = ImportManager.GetHierarchicalPickListKeyFields(allKeyFields);
            Dictionary<PropertyDefinition, string> pickListColumns = new Dictionary<PropertyDefinition, string>();
            foreach (PropertyDefinition def in hierarchicalPickListKeyFields)
            {
                pickListColumns[def] = string.Format("[CPM_PickList{0}].Value", count);
                sbJoins.AppendLine(string.Format("left join CPM_PickList [CPM_PickList{0}] on [{1}] = [CPM_PickList{0}].Id", (count++).ToString(), def.PropertyName.Replace(ImportManager.REFERENCE_GUID_PREFIX, string.Empty)));
            }

            StringBuilder sbQuery = new StringBuilder();

            // The Id of the starting entity is always column 0. The reader loop below uses it as
            // the value to write and skips it when it builds the WHERE clause.
            sbQuery.AppendLine(string.Format("SELECT [{0}].Id, ", hierarchy[0].TableName));

            //Build Select Clause of Query
            if (allKeyFields.Count() > 0)
            {
                //Generate select clauses
                List<PropertyDefinition> kFields = new List<PropertyDefinition>(allKeyFields);
                PropertyDefinition pDefinition = null;

                for (int i = 0; i < kFields.Count; i++)
                {
                    pDefinition = kFields[i];
                    // Each key field is qualified with the table of its own entity, which may be
                    // an ancestor, so that table must be brought in by the join loop below.
                    sbQuery.Append(string.Format("[{0}].{1}, ", ServiceLocator.CPM.Model.GetEntity(pDefinition.EntityName).TableName, pDefinition.PropertyName.Replace(ImportManager.REFERENCE_GUID_PREFIX, string.Empty)));
                }
            }

            //Remove last comma
            sbQuery = sbQuery.Remove(sbQuery.Length - 2, 1);

            //Build FROM Clause
            sbQuery.Append(string.Format("from [{0}] ", hierarchy[0].TableName));

            //Build Join Clause
            for (int i = 1; i < hierarchy.Count; i++)
            {
                // Despite the variable names, child holds hierarchy[i], the parent of hierarchy[i
                // - 1]. Each step therefore joins the parent table on the lower entity's reference
                // column. For an entity A whose parent is B, with a reference property named B,
                // this gives: inner join [B] on [A].B = [B].Id.
                EntityDefinition child = hierarchy[i];
                EntityDefinition parent = hierarchy[i - 1];

                if (parents[parent] != null)
                {
                    sbQuery.AppendLine(string.Format("inner join [{0}] on [{1}].{2} = [{0}].Id", child.TableName, parent.TableName, parents[parent].PropertyName.Replace(ImportManager.REFERENCE_GUID_PREFIX, string.Empty)));
                }
            }

            // Only rows of the given project are returned, filtered on the Project column of the
            // starting entity.
            sbQuery.AppendLine(string.Format("where [{0}].[Project] = '{1}';", hierarchy[0].TableName, projectId.ToString()));

            StringBuilder sb = new StringBuilder();

            //generate update statements for temporary tables
            using (System.Data.IDataReader anotherReader = ServiceLocator.DirectSQLManager.ExecuteReader(sbQuery.ToString()))
            {
                while (anotherReader.Read())
                {
                    // Each source row produces one UPDATE: the temporary-table row whose key
                    // columns equal this row's values receives this row's Id. Column names come
                    // from the reader, so the temporary table must use the same column names as
                    // the selected key fields.
                    sb.Append(string.Format("update {0} SET Id = '{1}' WHERE ", tableName, anotherReader["Id"]));

                    // Starting at 1 skips the Id column. Null values are compared with IS NULL,
                    // and strings and Guids are quoted with embedded quotes doubled. For example,
                    // Id g, LocationId BH'1 and a null Depth give: update T SET Id = 'g' WHERE
                    // T.LocationId = 'BH''1' AND T.Depth IS NULL ;
                    for (int j = 1; j < anotherReader.FieldCount; j++)
                    {
                        if (anotherReader.IsDBNull(j))
                        {
                            sb.Append(string.Format("{0}.{1} IS NULL AND ", tableName, anotherReader.GetName(j)));
                        }
                        else if (anotherReader.GetFieldType(j) == typeof(string) || anotherReader.GetFieldType(j) == typeof(Guid))
                        {
                            sb.Append(string.Format("{0}.{1} = '{2}' AND ", tableName, anotherReader.GetName(j), anotherReader[j].ToString().Replace("'", "''")));
                        }
                        else
                        {
                            // Other values are written with their default ToString
                            // form and are not quoted.
                            sb.Append(string.Format("{0}.{1} = {2} AND ", tableName, anotherReader.GetName(j), anotherReader[j]));
                        }
                    }

                    //remove last 'and' and space characters
                    sb = sb.Remove(sb.Length - 4, 4);
                    // Removing four characters strips the trailing "AND ", which leaves a space
                    // before the semicolon. The statements are concatenated without line breaks.
                    sb.Append(";");
                }
            }

            // Returns all UPDATE statements as one string, which is empty when the query yields no
            // rows.
            return sb.ToString();
        }

        /// <summary>
        /// Builds one INSERT per row of values into tableName, with SourceId followed by the key
        /// fields as columns, and returns the statements concatenated. Each value becomes a named
        /// parameter stored in parameters.
        /// </summary>
        public override string GetInsertionQueries(string sourceIdField, IList<PropertyDefinition> keyFields, string tableName, IList<IList<object>> values, out Dictionary<string, object> parameters)
        {
            StringBuilder firstPart = new StringBuilder();
            firstPart.Append(string.Format("insert into [{0}] (", tableName));

            PropertyDefinition prop = null;
            firstPart.Append("SourceId, ");
            for (int i = 0; i < keyFields.Count; i++)
            {
                prop = keyFields[i];

                if (prop.Type == DataType.Guid || prop.Type == DataType.PickList)
                {
                    firstPart.Append(prop.PropertyName.Replace(ImportManager.REFERENCE_GUID_PREFIX, string.Empty));
                }
                else
                {
                    firstPart.Append(prop.PropertyName);
                }

                if (i < keyFields.Count - 1)
                {
                    firstPart.Append(", ");
                }
            }

            // firstPart ends with the {0} placeholder, which string.Format fills with each row's
            // value list below.
            firstPart.Append(") VALUES {0};");
            StringBuilder finalQuery = new StringBuilder();

            IList<object> strVals = null;
            parameters = new Dictionary<string, object>();
            string paramName = null;
            // paramCounter runs across all rows, so parameter names stay unique in the whole
            // batch. For example, two rows of three values use @p0 to @p2 and then @p3 to @p5.
            int paramCounter = 0;

            for (int i = 0; i < values.Count; i++)
            {
                StringBuilder rowValues = new StringBuilder();
                strVals = values[i];
                rowValues.Append("(");

                // Values are placed by position against the column list, so each row must give its
                // SourceId value first and then one value per key field, in keyFields order.
                for (int j = 0; j < strVals.Count; j++)
                {
                    paramName = string.Format("@p{0}", paramCounter++);
                    rowValues.Append(paramName);
                    parameters[paramName] = strVals[j];

                    if (j < strVals.Count - 1)
                    {
                        rowValues.Append(", ");
                    }
                }

                rowValues.Append(")");
                finalQuery.Append(string.Format(firstPart.ToString(), rowValues.ToString()));
            }

            // With no rows, the result is an empty string and parameters is empty.
            return finalQuery.ToString();
        }

        #endregion
    }
}
