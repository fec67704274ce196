/*
 * Collects the locations found in a set of import files. For each file, a format-specific
 * converter builds a source DataSet, optionally from a DataSet already read into memory.
 * MappingProcessor then fills a fresh model DataSet that has been trimmed down to the location
 * table, and that table's rows become BasicLocationEntry objects. For the CSV-like formats,
 * locations referenced only from tables of descendant entities are also looked up in the main
 * database by their ids. All results are merged into one HashSet, so duplicates collapse according
 * to BasicLocationEntry's own equality.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;

using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Formats.AGS;
using Cydaria.HolebaseSI.Manager.Import.Formats.CSV;
using Cydaria.HolebaseSI.Manager.Import.Formats.Geodasy;
using Cydaria.HolebaseSI.Manager.Import.Formats.gINT;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Mapping.Development;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Import.Preparation
{
    /// <summary>
    /// Requires a preprocessing step because we need to use multiple files to import a set of locations
    /// </summary>
    public static class ImportPreparation
    {
        /// <summary>
        /// These are copied from ModelNames when the class is initialised and serve both as the
        /// location id column name and as the name of the location table in the model DataSet.
        /// </summary>
        private static string LOCATION_ID_COLUMN = ModelNames.Location.LOCATION_ID;
        private static string LOCATION_ENTITY = ModelNames.Location.EntityName;

        /// <summary>
        /// Returns the set of locations available from the sources selected
        /// </summary>
        public static BasicLocationEntry[] GetLocations(SourceFormat format, Guid projectGuid, XMLMappingDefinition mappingXML, IEnumerable<string> filepaths, Dictionary<string, DataSet> prereadTable)
        {
            IFormatConverter converter = null;
            // The switch only chooses a factory; a new converter is built for every file inside
            // the loop.
            Func<string, IFormatConverter> makeConverter = null;

            switch (format)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                    makeConverter = (path) => new AgsConverter(path);
                    break;

                case SourceFormat.CSV:
                case SourceFormat.LLv3:
                case SourceFormat.SoilsExplorerXml:
                    // CSV, LLv3 and SoilsExplorerXml all share the CSV converter, with a comma
                    // delimiter and double-quote quoting.
                    makeConverter = (path) => new CsvConverter(path, ',', '"');
                    break;

                case SourceFormat.gINT:
                    makeConverter = (path) => new GintConverter(path);
                    break;

                case SourceFormat.Geodasy:
                    makeConverter = (path) => new GeodasyConverter(path);
                    break;

                default:
                    // Unsupported formats throw before any file is touched.
                    throw new ImportException(ImportException.Type.UnrecognisedFormat, "Unrecognised SourceFormat: " + format);
            }

            DataSet source = null;
            DataSet model = null;

            // The names of the tables to strip are taken from the first file's model and reused
            // for later files, since every model comes from the same GetModelDataSet(projectGuid,
            // false) call.
            List<string> unprocessedModelTables = null; // only perform on the first loop to improve efficiency

            HashSet<BasicLocationEntry> discoveredLocations = new HashSet<BasicLocationEntry>();

            MappingProcessor processor = null;

            foreach (string filepath in filepaths)
            {
                converter = makeConverter(filepath);

                // Allow reading files from memory
                if (prereadTable != null && prereadTable.ContainsKey(filepath) && prereadTable[filepath] != null)
                {
                    converter.SetDataSet(filepath, prereadTable[filepath]);
                }

                source = converter.Convert();

                // A fresh model is needed for every file because removing tables and running
                // Process both change it.
                model = TableDefinitions.GetModelDataSet(projectGuid, false);

                if (unprocessedModelTables == null)
                {
                    unprocessedModelTables = new List<string>();
                    foreach (DataTable table in model.Tables)
                    {
                        // LOCA must be processed to be usable
                        // Project can't be processed due to loop mapping
                        if (!table.TableName.Equals(LOCATION_ENTITY))
                        {
                            unprocessedModelTables.Add(table.TableName);
                        }
                    }
                }

                foreach (string notProcessedTable in unprocessedModelTables)
                {
                    // After this, only the location table remains, so the mapping fills nothing
                    // else.
                    model.Tables.Remove(notProcessedTable);
                }

                // Mappings are read from the XML again for every file, and each processor gets
                // that file's source together with its trimmed model.
                processor = new MappingProcessor(Mappings.Read(mappingXML), source, model);

                foreach (IFunctionProcessor f in processor.Evaluator.FunctionProcessors)
                {
                    // Every AgsFunctionProcessor of this processor instance gets ForceAllLocations
                    // switched on before Process runs.
                    if (f is AgsFunctionProcessor)
                    {
                        ((AgsFunctionProcessor)f).ForceAllLocations = true;
                    }
                }

                // Process writes the mapped rows into the model's location table, which
                // GetLocations reads next.
                processor.Process();

                foreach (BasicLocationEntry entry in GetLocations(model.Tables[LOCATION_ENTITY]))
                {
                    discoveredLocations.Add(entry);
                }
            }

            // The extra database lookup depends on the pre-read table rather than on filepaths;
            // with a null table it adds nothing.
            switch (format)
            {
                case SourceFormat.CSV:
                case SourceFormat.LLv3:
                case SourceFormat.SoilsExplorerXml:
                    foreach (BasicLocationEntry entry in GetCsvLocations(prereadTable))
                    {
                        discoveredLocations.Add(entry);
                    }
                    break;

                default:
                    break;
            }

            return discoveredLocations.ToArray();
        }

        /// <summary>
        /// Returns an empty sequence unless no pre-read DataSet has a table titled like the
        /// location entity; in that case it gathers location ids from tables of descendant entities
        /// and queries the main database for the matching locations.
        /// </summary>
        private static IEnumerable<BasicLocationEntry> GetCsvLocations(Dictionary<string, DataSet> prereadTable)
        {
            IEnumerable<BasicLocationEntry> results = Enumerable.Empty<BasicLocationEntry>();

            if (prereadTable == null)
            {
                return results;
            }

            EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
            PropertyDefinition locationIdProperty = ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.LOCATION_ID);

            // Set to true as soon as any pre-read DataSet has a table named after the location
            // entity's Title; the database lookup below runs only while it stays false.
            bool containsNoLocationDefn = false;

            // Check if any of these csv files have LOCA
            foreach (DataSet ds in prereadTable.Values)
            {
                if (ds.Tables.Contains(locationEntity.Title))
                {
                    containsNoLocationDefn = true;
                    break;
                }
            }

            // None of the files have LOCA, use descendants of Location
            if (!containsNoLocationDefn)
            {
                EntityDefinition foundDef = null;
                HashSet<string> locationIds = new HashSet<string>();
                string idColumn = locationIdProperty.DisplayNameShort;
                object value = null;

                // Keys are Title, falling back to EntityName, and views and system views are
                // excluded; ToDictionary throws if two entities share a key.
                Dictionary<string, EntityDefinition> possibleEntityDefinitions = ServiceLocator.CPM.Model.GetAllEntities().Where(e => !e.IsView && !e.IsSystemView).ToDictionary(entity => entity.Title ?? entity.EntityName, entity => entity);

                foreach (DataSet ds in prereadTable.Values)
                {
                    foreach (DataTable table in ds.Tables)
                    {
                        if (possibleEntityDefinitions.ContainsKey(table.TableName))
                        {
                            foundDef = possibleEntityDefinitions[table.TableName];

                            // A table contributes only when its entity passes
                            // IsAncestorOf(foundDef, locationEntity).
                            if (foundDef != null && ServiceLocator.CPM.Model.IsAncestorOf(foundDef, locationEntity))
                            {
                                // Tables without the location id column, matched by its
                                // DisplayNameShort, are skipped.
                                if (table.Columns.Contains(locationIdProperty.DisplayNameShort))
                                {
                                    foreach (DataRow row in table.Rows)
                                    {
                                        value = row[idColumn];
                                        // DBNull cells are skipped and other values are stored as
                                        // strings; the HashSet drops repeated ids across tables
                                        // and files.
                                        if (!DBNull.Value.Equals(value))
                                        {
                                            locationIds.Add(value.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The temporary table and the query share one transaction, so the subquery can see
                // the table.
                using (HBSQLTransaction locationTransaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
                {
                    // The collected ids go into a temporary table instead of an inline list, and
                    // the filter below selects its [Value] column.
                    string tableName = ServiceLocator.DirectSQLManager.CreateTemporaryTable(locationIds, locationTransaction.Transaction);

                    SearchDefinition searchDef = new SearchDefinition(locationEntity);
                    searchDef.PreFilterGroup = new FilterGroup();
                    // This keeps only locations whose id appears in the temporary table.
                    searchDef.PreFilterGroup.Filters.Add(new Filter(locationIdProperty, Operator.InSubQuery, string.Format("select [Value] from [{0}]", tableName)));

                    Criteria criteria = new Criteria(searchDef);
                    criteria.Transaction = locationTransaction.Transaction;

                    // Add projections for all of BasicLocationEntry
                    criteria.Projections.Add(new Projection(locationIdProperty, "LocationId"));
                    // Projection aliases match BasicLocationEntry members so Execute can populate
                    // them; Type is projected as the pick-list id rather than its text.
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.TYPE), "Type", TreatPickListAs.Id));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.GROUND_LEVEL), "GroundLevel"));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.FINAL_DEPTH), "FinalDepth"));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.START_DATE), "StartDate"));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.END_DATE), "EndDate"));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.EASTING), ModelNames.Location.EASTING));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.NORTHING), ModelNames.Location.NORTHING));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.LATITUDE_NUMERIC), ModelNames.Location.LATITUDE_NUMERIC));
                    criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(locationEntity, ModelNames.Location.LONGITUDE_NUMERIC), ModelNames.Location.LONGITUDE_NUMERIC));

                    // Results are taken while the transaction is still open.
                    results = ServiceLocator.Manager.Model.Execute<BasicLocationEntry>(criteria).Results;
                }
            }

            return results;
        }

        /// <summary>
        /// Reads the location entries from a processed LOCA table
        /// </summary>
        private static List<BasicLocationEntry> GetLocations(DataTable locaTable)
        {
            // A model location table without the id column stops the whole import with an
            // ImportException.
            if (!locaTable.Columns.Contains(LOCATION_ID_COLUMN))
            {
                throw new ImportException(ImportException.Type.UnusableModelTable, "LOCA does not contain LOCA_ID");
            }

            List<BasicLocationEntry> results = new List<BasicLocationEntry>(locaTable.Rows.Count);

            foreach (DataRow row in locaTable.Rows)
            {
                // GetUsableValue does a direct cast, so these cells must already hold strings; any
                // other non-null value throws InvalidCastException.
                BasicLocationEntry location = new BasicLocationEntry()
                {
                    LocationId = GetUsableValue(row[LOCATION_ID_COLUMN], string.Empty),

                    GroundLevel = ToDecimal(GetUsableValue(row[ModelNames.Location.GROUND_LEVEL], null as string)),
                    FinalDepth = ToDecimal(GetUsableValue(row[ModelNames.Location.FINAL_DEPTH], null as string)),

                    StartDate = ToDateTime(GetUsableValue(row[ModelNames.Location.START_DATE], string.Empty)),
                    EndDate = ToDateTime(GetUsableValue(row[ModelNames.Location.END_DATE], string.Empty)),
                };

                // Presence is checked under the TYPE name with its id prefix removed, but the
                // value is read from the TYPE_NON_REFERENCE column.
                if (row.Table.Columns.Contains(ModelCPM.RemoveIdPrefixFromPropertyName(ModelNames.Location.TYPE)))
                {
                    location.Type = GetUsableValue(row[ModelNames.Location.TYPE_NON_REFERENCE], string.Empty);
                }
                if (row.Table.Columns.Contains(ModelNames.Location.EASTING))
                {
                    // A DBNull cell passes this check, but its ToString is empty, so TryParse
                    // fails and Easting is left unset.
                    if (row[ModelNames.Location.EASTING] != null)
                    {
                        decimal d;
                        if (decimal.TryParse(row[ModelNames.Location.EASTING].ToString(), out d))
                        {
                            location.Easting = d;
                        }
                    }
                }

                // Northing follows the same rule as Easting: it is set only when the text parses
                // as a decimal.
                if (row.Table.Columns.Contains(ModelNames.Location.NORTHING))
                {
                    if (row[ModelNames.Location.NORTHING] != null)
                    {
                        decimal d;
                        if (decimal.TryParse(row[ModelNames.Location.NORTHING].ToString(), out d))
                        {
                            location.Northing = d;
                        }
                    }
                }

                // Latitude is read from the numeric latitude column and is set only when it
                // parses.
                if (row.Table.Columns.Contains(ModelNames.Location.LATITUDE_NUMERIC))
                {
                    if (row[ModelNames.Location.LATITUDE_NUMERIC] != null)
                    {
                        decimal d;
                        if (decimal.TryParse(row[ModelNames.Location.LATITUDE_NUMERIC].ToString(), out d))
                        {
                            location.Latitude = d;
                        }
                    }
                }

                // Longitude is handled like latitude.
                if (row.Table.Columns.Contains(ModelNames.Location.LONGITUDE_NUMERIC))
                {
                    if (row[ModelNames.Location.LONGITUDE_NUMERIC] != null)
                    {
                        decimal d;
                        if (decimal.TryParse(row[ModelNames.Location.LONGITUDE_NUMERIC].ToString(), out d))
                        {
                            location.Longitude = d;
                        }
                    }
                }

                results.Add(location);
            }

            return results;
        }

        /// <summary>
        /// Parses with the current culture; an empty string, the default used above for missing
        /// dates, gives null.
        /// </summary>
        private static DateTime? ToDateTime(string value)
        {
            DateTime dt;
            if (DateTime.TryParse(value, out dt))
            {
                return dt;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A null or unparsable string gives null rather than zero; for example, a missing ground
        /// level stays null.
        /// </summary>
        private static decimal? ToDecimal(string value)
        {
            decimal dt;
            if (decimal.TryParse(value, out dt))
            {
                return dt;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Both null and DBNull fall back to the supplied default; any other value is cast directly
        /// to T.
        /// </summary>
        private static T GetUsableValue<T>(object value, T @default)
        {
            if (value != null && value != DBNull.Value)
            {
                return (T)value;
            }
            else
            {
                return @default;
            }
        }
    }
}
