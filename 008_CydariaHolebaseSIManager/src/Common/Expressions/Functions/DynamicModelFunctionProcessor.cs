/*
 * Registers two stateless functions, an object id lookup by field value and a Guid generator, in
 * the base class's count and handler tables.
 */
using System;
using System.Data;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    public class DynamicModelFunctionProcessor : AbstractFunctionProcessor
    {
        #region Private Members
        private static readonly string[] AVAILABLE_FUNCTIONS =
            new string[] { FUNCTION_GET_OBJECT_ID, FUNCTION_CREATE_GUID };

        private const string FUNCTION_GET_OBJECT_ID = "getobjectid";
        private const string FUNCTION_CREATE_GUID = "createguid";

        private const int PARAMETER_COUNT_GET_OBJECT_ID = 4;
        private const int PARAMETER_COUNT_CREATE_GUID = 0;
        #endregion

        #region Constructors
        public DynamicModelFunctionProcessor()
        {
            FunctionParameterCountTable.Add(FUNCTION_GET_OBJECT_ID, PARAMETER_COUNT_GET_OBJECT_ID);
            FunctionParameterCountTable.Add(FUNCTION_CREATE_GUID, PARAMETER_COUNT_CREATE_GUID);

            FunctionTable.Add(FUNCTION_GET_OBJECT_ID, GetObjectId);
            FunctionTable.Add(FUNCTION_CREATE_GUID, CreateGUID);
        }
        #endregion

        #region Static Methods

        #region Static Object Id Methods
        /// <summary>
        /// Takes a data set, a table name, a field name and a field value, each checked through
        /// CheckIsType. A missing table, field or OBJECT_ID column each raise their own exception
        /// type, and a lookup that finds no row throws ObjectIdMissing rather than returning null.
        /// </summary>
        public static object GetObjectId(object[] parameters)
        {
            DataSet set = CheckIsType<DataSet>(parameters[0]);
            string tableName = CheckIsType<string>(parameters[1]);
            string fieldName = CheckIsType<string>(parameters[2]);
            string fieldValue = CheckIsType<string>(parameters[3]);

            if (set.Tables.Contains(tableName))
            {
                DataTable table = set.Tables[tableName];

                if (!table.Columns.Contains(fieldName))
                    throw new FunctionProcessorException(FunctionProcessorException.Type.FieldNotFound,
                        "GetObjectId: Could not locate field '" + fieldName + "'", true);

                if (!table.Columns.Contains("OBJECT_ID"))
                    throw new FunctionProcessorException(FunctionProcessorException.Type.ObjectIdMissing,
                        "GetObjectId: Could not locate field 'OBJECT_ID' in specified table.", true);

                // A null value searches for the empty string, and single quotes are doubled, so
                // the value O'Neil on field NAME becomes the filter NAME = 'O''Neil'. Only the
                // first matching row counts, and its OBJECT_ID is returned without a cast.
                DataRow[] results = table.Select(string.Format("{0} = '{1}'", fieldName, (fieldValue ?? string.Empty).Replace("'", "''")));

                if (results.Length > 0)
                {
                    object objectId = results[0]["OBJECT_ID"];
                    return objectId;
                }
                else
                {
                    throw new FunctionProcessorException(FunctionProcessorException.Type.ObjectIdMissing,
                        "GetObjectId: No matches located to determine object ID.", true);
                }
            }
            else
            {
                throw new FunctionProcessorException(FunctionProcessorException.Type.TableNotFound,
                    "GetObjectId: Could not locate table '" + tableName + "'", true);
            }
        }
        #endregion

        #region Static Misc.
        /// <summary>
        /// Ignores its parameters and returns a new random Guid on every call.
        /// </summary>
        public static object CreateGUID(object[] parameters)
        {
            return Guid.NewGuid();
        }
        #endregion

        #endregion
    }
}
