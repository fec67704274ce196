using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Map;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Documents.Temporary;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Documents;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Formats.AGS;

using Cydaria.HolebaseSI.Manager.Import.Formats.gINT;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;

using Cydaria.HolebaseSI.Manager.Import.Validation.gINT;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.Import;
using Cydaria.HolebaseSI.Manager.Import.Validation.Geodasy;
using Cydaria.HolebaseSI.Manager.Import.Formats.Geodasy;
using Cydaria.HolebaseSI.Manager.Import.Formats.CSV;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Model.Common;
using Cydaria.HolebaseSI.Manager.Common;
using NHibernate.Criterion;
using NHibernate;
using SQLProjection = Cydaria.HolebaseSI.Model.Persistance.SQLProjection;

namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    /// A manager for imports.
    /// </summary>
    public partial class ImportManager
    {
        /// <summary>
        /// Queues an import by creating the required <see cref="ImportEntry"/> and moving 
        /// the temporary document into the <see cref="DocumentType"/> specified to be used for processing later
        /// </summary>
        /// <param name="project">The project the queued import goes into.</param>
        /// <param name="comment">A comment over the import (i.e. reason and things done)</param>
        /// <param name="dataOrigin">Indication of who an import is from or from a particular group</param>
        /// <param name="sourceFormat">The format of the file to be imported</param>
        /// <param name="documentId">The id of the temp document to use</param>
        /// <param name="user">The user queuing the import</param>
        /// <param name="compressed">Whether the data is a compressed file (i.e. zip or cpkg)</param>
        /// <param name="errors">A set of validation errors.</param>
        /// <param name="status">Optional status for the resulting import entry, defaults to queued</param>
        /// <returns>Returns a <see cref="Task{ImportEntry}"/> created.</returns>
        public async Task<ImportEntry> QueueImportAsync(Guid project, string comment, string dataOrigin, SourceFormat sourceFormat, Guid documentId, Guid user, bool compressed, ImportStatus status, ValidationErrors errors)
        {
            // Stays null when validation fails, so callers must check errors rather than rely on a
            // returned entry.
            ImportEntry importEntry = null;

            // check project exists
            if (ServiceLocator.Manager.Project.GetProject(project) == null)
            {
                errors.Add(new ValidationError(string.Format(ImportResources.MissingProject, project)));
            }
            // check document exists
            TemporaryDocument tempDocument = ServiceLocator.Manager.TemporaryDocument.GetDocument(documentId);
            if (tempDocument == null)
            {
                errors.Add(new ValidationError(string.Format(ImportResources.MissingDocument, documentId)));
            }

            // Both checks run before anything is written, so a missing project and a missing
            // document are both reported together, and nothing is inserted.
            if (errors.Count == 0)
            {
                // create the import entry                                     
                importEntry = new ImportEntry
                {
                    Status = status,
                    FileCount = 1,
                    Project = project,
                    UploadUser = user,
                    UploadTime = ServiceLocator.Audit.GetServerTimestamp(),
                    Compressed = compressed,
                    Format = sourceFormat,
                    Origin = dataOrigin,
                    Comment = comment
                };

                // The entry is inserted first so that it has an Id for the document name and can
                // be linked below.
                ServiceLocator.DirectSQLManager.Insert(importEntry);

                string importEntryType = importEntry.GetType().Name;

                // create a document for this temp document
                Document document = new Document
                {
                    Name = string.Format("Import Entry {0} Document {1}", importEntry.Id, tempDocument.Name),
                    FileName = tempDocument.Name,
                    FileSize = tempDocument.Length.Value,
                    Type = DocumentType.importedFile,
                    Description = "Queued Import"
                };

                await ServiceLocator.Manager.Document.SaveDocumentAsync(document);
                // The document must be saved first so it has an Id to transfer the temporary
                // content into.
                await ServiceLocator.Manager.Document.TransferTemporaryDocumentAsync(tempDocument.Id, document.Id);

                // link it to the temp document
                ServiceLocator.Manager.Document.LinkDocument(importEntry, document, importEntryType);
            }

            return importEntry;
        }

        /// <summary>
        /// Method to get the source format from a string mapping type
        /// We persist import entries with Source format instead of XmlMapping type
        /// </summary>
        /// <param name="rawMappingType">string value of an XML mapping type. e.g. "CSV_AGS3"</param>
        /// <returns>The matching <see cref="SourceFormat" />, or null if there is none</returns>
        private SourceFormat? GetSourceFormat(string rawMappingType)
        {
            XMLMappingType mappingType;

            // Names that do not parse, and mapping types that have no source format, both fall
            // through to the error log and return null.
            if (Enum.TryParse(rawMappingType, out mappingType))
            {
                switch (mappingType)
                {
                    case XMLMappingType.ImportAGS31:
                        return SourceFormat.AGS31;
                    case XMLMappingType.ImportAGS4:
                        return SourceFormat.AGS4;
                    case XMLMappingType.ImportCSV:
                        return SourceFormat.CSV;
                    case XMLMappingType.ImportGeodasy:
                        return SourceFormat.Geodasy;
                    case XMLMappingType.ImportGint:
                        return SourceFormat.gINT;
                    case XMLMappingType.ImportRapidCPT:
                        return SourceFormat.RapidCPT;
                }
            }

            Log.Error("Could not find match for {0}", rawMappingType);
            return null;
        }

        /// <summary>
        /// To get XMLMappingType for SourceFormat
        /// </summary>
        /// <param name="format">The source format</param>
        /// <returns>The XMLMappingType for the SourceFormat<see cref="XMLMappingType" /></returns>
        public XMLMappingType? GetImportXmlMappingTypeForSourceFormat(SourceFormat format)
        {
            switch (format)
            {
                case SourceFormat.AGS31:
                    return XMLMappingType.ImportAGS31;
                case SourceFormat.AGS4:
                    return XMLMappingType.ImportAGS4;
                case SourceFormat.CSV:
                    return XMLMappingType.ImportCSV;
                case SourceFormat.RapidCPT:
                    return XMLMappingType.ImportRapidCPT;
                case SourceFormat.gINT:
                    return XMLMappingType.ImportGint;
                case SourceFormat.Geodasy:
                    return XMLMappingType.ImportGeodasy;
                // Formats such as AGSDump and PLog have no mapping type, so callers get null
                // instead of an exception.
                default:
                    Log.Information(
                        $"Unable to determine Import XMLMappingType for SourceFormat: {format}");
                    return null;
            }
        }

        /// <summary>
        /// Create a new project.
        /// </summary>
        /// <param name="id">The id of the project.</param>
        /// <param name="name">The name of the project.</param>
        /// <param name="mapCoordinateSystem">The project's map coordinate system.</param>
        /// <param name="configurationPack">The configuration pack.</param>
        /// <returns>Returns a <see cref="DynamicModel"/> that defines a project instance.</returns>
        private static DynamicModel CreateProject(string id, string name, MapCoordinateSystem mapCoordinateSystem, Guid configurationPack)
        {
            DynamicModel project = new DynamicModel("Project");

            project["ProjectID"] = id;
            project["ProjectTitle"] = name;
            project["HasData"] = true;
            project["uui_MapCoordinateSystem"] = mapCoordinateSystem.Id;
            project["uui_ConfigPack"] = configurationPack;
            project["AutomaticallyImportAbbreviations"] = true;
            project["AutomaticallyCreateUndefinedPicklistEntries"] = true;

            // set archived status
            PickList[] status = ServiceLocator.CPM.PickList.GetPickListsForProperty(project.Type, DOCUMENT_METADATA_PROPERTY_STATUS);
            // Status and category are set only when the config pack defines a matching pick list
            // entry. Otherwise the property is left unset, and this is not treated as an error.
            if (status != null)
            {
                // The comparison ignores case, so "Archive" and "ARCHIVE" also match.
                PickList archived = status.FirstOrDefault(x => string.Equals(x.Value, "archive", StringComparison.CurrentCultureIgnoreCase));
                if (archived != null)
                {
                    project[DOCUMENT_METADATA_PROPERTY_STATUS] = archived.Id;
                }
            }
            // set default category
            PickList[] category = ServiceLocator.CPM.PickList.GetPickListsForProperty(project.Type, DOCUMENT_METADATA_PROPERTY_CATEGORY);
            if (category != null)
            {
                PickList defaultcategory = category.FirstOrDefault(x => string.Equals(x.Value, "default", StringComparison.CurrentCultureIgnoreCase));
                if (defaultcategory != null)
                {
                    project[DOCUMENT_METADATA_PROPERTY_CATEGORY] = defaultcategory.Id;
                }
            }
            return project;
        }

        private static DetachedCriteria GetProjectQuery(string projectId)
        {
            DetachedCriteria criteria = DetachedCriteria.ForEntityName("Project");
            criteria.Add(Restrictions.Eq("ProjectID", projectId));
            return criteria;
        }

        private static bool IsProjectAvailable(string projectId)
        {
            DetachedCriteria criteria = GetProjectQuery(projectId).SetProjection(Projections.RowCount());
            // The row count projection means only a number is fetched, not the project entity.
            // When there are no rows, FirstOrDefault gives 0, so the result is false.
            return ServiceLocator.Persistance.List<int>(criteria).FirstOrDefault() > 0;
        }

        private static DynamicModel GetProject(string projectId)
        {
            DetachedCriteria criteria = GetProjectQuery(projectId);
            ServiceLocator.Persistance.List<DynamicModel>(criteria);
            return ServiceLocator.Persistance.List<DynamicModel>(criteria).FirstOrDefault();
        }

        /// <summary>
        /// Returns a specific import source format that can potentially be processed by the manager.
        /// </summary>
        /// <returns>A collection of <see cref="SourceFormatDetails"/> objects which represents the file format types supported by the import tool.</returns>
        public static List<SourceFormatDetails> GetImportFormats()
        {
            List<SourceFormatDetails> sourceFormatDetails = new List<SourceFormatDetails>();
            sourceFormatDetails.Add(ImportSourceAGS31);
            sourceFormatDetails.Add(ImportSourceAGS40);
            sourceFormatDetails.Add(ImportSourceAGS40_NZ);
            sourceFormatDetails.Add(ImportSourceCSV);
            sourceFormatDetails.Add(ImportSourceKeyLogbook);
            sourceFormatDetails.Add(ImportSourceGint);
            sourceFormatDetails.Add(ImportSourcePLog);
            sourceFormatDetails.Add(ImportSourceGeodasy);


            //RapidCPT is not offered for the UK region
            if (ServiceLocator.CPM.Model.ConfigPack.Region != "UK")
            {
                sourceFormatDetails.Add(ImportSourceRapidCPT);
            }


            return sourceFormatDetails;
        }

        /// <summary>
        /// Returns a format validator.
        /// </summary>
        /// <param name="format">The format to get the validator for.</param>
        /// <param name="path">The path to the file.</param>
        /// <param name="xmlMappingDefinition">The xml mapping, this only required if the xml mapping is passed in to the Geodasy validator.</param>
        /// <returns>A <see cref="IFormatValidator"/> that is able to validate the file.</returns>
        private IFormatValidator GetValidator(SourceFormat format, string path, XMLMappingDefinition xmlMappingDefinition)
        {
            // The path is checked before the format, so a blank path raises ArgumentNull even for
            // an unrecognised format.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "path");
            }

            switch (format)
            {
                case SourceFormat.AGS31:
                    Log.Debug("Using the AGS3 validator.");
                    // AGS 3.1 and 4.0 share one validator, which is told the format so it can
                    // apply the right rules.
                    return new AgsValidator(path, format);
                case SourceFormat.AGS4:
                    Log.Debug("Using the AGS4 validator.");
                    return new AgsValidator(path, format);
                case SourceFormat.CSV:
                case SourceFormat.CsvDump:
                case SourceFormat.RapidCPT:
                    Log.Debug("Using the CSV validator.");
                    // CSV, CsvDump and RapidCPT are all read as delimited text with the same
                    // delimiter and quote options.
                    return new CsvValidator(path, FileFormatOptions.CsvDelimiter, FileFormatOptions.CsvQuote);
                case SourceFormat.gINT:
                    Log.Debug("Using the gINT validator.");
                    return new GintValidator(path);
                case SourceFormat.Geodasy:
                    Log.Debug("Using the Geodasy validator.");
                    return new GeodasyValidator(path, xmlMappingDefinition);
                default:
                    throw new ImportException(ImportException.Type.UnrecognisedFormat, "Unrecognised SourceFormat: " + format);
            }
        }

        /// <summary>
        /// Returns a format converter.
        /// </summary>
        /// <param name="format">The format to get the validator for.</param>
        /// <param name="path">The path to the file.</param>
        /// <returns>A <see cref="IFormatConverter"/> that is able to convert from one format to another.</returns>
        private IFormatConverter GetConverter(SourceFormat format, string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "path");
            }

            switch (format)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                // AGSDump can be converted, but it has no validator, so validation for it throws
                // UnrecognisedFormat.
                case SourceFormat.AGSDump:
                    Log.Debug("Using the AGS converter.");
                    return new AgsConverter(path);
                case SourceFormat.CSV:
                case SourceFormat.CsvDump:
                case SourceFormat.RapidCPT:
                    return new CsvConverter(path, FileFormatOptions.CsvDelimiter, FileFormatOptions.CsvQuote);
                case SourceFormat.gINT:
                    return new GintConverter(path);
                case SourceFormat.Geodasy:
                    return new GeodasyConverter(path);
                default:
                    throw new ImportException(ImportException.Type.UnrecognisedFormat, "Unrecognised SourceFormat: " + format);
            }
        }

        /// <summary>
        /// The method to create a model value converter.
        /// </summary>
        /// <param name="source">The data to normalise.</param>
        /// <param name="format">The format of the data in the DataSet.</param>
        /// <param name="mappings">The mappings.</param>
        /// <returns>A new instance of a <see cref="ModelValueConverter"/>.</returns>
        public IModelValueConverter GetModelValueConverter(DataSet source, SourceFormat format, Mappings mappings)
        {
            switch (format)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                case SourceFormat.AGSDump:
                    return new AgsModelValueConverter(source, mappings);
                case SourceFormat.CSV:
                // gINT and Geodasy use the CSV value converter, which ignores the source data and
                // mappings; only AGS formats use them.
                case SourceFormat.gINT:
                case SourceFormat.CsvDump:
                case SourceFormat.Geodasy:
                case SourceFormat.RapidCPT:
                    return new CsvModelValueConverter();
                default:
                    throw new ImportException(ImportException.Type.UnrecognisedFormat, "Unrecognised SourceFormat: " + format);
            }
        }
    
        /// <summary>
        /// Prepares the temp tables in tempdb (ready for insert to and update from Holebase SI).
        /// </summary>
        /// <param name="mode">Whether the import is to add/merge data to an existing Holebase SI project, or add/merge data to a new Holebase SI project.</param>
        /// <param name="projectId">The project being imported to</param>
        /// <param name="data">The source data (from AGS, CSV, etc). May be manipulated after being added to the temp table - HUGE data sets may require the data is added to the temp table
        /// without manipulations, then updated separate.
        /// </param>
        /// <param name="newItems">A collection of the new data being prepared.</param>
        /// <param name="existingItems">A collection of updated data which is being prepared.</param>
        /// <param name="valueConverter">The value converter to use, created by <see cref="GetModelValueConverter(DataSet, SourceFormat, Mappings)"/></param>
        /// <param name="format">The source format (i.e. CSV, AGS, etc)</param>
        /// <param name="importResult">A result where if any error is encountered it should be added to the <see cref="ImportPreparationResult.FileErrors"/>.</param>
        /// <param name="processProject">Should we ignore the project data set?</param>
        /// <param name="postUpdateCallback">Called after each call to PopulateTemporaryTable, with the supplied table, keyFields, data table. </param>
        /// <param name="propertiesToExcludeForUpdateChecks">List of propertiesDefinitions to exclude for update checks</param>
        /// <returns>A collection of original table names and temp table names.</returns>
        public Dictionary<string, string> PrepareForInsertionAlt(ImportMode mode, Guid projectId, DataSet data,
            out Dictionary<string, HashSet<Guid>> newItems, out Dictionary<string, Dictionary<Guid, Guid>> existingItems, IModelValueConverter valueConverter,
            SourceFormat format, bool processProject, ImportPreparationResult importResult, PostUpdateCallback postUpdateCallback = null, IList<PropertyDefinition> propertiesToExcludeForUpdateChecks = null)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            newItems = new Dictionary<string, HashSet<Guid>>();
            existingItems = new Dictionary<string, Dictionary<Guid, Guid>>();

            Log.Debug("PrepareForInsertionAlt()");

            // Only New and Merge are handled; any other mode falls through to the exception at the
            // end.
            if (mode == ImportMode.InsertNewReplaceExisting || mode == ImportMode.InsertNewMergeExisting)
            {
                DataTable table;
                int counter;
                List<PropertyDefinition> hierarchicalFields = new List<PropertyDefinition>();

                for (counter = 0; counter < data.Tables.Count; counter++)
                {
                    table = data.Tables[counter];

                    // The files table holds file metadata, not entity records, so it is never
                    // matched or staged.
                    if (string.Equals(table.TableName, FILES_TABLE))
                    {
                        continue;
                    }

                    // The list is reused across tables, so it must be cleared first; otherwise
                    // keys from an earlier table would leak into this one.
                    hierarchicalFields.Clear();
                    hierarchicalFields.AddRange(GetHierarchicalKeyFields(table.TableName, true));

                    if (propertiesToExcludeForUpdateChecks != null)
                    {
                        foreach (PropertyDefinition propertyToExclude in propertiesToExcludeForUpdateChecks)
                        {
                            //only need to exclude keys from the same entity as the table (May also in the future need to take into account parent)
                            if (hierarchicalFields.Contains(propertyToExclude) && table.TableName.Equals(propertyToExclude.EntityName))
                            {
                                hierarchicalFields.Remove(propertyToExclude);
                            }
                        }
                    }

                    HashSet<Guid> table_new = new HashSet<Guid>();

                    // A table with no key fields left cannot be matched against existing records.
                    // It is therefore left out of newItems, existingItems and the result, and no
                    // progress is reported for it.
                    if (hierarchicalFields.Count == 0)
                    {
                        // there are no keys for this handling, this is a special case
                        continue;
                    }

                    // The Project table is skipped only when processProject is false. Every other
                    // table, and Project when processProject is true, goes on to be prepared.
                    if (!(!processProject && string.Equals(table.TableName, "Project")))
                    {
                        if (table.Rows.Count > 0)
                        {
                            // if there are no rows in the table, there is no project with the current projectId
                            // so this can just be inserted directly into the table
                            // (there wont be any duplicates)

                            if (IsTableEmpty(projectId, table.TableName))
                            {
                                foreach (DataRow row in table.Rows)
                                {
                                    table_new.Add((Guid)row["OBJECT_ID"]);
                                }
                                // populate table outputs                                
                                existingItems[table.TableName] = new Dictionary<Guid, Guid>();
                                newItems[table.TableName] = new HashSet<Guid>(table_new);

                                // No temp table is created in this case, so the table gets no
                                // entry in the returned dictionary and the callback is not
                                // invoked.
                                continue;
                            }


                            string onlyIdsTable;
                            string tempTable = PopulateTemporaryTable(projectId, valueConverter, table, hierarchicalFields, table_new, out onlyIdsTable, true);

                            // Checked before the outputs are built, so ambiguity is reported even
                            // though those records still land in existingItems and can still be
                            // updated.
                            AddValidationErrorsForAnyAmbiguousMatches(tempTable, table.TableName, importResult);

                            if (postUpdateCallback != null)
                            {
                                // Runs only when the project already holds rows for this table;
                                // the empty case was handled above and skipped the temp table
                                // entirely.
                                postUpdateCallback(table.TableName, tempTable, onlyIdsTable, hierarchicalFields, data.Tables[table.TableName], format);
                            }

                            // populate table outputs
                            existingItems[table.TableName] = GetSourceIdTable(tempTable);

                            // Whatever is left in table_new after removing the source ids found in
                            // the temp table is the set of truly new records. Example: source ids
                            // {A, B, C}, with A and C matched, leaves {B} as new.
                            table_new.ExceptWith(existingItems[table.TableName].Keys);
                            newItems[table.TableName] = table_new;

                            result.Add(table.TableName, tempTable);

                        }

                        // Progress is reported as stage 3 of 8. The total is Tables.Count + 1, so
                        // this stage never reports 100% on its own. For 4 tables the last report
                        // is 4 of 5.
                        ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_CHANGE_DETECTION, INITIAL_FINAL_STEP, counter + 1, data.Tables.Count + 1));
                    }
                }

                return result;
            }

            throw new ImportException(ImportException.Type.ArgumentOutOfRange, "Unsupported ImportMode specified.");
        }

        /// <summary>
        /// Adds a file error for each source record that matched more than one existing record.
        /// </summary>
        /// <param name="tempTableName">The temporary table holding the prepared records.</param>
        /// <param name="entityName">The name of the entity being imported.</param>
        /// <param name="importResult">The result the errors are added to.</param>
        private void AddValidationErrorsForAnyAmbiguousMatches(string tempTableName, string entityName, ImportPreparationResult importResult)
        {
            SQLCriteria ambiguousQuery = SQLCriteria.For<Guid>();
            // A source row whose Updated count is above 1 matched more than one existing record by
            // its hierarchical key, so there is no single row to update.
            ambiguousQuery.Sql = "from [" + tempTableName + "] where Updated > 1";
            ambiguousQuery.Projections.Add(new SQLProjection(TEMPORARY_TABLE_ID, TEMPORARY_TABLE_ID));

            // This first query is only an existence check; the per-key detail query below runs
            // just when at least one ambiguous row is present.
            if (ServiceLocator.DirectSQLManager.List<Guid>(ambiguousQuery).Count > 0)
            {
                EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(entityName);
                IEnumerable<PropertyDefinition> keyProperties = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(entity, false, false).OrderBy(p => p.Order);

                string keyDetailsSql = "from [" + tempTableName + "]\r\n                       where Updated > 1;";
                SQLCriteria keyDetailsQuery = SQLCriteria.For<string>();
                keyDetailsQuery.Sql = keyDetailsSql;
                // Builds one readable string per ambiguous row by joining its key columns in key
                // order. Null values become '' and each value is cut to 200 characters. For keys
                // Hole and Depth this gives something like "BH1, 2.5".
                keyDetailsQuery.Projections.Add(new SQLProjection("keyDetails",
                    string.Join(" + ', ' + ", keyProperties.Select(p => "isnull(convert(nvarchar(200), [" + ModelCPM.RemoveIdPrefixFromPropertyName(p.PropertyName) + "]), '')")) ?? ""));

                IList<string> ambiguousKeys = ServiceLocator.DirectSQLManager.List<string>(keyDetailsQuery);

                // FileErrors may not have been created yet by the caller, so it is created on
                // first use rather than assumed.
                if (importResult.FileErrors == null)
                {
                    importResult.FileErrors = new ValidationErrors();
                }

                foreach (string keyDetails in ambiguousKeys)
                {
                    ValidationError error = new ValidationError("Multiple existing records found matching '" + entityName + "' : '" + keyDetails + "'");
                    importResult.FileErrors.Add(error);
                }
            }
        }
    }
}
