/*
 * Builds parameterised DirectSQLQuery objects from .sql scripts embedded in this assembly, and
 * runs some of them through the map SqlManager to turn the resulting rows into typed values. The
 * query builders load a named script through LoadManifestResource, which prefixes every "##"
 * temp-table marker, and attach table, column or id names as parameters under the shared
 * parameter-name constants. The reader helpers pair a builder with ExecuteReader and read columns
 * by position, so the script's select list must match the ordinals used here. GetCreateTable
 * derives SQL column definitions from a DataTable's columns and their extended properties via
 * GetSqlDefinition.
 */
using Cydaria.HolebaseSI.Manager.Map.ThinkGeo;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.Map;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace Cydaria.HolebaseSI.Manager.Map
{
    internal sealed class Scripts
    {
        /// <summary>
        /// Parameter names must match the placeholders written in the embedded scripts, because
        /// values are bound by name.
        /// </summary>
        public static readonly string COLUMN_NAME_PARAMETER = "@COLUMN_NAME";

        /// <summary>
        /// Extended-property keys read by GetSqlDefinition from DataColumn.ExtendedProperties;
        /// Expression turns a column into a computed column.
        /// </summary>
        public static readonly string EXPRESSION_DATA_TABLE_EXTENDED_PROPERTY = "Expression";

        public static readonly string GEOMETRY_COLUMN_PARAMETER = "@GEOMETRY_COLUMN";
        public static readonly string GEOMETRY_TABLE_PARAMETER = "@GEOMETRY_TABLE";

        public static readonly string IS_LABEL_COLUMN_NAME = "IsLabel";

        public static readonly string ID_NAME = "@ID";

        public static readonly string LAYER_KEY_COLUMN_NAME = "LayerKey";

        /// <summary>
        /// Precision is the digit count left of the decimal point, and Width is the total digit
        /// count for decimals or the character length for strings.
        /// </summary>
        public static readonly string PRECISION_DATA_TABLE_EXTENDED_PROPERTY = "Precision";

        private static readonly string PROJECT_ID_PARAMETER = "@PROJECT_ID";

        public static readonly string STYLE_KEY_COLUMN_NAME = "StyleKey";

        public static readonly string TABLE_NAME_PARAMETER = "@TABLE_NAME";
        public static readonly string TABLE_COLUMN_PARAMETER = "@TABLE_COLUMN";
        public static readonly string TABLE_COLUMNS_PARAMETER = "@TABLE_COLUMNS";

        /// <summary>
        /// When formatted with the same prefix that LoadManifestResource injects, this gives the
        /// name a script's "##TEMP_MAP_CPM_TABLE" takes after the "##" rewrite.
        /// </summary>
        public static readonly string TEMP_TABLE_NAME = "##{0}TEMP_MAP_CPM_TABLE";

        public static readonly string WIDTH_DATA_TABLE_EXTENDED_PROPERTY = "Width";

        /// <summary>
        /// Private so that the class is used only through its static members.
        /// </summary>
        private Scripts()
        {
        }

        #region RASTER Map Layer SETUP

        /// <summary>
        /// The script takes no parameters; only the temp-table prefix is applied to it.
        /// </summary>
        public static DirectSQLQuery GetCreateGeometryColumns()
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("CreateGeometryColumns", out tempTablePrefix)
            };
            return query;
        }

        public static DirectSQLQuery GetCreateStandardSpatialIndexes()
        {
            string tempTablePrefix;
            return new DirectSQLQuery(LoadManifestResource("CreateStandardSpatialIndexes", out tempTablePrefix));
        }

        /// <summary>
        /// Columns appear in schemaTable.Columns order with the primary-key clause last, because
        /// linked lists keep insertion order. For columns Id (Int32, not null) and Name (String,
        /// width 50) with key Id, the list reads "[Id] Int NOT NULL", "[Name] NVarChar(50)  NULL",
        /// then "PRIMARY KEY CLUSTERED (" Id ASC ")", joined by commas and new lines.
        /// </summary>
        public static DirectSQLQuery GetCreateTable(DataTable schemaTable)
        {
            string tempTablePrefix;
            ICollection<string> sqlDefinitions = new LinkedList<string>();

            foreach (DataColumn dataColumn in schemaTable.Columns)
            {
                var sqlDefinition = GetSqlDefinition(dataColumn);
                sqlDefinitions.Add(sqlDefinition);
            }

            if (schemaTable.PrimaryKey.Length > 0)
            {
                ICollection<string> primaryKeyDefinitions = new LinkedList<string>();
                foreach (DataColumn primaryKey in schemaTable.PrimaryKey)
                {
                    primaryKeyDefinitions.Add(string.Format(CultureInfo.InvariantCulture, "{0} ASC", primaryKey.ColumnName));
                }
                string primaryKeyDefinition = string.Join(string.Format(CultureInfo.InvariantCulture, ",{0}", Environment.NewLine), primaryKeyDefinitions);
                primaryKeyDefinition = string.Format(CultureInfo.InvariantCulture, "PRIMARY KEY CLUSTERED ({1}{0}{1})", primaryKeyDefinition, Environment.NewLine);
                sqlDefinitions.Add(primaryKeyDefinition);
            }
            string columnDefinitions;
            // The joined definitions are bound as the TABLE_COLUMNS parameter value rather than
            // spliced into the SQL text here.
            columnDefinitions = string.Join(string.Format(CultureInfo.InvariantCulture, ",{0}", Environment.NewLine), sqlDefinitions);

            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("CreateTable", out tempTablePrefix),
                Parameters =
                {
                    { TABLE_NAME_PARAMETER, schemaTable.TableName },
                    { TABLE_COLUMNS_PARAMETER, columnDefinitions },
                }
            };
            return query;
        }


        /// <summary>
        /// Each row's first column is parsed case-sensitively into SqlGeometryType. A name that
        /// does not parse still adds the enum's default value, because the TryParse result is not
        /// checked.
        /// </summary>
        public static ICollection<SqlGeometryType> GetDistinctGeometryTypes(string geometryTable, string geometryColumn)
        {
            ICollection<SqlGeometryType> sqlGeometryTypes = new LinkedList<SqlGeometryType>();

            DirectSQLQuery query = GetSelectDistinctGeometryTypes(geometryTable, geometryColumn);
            using (var reader = IOC.ServiceLocator.Manager.Map.SqlManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    SqlGeometryType sqlGeometryType;
                    Enum.TryParse(reader.GetString(0), out sqlGeometryType);
                    sqlGeometryTypes.Add(sqlGeometryType);
                }
            }

            return sqlGeometryTypes;
        }


        /// <summary>
        /// Values are returned in reader order, exactly as GetValue yields them, with no
        /// conversion.
        /// </summary>
        public static ICollection<object> GetDistinctMapLayerPropertyValues(string tableName, string tableColumn)
        {
            ICollection<object> objects = new LinkedList<object>();

            DirectSQLQuery query = GetSelectDistinctValues(tableName, tableColumn);
            using (var reader = IOC.ServiceLocator.Manager.Map.SqlManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    object value = reader.GetValue(0);
                    objects.Add(value);
                }
            }

            return objects;
        }



        public static DirectSQLQuery GetDropTable(string tableName)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("DropTable", out tempTablePrefix),
                Parameters =
                {
                    { TABLE_NAME_PARAMETER, tableName }
                }
            };
            return query;
        }

        /// <summary>
        /// Row layout is positional: column 0 is the geometry type name, column 1 an int where only
        /// 1 means true, column 2 an int passed to the theme constructor, and column 3 the layer
        /// key.
        /// </summary>
        public static ICollection<DxfDatasetTheme> GetDxfMapLayerThemes(DxfMapDatasetIndex dxfMapDatasetIndex, string geometryColumn)
        {
            ICollection<DxfDatasetTheme> dxfDatasetThemes = new LinkedList<DxfDatasetTheme>();

            DirectSQLQuery query = GetSelectDxfMapLayerThemes(dxfMapDatasetIndex, geometryColumn);
            using (var reader = IOC.ServiceLocator.Manager.Map.SqlManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    SqlGeometryType sqlGeometryType;
                    Enum.TryParse(reader.GetString(0), out sqlGeometryType);

                    bool value = reader.GetInt32(1) == 1;

                    string layerKey = reader.GetString(3);

                    DxfDatasetTheme dxfDatasetTheme;
                    {
                        SqlGeometryType sqlGeometryType2 = sqlGeometryType;
                        dxfDatasetTheme = new DxfDatasetTheme(value, layerKey, reader.GetInt32(2), sqlGeometryType2);
                    }
                    dxfDatasetThemes.Add(dxfDatasetTheme);
                }
            }

            return dxfDatasetThemes;
        }


        /// <summary>
        /// Column 0 is the minimum and column 1 the maximum, even though the out parameters list
        /// maximum first. If there are no rows, both stay null; if there are several, the last row
        /// wins.
        /// </summary>
        public static void GetMinMaxValues(string tableName, string tableColumn, out object maximum, out object minimum)
        {
            maximum = null;
            minimum = null;

            DirectSQLQuery query = GetSelectMinMaxValues(tableName, tableColumn);
            using (var reader = IOC.ServiceLocator.Manager.Map.SqlManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    minimum = reader.GetValue(0);
                    maximum = reader.GetValue(1);
                }
            }
        }

        public static DirectSQLQuery GetSelectDistinctValues(string tableName, string tableColumn)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("SelectDistinctValues", out tempTablePrefix),
                Parameters =
                {
                    { TABLE_NAME_PARAMETER, tableName },
                    { TABLE_COLUMN_PARAMETER, tableColumn }
                }
            };
            return query;
        }

        public static DirectSQLQuery GetSelectDxfMapLayerThemes(DxfMapDatasetIndex dxfMapDatasetIndex, string geometryColumn)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("SelectDxfMapLayerThemes", out tempTablePrefix),
                Parameters =
                {
                    { TABLE_NAME_PARAMETER, dxfMapDatasetIndex.TableName },
                    { GEOMETRY_COLUMN_PARAMETER, geometryColumn }
                }
            };
            return query;
        }

        public static DirectSQLQuery GetSelectMinMaxValues(string tableName, string tableColumn)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("SelectMinMaxValues", out tempTablePrefix),
                Parameters =
                {
                    { TABLE_NAME_PARAMETER, tableName },
                    { TABLE_COLUMN_PARAMETER, tableColumn }
                }
            };
            return query;
        }


        public static DirectSQLQuery GetSelectDistinctGeometryTypes(string geometryTable, string geometryColumn)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("SelectDistinctGeometryTypes", out tempTablePrefix),
                Parameters =
                {
                    { GEOMETRY_TABLE_PARAMETER, geometryTable },
                    { GEOMETRY_COLUMN_PARAMETER, geometryColumn }
                }
            };
            return query;

        }

        public static DirectSQLQuery GetSelectTableColumns(string tableName, string columnName = null)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("SelectTableColumns", out tempTablePrefix),
                Parameters =
                {
                    { TABLE_NAME_PARAMETER, tableName },
                    { COLUMN_NAME_PARAMETER, columnName }
                }
            };
            return query;
        }

        public static DirectSQLQuery GetSelectTableValue(string tableName, string columnName, string id)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery()
            {
                Sql = LoadManifestResource("SelectTableValue", out tempTablePrefix),
                Parameters =
                {
                    { TABLE_NAME_PARAMETER, tableName },
                    { COLUMN_NAME_PARAMETER, columnName },
                    { ID_NAME, id },
                }
            };
            return query;
        }


        /// <summary>
        /// A column with an Expression property becomes "[Name] AS expression", and its type, width
        /// and nullability are ignored. Any other column maps its CLR type code to a SQL type and
        /// adds a nullability suffix. TypeCodes not listed, and Object columns other than
        /// SqlGeometry, throw NotImplementedException.
        /// </summary>
        private static string GetSqlDefinition(DataColumn dataColumn)
        {
            string definition = null;
            string expression = dataColumn.ExtendedProperties[EXPRESSION_DATA_TABLE_EXTENDED_PROPERTY] as string;
            if (expression == null)
            {
                var precision = dataColumn.ExtendedProperties[PRECISION_DATA_TABLE_EXTENDED_PROPERTY] as int?;
                var width = dataColumn.ExtendedProperties[WIDTH_DATA_TABLE_EXTENDED_PROPERTY] as int?;

                switch (Type.GetTypeCode(dataColumn.DataType))
                {
                    case TypeCode.Boolean:
                        definition = SqlDbType.Bit.ToString();
                        break;
                    case TypeCode.Byte:
                    case TypeCode.SByte:
                        definition = SqlDbType.TinyInt.ToString();
                        break;
                    case TypeCode.Char:
                        definition = SqlDbType.NChar.ToString();
                        break;
                    case TypeCode.UInt16:
                    case TypeCode.Int16:
                        definition = SqlDbType.SmallInt.ToString();
                        break;
                    case TypeCode.Decimal:
                    case TypeCode.Double:
                        // A width outside 1..38 falls back to 38, and a missing or negative
                        // precision falls back to 28. With neither set, the scale is 38 - 28 = 10,
                        // giving Decimal(38,10).
                        if (width == null || width.Value <= 0 || width.Value > 38)
                        {
                            width = 38;
                        }
                        if (precision == null || precision.Value < 0)
                        {
                            precision = 28;
                        }
                        // The stored precision is the digit count left of the point, so the scale
                        // is whatever remains of the width, and never below zero. For example, width 20 and precision 15
                        // give scale 5, and the column is emitted as Decimal(38,5).
                        int scale = Math.Max(0, width.Value - precision.Value);
                        // The emitted precision is always 38 whatever width was supplied; width
                        // only affects the scale.
                        width = 38;
                        definition = string.Format(CultureInfo.InvariantCulture, "{0}({1},{2})", SqlDbType.Decimal, width.Value, scale);
                        break;
                    case TypeCode.DateTime:
                        definition = SqlDbType.DateTime2.ToString();
                        break;
                    case TypeCode.UInt32:
                    case TypeCode.Int32:
                        definition = SqlDbType.Int.ToString();
                        break;
                    case TypeCode.UInt64:
                    case TypeCode.Int64:
                        definition = SqlDbType.BigInt.ToString();
                        break;
                    case TypeCode.Object:
                        if (dataColumn.DataType == typeof(Microsoft.SqlServer.Types.SqlGeometry))
                        {
                            definition = "geometry";
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }
                        break;
                    case TypeCode.Single:
                        // Single maps to SQL float, which has no size argument here.
                        definition = SqlDbType.Float.ToString();
                        break;
                    case TypeCode.String:
                        string size;
                        // Widths from 1 to 4000 give NVarChar(width); anything else, including a
                        // missing width, gives NVarChar(max).
                        if (width == null || width.Value <= 0 || width.Value > 4000)
                        {
                            size = "max";
                        }
                        else
                        {
                            size = width.ToString();
                        }

                        definition = string.Format(CultureInfo.InvariantCulture, "{0}({1})", SqlDbType.NVarChar, size);
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // A nullable column yields "type  NULL", with an empty word between the two
                // spaces; a non-nullable one yields "type NOT NULL".
                string nullValue = dataColumn.AllowDBNull ? string.Empty : "NOT";
                definition = string.Format(CultureInfo.InvariantCulture, "[{0}] {1} {2} NULL", dataColumn.ColumnName, definition, nullValue);
            }
            else
            {
                definition = string.Format(CultureInfo.InvariantCulture, "[{0}] AS {1}", dataColumn.ColumnName, expression);
            }

            return definition;
        }

        /// <summary>
        /// If several rows come back the last one wins, and with none the result is null. Only Bit
        /// columns are converted, to bool; all other types are returned as the reader gave them.
        /// </summary>
        public static object GetTableValue(string tableName, TableColumn tableColumn, string id)
        {
            object value = null;
            DirectSQLQuery query = GetSelectTableValue(tableName, tableColumn.Name, id);
            using (var reader = IOC.ServiceLocator.Manager.Map.SqlManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    value = reader.GetValue(0);
                }
            }

            if (value != null)
            {
                switch (tableColumn.SqlDbType)
                {
                    case SqlDbType.Bit:
                        value = Convert.ToBoolean(value);
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// The type name in column 1 is parsed case-insensitively. A name with no SqlDbType member
        /// gives a TableColumn with a null type instead of failing.
        /// </summary>
        public static ICollection<TableColumn> GetTableColumns(string tableName, string columnName = null)
        {
            ICollection<TableColumn> objects = new LinkedList<TableColumn>();

            DirectSQLQuery query = GetSelectTableColumns(tableName, columnName);
            using (var reader = IOC.ServiceLocator.Manager.Map.SqlManager.ExecuteReader(query))
            {
                while (reader.Read())
                {
                    string name = reader.GetString(0);

                    SqlDbType sqlDbType;
                    SqlDbType? sqlDbType2;
                    if (Enum.TryParse(reader.GetString(1), true, out sqlDbType))
                    {
                        sqlDbType2 = sqlDbType;
                    }
                    else
                    {
                        sqlDbType2 = null;
                    }
                    TableColumn value = new TableColumn(name, sqlDbType2);

                    objects.Add(value);
                }
            }

            return objects;
        }

        public static DirectSQLQuery GetTryUpdateProjectBoundsAndCentroid(Guid projectId)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("TryUpdateProjectBoundsAndCentroid", out tempTablePrefix),
                Parameters =
                {
                     { PROJECT_ID_PARAMETER, projectId },
                }
            };
            return query;
        }

        public static DirectSQLQuery GetUpdateProjectLongLatFromLongLatCentroid(Guid projectId)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("UpdateProjectLongLatFromLongLatCentroid", out tempTablePrefix),
                Parameters =
                {
                     { PROJECT_ID_PARAMETER, projectId },
                }
            };
            return query;
        }

        /// <summary>
        /// Maps each GeometryProperty to its entity's table and to the centroid or bounds column;
        /// values not listed throw NotImplementedException.
        /// </summary>
        public static DirectSQLQuery GetUpdateSpatialIndexesTight(GeometryProperty geometryProperty)
        {
            string tableName;
            string column;

            switch (geometryProperty)
            {
                case GeometryProperty.LocationCentroid:
                    tableName = IOC.ServiceLocator.CPM.Model.GetEntity(Manager.Persistance.ModelNames.Location.EntityName).TableName;
                    column = IOC.ServiceLocator.Manager.Map.CentroidGeometryColumn;
                    break;
                case GeometryProperty.LocationGroupBounds:
                    tableName = IOC.ServiceLocator.CPM.Model.GetEntity(Manager.Persistance.ModelNames.LocationGroup.EntityName).TableName;
                    column = IOC.ServiceLocator.Manager.Map.BoundsGeometryColumn;
                    break;
                case GeometryProperty.ProjectBounds:
                    tableName = IOC.ServiceLocator.CPM.Model.GetEntity(Manager.Persistance.ModelNames.Project.EntityName).TableName;
                    column = IOC.ServiceLocator.Manager.Map.BoundsGeometryColumn;
                    break;
                case GeometryProperty.ProjectCentroid:
                    tableName = IOC.ServiceLocator.CPM.Model.GetEntity(Manager.Persistance.ModelNames.Project.EntityName).TableName;
                    column = IOC.ServiceLocator.Manager.Map.CentroidGeometryColumn;
                    break;
                default:
                    throw new NotImplementedException();
            }

            return GetUpdateSpatialIndexesTight(tableName, column);
        }

        public static DirectSQLQuery GetUpdateSpatialIndexesTight(string geometryTable, string geometryColumn)
        {
            string tempTablePrefix;
            DirectSQLQuery query = new DirectSQLQuery
            {
                Sql = LoadManifestResource("UpdateSpatialIndexesTight", out tempTablePrefix),
            };
            query.AddParameter(GEOMETRY_TABLE_PARAMETER, geometryTable);
            query.AddParameter(GEOMETRY_COLUMN_PARAMETER, geometryColumn);
            return query;
        }

        /// <summary>
        /// Uses a caller-chosen prefix so that several scripts can share one set of temp tables;
        /// the echoed prefix is discarded.
        /// </summary>
        private static string LoadManifestResource(string name, string tempTablePrefix)
        {
            string discard;
            return LoadManifestResource(name, tempTablePrefix, out discard);
        }

        /// <summary>
        /// Passing null makes the core overload generate a fresh prefix, so each query built by the
        /// public builders gets its own temp tables.
        /// </summary>
        private static string LoadManifestResource(string name, out string tempTablePrefix)
        {
            return LoadManifestResource(name, null, out tempTablePrefix);
        }

        private static string LoadManifestResource(string name, string setTempTablePrefix, out string tempTablePrefix)
        {
            if (setTempTablePrefix != null)
            {
                tempTablePrefix = setTempTablePrefix;
            }
            else
            {
                // Guid.ToString() gives 32 hex digits and four hyphens; removing the hyphens
                // leaves a 32-character prefix.
                tempTablePrefix = Guid.NewGuid().ToString().Replace("-", string.Empty);
            }
            string sql = null;
            // Scripts are embedded resources named
            // "Cydaria.HolebaseSI.Manager.Map.Scripts.<name>.sql", so a renamed or unembedded
            // .sql file gives a null stream and the StreamReader constructor throws.
            name = string.Concat("Cydaria.HolebaseSI.Manager.Map.Scripts." + name + ".sql");
            using (Stream stream = typeof(Scripts).Assembly.GetManifestResourceStream(name))
            {
                using (StreamReader streamReader = new StreamReader(stream))
                {
                    sql = streamReader.ReadToEnd();
                }
            }
            // Every "##" in the script is rewritten, so "##Foo" becomes "##" followed by the
            // 32-digit prefix and then "Foo". Concurrent runs of the same script therefore use
            // distinct global temp tables.
            sql = sql.Replace("##", "##" + tempTablePrefix);
            return sql;
        }

        #endregion

    }

}
