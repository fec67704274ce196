using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import.Files;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HoleBASESI.CoreResources.Manager;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Import.Documents
{
    /// <summary>
    /// Validates CSV files that list documents against existing records, then imports the files as
    /// document versions and links them to those records. Validation state (the picklist tables) is
    /// rebuilt on each linking pass, so one instance can be reused across files.
    /// </summary>
    public class DocumentsImportManager
    {
        public const string COLUMN_PROJECT_ID = "Project ID";
        public const string COLUMN_PROJECT_ID_RAW = "ProjectID";
        public const string COLUMN_NAME = "Name";
        public const string COLUMN_CATEGORY = "Category";
        public const string COLUMN_STATUS = "Status";
        public const string COLUMN_DESCRIPTION = "Description";
        public const string COLUMN_PATH = "Path";
        public const string COLUMN_LOCATION_ID = "LocationID";
        private const string CONFIG_PACK_ENTITY = "ConfigPack";
        private const string OBJECT_ID_STORED = "OBJECT_ID_STORED";
        private const string KEY_FIELD_DELIMITER = ",";
        private const string FILE_SUBDIRECTORY = "FILE";
        private const int BYTES_PER_MEGABYTE = 1048576;
        private const string EXTENSION_SPLITTER = ".";
        private const string CSV_FILTER = "*.csv";
        private const short DEFAULT_INITIAL_VERSION = 1;

        private static readonly string[] COMMON_FIELDS = new[] { COLUMN_NAME, COLUMN_CATEGORY, COLUMN_STATUS, COLUMN_PATH };

        private Dictionary<string, PickList> _knownCategories;
        private Dictionary<string, PickList> _knownStates;

        /// <summary>
        /// Read once when the type is first used. Key properties whose names start with this prefix
        /// are not treated as CSV columns.
        /// </summary>
        private static readonly string REFERENCE_PREFIX = ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");

        /// <summary>
        /// The empty handler means Invoke never meets a null delegate, even with no subscribers.
        /// </summary>
        public event EventHandler<DocumentImportEventArgs> MessageRaised = (a, b) => { };

        /// <summary>
        /// Typically used for validation, will not import, simply searches the target directory
        /// and uses the CSVValidator to check each file
        /// </summary>
        /// <param name="directory"> the directory to search </param>
        /// <param name="readResultTable"> Returns a lookup of the path to the returned dataset or invalid entries</param>
        /// <param name="target">An optional alternate source for instances based on the same format (import explorer)</param>
        /// <param name="locationIDs">An optional collection of locationIDs that can be used to limit the information imported
        /// if there is only the one supertype explorer open</param>
        /// <returns></returns>
        public bool TryGetEntries(string directory, out Dictionary<string, ReadResult> readResultTable, DataSet target = null, IEnumerable<string> locationIDs = null)
        {
            readResultTable = new Dictionary<string, ReadResult>();

            ValidationErrors validationErrors;
            IEnumerable<HolebaseSI.Model.Import.Files.DocumentEntry> entries;
            IEnumerable<HolebaseSI.Model.Import.Files.DocumentEntry> missingEntries;

            ReadResult tempResult;
            foreach (var csvFile in Directory.GetFiles(directory, CSV_FILTER, SearchOption.TopDirectoryOnly))
            {
                RaiseMessage(DocumentImportMessages.ReadingFile, DocumentImportEventArgs.MessageType.Information, csvFile);
                tempResult = new ReadResult();
                tempResult.Path = csvFile;

                tempResult.Valid = TryGetEntries(csvFile, out validationErrors, out entries, out missingEntries, target, locationIDs);
                tempResult.ValidationErrors = validationErrors;
                tempResult.Entries = entries;
                tempResult.InvalidEntries = missingEntries;

                RaiseMessage(DocumentImportMessages.DiscoveredValidEntries, DocumentImportEventArgs.MessageType.Information, tempResult.Entries.Count());
                int failedEntries = tempResult.InvalidEntries.Count();
                if (failedEntries > 0)
                {
                    RaiseMessage(DocumentImportMessages.DiscoveredInvalidEntries, DocumentImportEventArgs.MessageType.Error, failedEntries);
                }
                foreach (var error in tempResult.ValidationErrors)
                {
                    RaiseMessage(DocumentImportMessages.ValidationError, DocumentImportEventArgs.MessageType.Information, error.Message);
                }
                if (tempResult.ValidationErrors.Count > 0)
                {
                    RaiseMessage(DocumentImportMessages.InvalidFile, DocumentImportEventArgs.MessageType.Error, csvFile);
                }
                // Keyed by full file path. Each file is enumerated once, so entries are not
                // overwritten.
                readResultTable[csvFile] = tempResult;
            }

            // With no CSV files in the folder, All returns true.
            return readResultTable.Values.All(result => result.Valid);
        }

        /// <summary>
        /// Used directly by the Import Explorer to validate a file, typically replaces the documents tab
        /// </summary>
        /// <param name="path"> The csv to import</param>
        /// <param name="validationErrors">resulting validation errors</param>
        /// <param name="entries">the instances that can be imported</param>
        /// <param name="missingEntries">instances that could not be found</param>
        /// <param name="target">An optional alternate source for instances based on the same format (import explorer)</param>
        /// <param name="locationIDs">An optional collection of locationIDs that can be used to limit the information imported
        /// if there is only the one supertype explorer open</param>
        /// <returns></returns>
        public bool TryGetEntries(string path, out ValidationErrors validationErrors, out IEnumerable<HolebaseSI.Model.Import.Files.DocumentEntry> entries, out IEnumerable<HolebaseSI.Model.Import.Files.DocumentEntry> missingEntries, DataSet target = null, IEnumerable<string> locationIDs = null)
        {
            CsvValidator csvValidator = new CsvValidator(path, ',', '"');
            validationErrors = new ValidationErrors();

            ValidationResult result = null;
            // The out values start empty so callers can still enumerate them when the CSV check
            // fails early.
            entries = missingEntries = Enumerable.Empty<HolebaseSI.Model.Import.Files.DocumentEntry>();
            if (!csvValidator.IsValid(out result))
            {
                return false;
            }

            DataSet csvData = result.Data;

            //concept currently does not support multiple tables
            if (csvData.Tables.Count == 0)
            {
                validationErrors.Add(new ValidationError(DocumentImportResources.NoTablesFound, ValidationStatus.Failed, ValidationSource.Persistency));
                return false;
            }

            DataTable csvTable = csvData.Tables[0];
            string entity = csvTable.TableName;

            // Each row gets a fresh random OBJECT_ID. The source-id lookup maps it to the stored
            // record's id, and that id is written into OBJECT_ID_STORED. Removing either column
            // breaks the row-to-instance matching further down.
            csvTable.Columns.Add("OBJECT_ID", typeof(Guid));
            csvTable.Columns.Add(OBJECT_ID_STORED, typeof(Guid));
            foreach (DataRow row in csvTable.Rows)
            {
                row["OBJECT_ID"] = Guid.NewGuid();
            }

            List<HolebaseSI.Model.Import.Files.DocumentEntry> foundInstances = new List<HolebaseSI.Model.Import.Files.DocumentEntry>();
            List<HolebaseSI.Model.Import.Files.DocumentEntry> missingInstances = new List<HolebaseSI.Model.Import.Files.DocumentEntry>();

            entries = foundInstances;
            missingEntries = missingInstances;

            if (ServiceLocator.Manager.Project.HasCurrentProject)
            {
                //checks if we are dealing with project locked hole base, if there is a project active we have to be importing project data
                if (csvTable.Columns.Contains(COLUMN_PROJECT_ID) && !string.Equals(entity, "Project"))
                {
                    //we have a project code column in data we dont need, only needed for project type information
                    validationErrors.Add(new ValidationError(DocumentImportResources.ProjectColumnPresent, ValidationStatus.Failed, ValidationSource.Persistency));
                }
                else if (!csvTable.Columns.Contains(COLUMN_PROJECT_ID) && string.Equals(entity, "Project"))
                {
                    //we dont have a project code column in the table of data that represents projects
                    validationErrors.Add(new ValidationError(DocumentImportResources.ProjectColumnMissingForProject, ValidationStatus.Failed, ValidationSource.Persistency));
                }
                else
                {
                    //currently in a project and importing project type information
                    DoDocumentLinking(path, validationErrors, csvTable, entity, foundInstances, missingInstances, ServiceLocator.Manager.Project.CurrentProject[COLUMN_PROJECT_ID_RAW].ToString(), inProjectMode: true, target: target, locationIDs: locationIDs);
                }
            }
            else
            {
                //no active project so lets see if we have any project information
                if (!csvTable.Columns.Contains(COLUMN_PROJECT_ID))
                {
                    //can only really set documents against projects that are in the spreadsheet directly
                    validationErrors.Add(new ValidationError(DocumentImportResources.ProjectColumnMissing, ValidationStatus.Failed, ValidationSource.Persistency));
                    return false;
                }

                //now process each row and split out the different projects, we can then make sure 
                //this user has access to these projects and validate each individual project
                List<string> projectIds = csvTable.DefaultView.ToTable(true, COLUMN_PROJECT_ID).Rows.Cast<DataRow>().Select(row => row[COLUMN_PROJECT_ID] as string).ToList();
                DynamicModel project = null;
                foreach (string projectId in projectIds)
                {
                    // Each project is opened only while its rows are linked, and the finally block
                    // closes it even if linking throws. Linking renames the key columns of the
                    // table it is given, so each project gets its own copy.
                    if ((project = ServiceLocator.Manager.Project.GetProject(projectId)) != null)
                    {
                        try
                        {
                            ServiceLocator.Manager.Project.OpenProject(project.Id);
                            DoDocumentLinking(path, validationErrors, csvTable.Copy(), entity, foundInstances, missingInstances, projectId);
                        }
                        finally
                        {
                            if (ServiceLocator.Manager.Project.HasCurrentProject)
                            {
                                ServiceLocator.Manager.Project.CloseProject();
                            }
                        }
                    }
                    else
                    {
                        validationErrors.Add(new ValidationError(string.Format(DocumentImportResources.UnrecognisedProject, projectId), ValidationStatus.Failed, ValidationSource.Persistency));
                    }
                }
            }

            // A file counts as valid only when it produced no errors and no row was left
            // unmatched.
            return validationErrors.Count == 0 && missingEntries.Count() == 0;
        }

        /// <summary>
        /// Given a table and a project, check if we can locate the supplied rows, ensuring the columns are valid and that
        /// required information is present.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="validationErrors"></param>
        /// <param name="csvTable"></param>
        /// <param name="entity"></param>
        /// <param name="foundInstances"></param>
        /// <param name="missingInstances"></param>
        /// <param name="projectId"></param>
        /// <param name="inProjectMode"></param>
        /// <param name="target">An optional alternate source for instances based on the same format (import explorer)</param>
        /// <param name="locationIDs">An optional collection of locationIDs that can be used to limit the information imported
        /// if there is only the one supertype explorer open</param>
        /// <returns></returns>
        private bool DoDocumentLinking(string path, ValidationErrors validationErrors, DataTable csvTable, string entity, List<HolebaseSI.Model.Import.Files.DocumentEntry> foundInstances, List<HolebaseSI.Model.Import.Files.DocumentEntry> missingInstances, string projectId, bool inProjectMode = false, DataSet target = null, IEnumerable<string> locationIDs = null)
        {
            try
            {
                EntityDefinition entityDef = ServiceLocator.CPM.Model.GetEntity(entity);

                if (entityDef == null)
                {
                    validationErrors.Add(new ValidationError(string.Format(DocumentImportResources.UnrecognisedEntity, entity), ValidationStatus.Failed, ValidationSource.Persistency));
                    return false;
                }

                PopulatePicklistTables();

                // System properties, prefixed reference properties and config-pack properties are
                // dropped, so the CSV does not have to supply them.
                List<PropertyDefinition> entityKeys = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(entityDef, true, true).
                                                                                 Where(property =>
                                                                                             !property.IsSystemProperty &&
                                                                                            !property.PropertyName.StartsWith(REFERENCE_PREFIX) &&
                                                                                            !property.EntityName.Equals(CONFIG_PACK_ENTITY))
                                                                                        .ToList();

                // Project ID is removed here because its presence is already checked against the
                // project mode.
                List<string> entityKeyColumns = entityKeys.Select(property => property.DisplayNameShort ?? property.PropertyName)
                                                          .Where(property => !string.Equals(property, COLUMN_PROJECT_ID))
                                                          .ToList();

                CheckColumnsExist(csvTable, COMMON_FIELDS, validationErrors);
                CheckColumnsExist(csvTable, entityKeyColumns, validationErrors);

                // Column errors stop the pass before any row is read, since row access below
                // assumes these columns exist.
                if (validationErrors.Count > 0)
                {
                    return false;
                }
                HashSet<Guid> entityIds = new HashSet<Guid>();
                string errorMessage = null;

                Dictionary<string, string> realNames = new Dictionary<string, string>();

                foreach (PropertyDefinition property in entityKeys)
                {
                    realNames[property.DisplayNameShort ?? property.PropertyName] = property.PropertyName;
                }

                // CSV headers use each key's short display name, but the temporary-table and
                // target lookups work on property names. Key columns are renamed in place here, so
                // later reads of key values must go through realNames.
                foreach (DataColumn col in csvTable.Columns)
                {
                    if (realNames.ContainsKey(col.ColumnName))
                    {
                        col.ColumnName = realNames[col.ColumnName];
                    }
                }

                Dictionary<Guid, Guid> sourceInstanceTable = new Dictionary<Guid, Guid>();

                if (target != null)
                {
                    // A target with no table of the same name, or an empty one, leaves the lookup
                    // empty, so no rows are processed.
                    DataTable table = target.Tables[csvTable.TableName];
                    if (table != null && table.Rows.Count != 0)
                    {
                        sourceInstanceTable = ServiceLocator.Manager.Import.GetSourceTableFromTarget(csvTable, table, validationErrors);
                    }
                }
                else
                {
                    // In project mode the open project already limits the data, so no project
                    // filter is applied.
                    var tempTableName = ServiceLocator.Manager.Import.PopulateTemporaryTable(ServiceLocator.Manager.Project.CurrentProjectID.Value, new CsvModelValueConverter(), csvTable, entityKeys, entityIds, out errorMessage, deleteDuplicates: false, query: inProjectMode ? null : GetProjectQuery(projectId));
                    sourceInstanceTable = ServiceLocator.Manager.Import.GetSourceIdTable(tempTableName);
                }

                // Against an alternate target, if no row matched any stored instance, nothing below
                // runs. Otherwise every row is checked, so rows that match nothing are reported as
                // missing.
                if (sourceInstanceTable.Count > 0 || target == null)
                {
                    Guid instanceId = Guid.Empty;
                    HolebaseSI.Model.Import.Files.DocumentEntry tempEntry = null;
                    string projectRoot = Path.Combine(Path.GetDirectoryName(path), FILE_SUBDIRECTORY);
                    string absolutePath = null;
                    IEnumerable<DataRow> rows;
                    if (!inProjectMode)
                    {
                        // Outside project mode the same table holds several projects, so only this
                        // project's rows are processed. The filter is written against the
                        // ProjectID column name.
                        rows = csvTable.Select(GetProjectQuery(projectId));

                    }
                    else
                    {
                        rows = csvTable.Rows.Cast<DataRow>();
                    }

                    foreach (DataRow row in rows)
                    {
                        // Row filtering by location applies only when a set of ids is supplied
                        // and the file has a LocationID column. Otherwise every row is kept.
                        if (locationIDs != null && row.Table.Columns.Contains(COLUMN_LOCATION_ID))
                        {
                            //if we have supplied ids, the only instances we should be bothered with are the ones belonging to these ids'
                            string id = GetRowValue(row, COLUMN_LOCATION_ID);
                            if (!locationIDs.Contains(id))
                            {
                                continue;
                            }
                        }

                        tempEntry = new HolebaseSI.Model.Import.Files.DocumentEntry();
                        tempEntry.EntityName = entity;
                        tempEntry.ProjectId = projectId;

                        tempEntry.Name = GetRowValue(row, COLUMN_NAME);
                        tempEntry.Status = GetRowValue(row, COLUMN_STATUS);
                        tempEntry.Category = GetRowValue(row, COLUMN_CATEGORY);
                        tempEntry.Path = GetRowValue(row, COLUMN_PATH);
                        tempEntry.Description = GetRowValue(row, COLUMN_DESCRIPTION);

                        // Key values are read through the renamed property column, but stored
                        // under the short display name that the CSV used.
                        foreach (var key in entityKeyColumns)
                        {
                            //we need to use the actual key
                            if (realNames.ContainsKey(key))
                            {
                                tempEntry.KeyFields.Add(GetKeyValuePair(key, row[realNames[key]]));
                            }
                        }

                        //line up the IDs
                        instanceId = (Guid)row["OBJECT_ID"];
                        if (sourceInstanceTable.ContainsKey(instanceId))
                        {
                            // The stored id is kept both on the row and on the entry. Import later
                            // depends on StoredInstanceId having a value.
                            row[OBJECT_ID_STORED] = tempEntry.StoredInstanceId = sourceInstanceTable[instanceId];
                            foundInstances.Add(tempEntry);
                        }
                        else if (target == null)
                        {
                            //we have a genuine missing instance, add it to the list
                            missingInstances.Add(tempEntry);
                            validationErrors.Add(new ValidationError(string.Format(DocumentImportResources.MissingInstance, tempEntry.EntityName, GetKeyFieldsString(tempEntry)), ValidationStatus.Failed, ValidationSource.Persistency));
                        }

                        // Both picklists are checked for every row, matched or not, so a single
                        // row can report several errors.
                        ValidatePicklist(_knownCategories, tempEntry.Category, tempEntry, validationErrors, DocumentImportResources.UnrecognisedCategory, (document, picklist) => { document.CategoryId = picklist.Id; });
                        ValidatePicklist(_knownStates, tempEntry.Status, tempEntry, validationErrors, DocumentImportResources.UnrecognisedStatus, (document, picklist) => { document.StatusId = picklist.Id; });

                        // Paths in the CSV are relative to a FILE folder next to the CSV file. A
                        // path that leaves that folder is reported as a missing file.
                        absolutePath = Path.Combine(projectRoot, tempEntry.Path);
                        if (IsWithinFolder(projectRoot, absolutePath) && File.Exists(absolutePath))
                        {
                            string extension = Path.GetExtension(absolutePath);
                            // Path.GetExtension returns ".pdf" for a.pdf, which becomes "pdf". A
                            // file with no extension gives an empty string, which is then looked
                            // up as is.
                            if (extension != null)
                            {
                                extension = extension.Replace(EXTENSION_SPLITTER, string.Empty);
                            }
                            tempEntry.AbsolutePath = absolutePath;

                            //need to validate this extension - would be good to have these
                            //in memory in case of hundreds of docs being imported
                            var documentExtension = ServiceLocator.Manager.Document.GetExtensionByExtension(extension);
                            if (documentExtension != null)
                            {
                                FileInfo info = new FileInfo(absolutePath);

                                // The per-extension limit is compared in bytes. The message shows
                                // it as whole megabytes.
                                if (info.Length > documentExtension.FileSize)
                                {
                                    validationErrors.Add(new ValidationError(string.Format(DocumentImportResources.FileLargerThanSupported, extension, ToMegabytes(documentExtension.FileSize)), ValidationStatus.Failed, ValidationSource.Persistency));
                                }
                            }
                            else
                            {
                                validationErrors.Add(new ValidationError(string.Format(DocumentImportResources.UnsupportedExtension, extension), ValidationStatus.Failed, ValidationSource.Persistency));
                            }
                        }
                        else
                        {
                            validationErrors.Add(new ValidationError(string.Format(DocumentImportResources.MissingFile, absolutePath), ValidationStatus.Failed, ValidationSource.Persistency));
                        }
                    }
                }
            }
            catch (HBValidationFailedException e)
            {
                // Validation exceptions keep their detailed errors. Any other exception is logged
                // and reduced to one generic error.
                validationErrors.AddRange(e.ValidationErrors);
            }
            catch (Exception e)
            {
                validationErrors.Add(new ValidationError("Unknown error, please contact support.", ValidationStatus.Failed, ValidationSource.Persistency));
                Log.Error("Error bulk importing documents", e);
            }
            // The error list is shared across every project in the file, so an error from an
            // earlier project also makes this call return false.
            if(validationErrors.Count == 0)
            { 
                return missingInstances.Count == 0; 
            }
            else
            {
                return false;
            }
        }

        private string GetProjectQuery(string projectId)
        {
            // Single quotes are doubled so an id like A'1 becomes the filter ProjectID = 'A''1'
            // and cannot end the DataTable expression string early.
            return String.Format("{0} = '{1}'", COLUMN_PROJECT_ID_RAW, projectId == null ? null : projectId.Replace("'", "''"));
        }

        private static bool IsWithinFolder(string folder, string candidate)
        {
            // Both paths are made absolute, which resolves any ".." segments. A trailing separator
            // is added to the root so that a folder like ...\FILE does not also match
            // ...\FILE2\x.pdf.
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(candidate);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private long ToMegabytes(long bytesValue)
        {
            // Integer division truncates, so 1572864 bytes is reported as 1 MB and anything under
            // 1048576 bytes as 0.
            return bytesValue / BYTES_PER_MEGABYTE;
        }

        private bool ValidatePicklist(Dictionary<string, PickList> knownValues, string value, HolebaseSI.Model.Import.Files.DocumentEntry documentEntry, ValidationErrors validationErrors, string errorMessageFormat, Action<HolebaseSI.Model.Import.Files.DocumentEntry, PickList> validAction)
        {
            // Matching uses the dictionary's default comparer, so case and spacing must match the
            // picklist value exactly. On success the callback copies the picklist id onto the
            // entry.
            if (!string.IsNullOrWhiteSpace(value) && knownValues.ContainsKey(value))
            {
                validAction.Invoke(documentEntry, knownValues[value]);
                return true;
            }
            else
            {
                // Blank or whitespace values are shown as an empty string in the message.
                string actualValue = string.Empty;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    actualValue = value;
                }
                validationErrors.Add(new ValidationError(String.Format(errorMessageFormat, actualValue, GetKeyFieldsString(documentEntry)), ValidationStatus.Failed, ValidationSource.Persistency));
                return false;
            }
        }

        private static string GetKeyFieldsString(HolebaseSI.Model.Import.Files.DocumentEntry tempEntry)
        {
            // Entries are KeyValuePairs, so each one prints as [key, value] and they are joined
            // with commas.
            return string.Join(KEY_FIELD_DELIMITER, tempEntry.KeyFields.ToArray());
        }

        /// <summary>
        /// Checks the return value from a specific column with a row, need to
        /// check column existance first, more specific use case for when multiple
        /// files are being imported/validated, the column may not exist for every file
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private string GetRowValue(DataRow row, string column)
        {
            string result = null;

            // The column may not exist for every file. Missing columns, DBNull cells and
            // non-string values all give null.
            if (row.Table.Columns.Contains(column) && row[column] != DBNull.Value)
            {
                result = row[column] as string;
            }

            return result;
        }

        private KeyValuePair<T, U> GetKeyValuePair<T, U>(T key, U value)
        {
            return new KeyValuePair<T, U>(key, value);
        }

        private static void CheckColumnsExist(DataTable csvTable, IEnumerable<string> columnNames, ValidationErrors validationErrors)
        {
            foreach (string columnName in columnNames)
            {
                // The DataColumnCollection indexer returns null for an unknown name, so nothing
                // throws here.
                if (csvTable.Columns[columnName] == null)
                {
                    validationErrors.Add(new ValidationError(String.Format(DocumentImportResources.MissingColumn, columnName), ValidationStatus.Failed, ValidationSource.Persistency));
                }
            }
        }

        /// <summary>
        /// Categories and statuses come from the picklist groups bound to DocumentMetaData's
        /// category and status properties. They are reloaded on every linking pass.
        /// </summary>
        private void PopulatePicklistTables()
        {
            DocumentMetaData objectToCheck = new DocumentMetaData();
            EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(typeof(DocumentMetaData).Name);

            PropertyDefinition categoryProperty = ServiceLocator.CPM.Model.GetProperty(entity, ModelNames.GetPropertyName(objectToCheck, d => d.uui_Category));
            PropertyDefinition stateProperty = ServiceLocator.CPM.Model.GetProperty(entity, ModelNames.GetPropertyName(objectToCheck, d => d.uui_Status));

            _knownCategories = GetPicklistValues(ServiceLocator.CPM.PickList.GetGroupDefinition(categoryProperty));
            _knownStates = GetPicklistValues(ServiceLocator.CPM.PickList.GetGroupDefinition(stateProperty));
        }

        private Dictionary<string, PickList> GetPicklistValues(PickListGroupDefinition picklistGroup)
        {
            Dictionary<string, PickList> picklistValues = new Dictionary<string, PickList>();

            // If two entries share a value, the later one wins.
            foreach (PickList picklist in ServiceLocator.CPM.PickList.GetPickListsForGroup(picklistGroup))
            {
                picklistValues[picklist.Value] = picklist;
            }
            return picklistValues;
        }
        /// <summary>
        /// Performs the actual import operation, goes through the following steps
        /// 
        /// 1 Check the project set, enumerate through unique projects
        /// 2 Open that project
        /// 3 If it is a valid project
        /// -> Enumerate through all document entries
        /// -> Check what documents already exist for that DocumentEntry
        /// -> Create a new document meta data, set its values from the DocumentEntry
        /// -> Check if the file is already linked to that instance
        /// -> If it exists, set the parent Id to the old files parent id, then increment the version up by 1
        /// -> If it doesnt exist, create a new unique parent id (Guid.Comb), set DEFAULT_INITIAL_VERSION to 1
        /// -> Set the project Id from the opened project
        /// -> Description can be empty
        /// 
        /// Other configurations
        /// -> Document Type is always standard
        /// -> Include in export is true
        /// -> Secured is false
        /// -> User Uploaded is current user, date uploaded is now
        /// -> Category and State set from picklist values
        ///     
        ///     
        /// If inProjectMode is false, the manager does not have an already open project; 
        /// it will go through each project found in the file, open, import, then close
        /// If inProjectMode is true, the manager will not open a project as the current entry
        /// must be from the same project, and therefore it does not close it
        ///     
        /// </summary>
        /// <param name="documents">document entries already parsed from dataset</param>
        /// <param name="inProjectMode">Is a project already open</param>
        public void Import(IEnumerable<HolebaseSI.Model.Import.Files.DocumentEntry> documents, bool inProjectMode = false)
        {
            string projectId = null;
            DynamicModel project = null;

            FileInfo fileInfo = null;
            Dictionary<string, DocumentEntityLinkData> knownFiles = new Dictionary<string, DocumentEntityLinkData>();
            EntityDefinition entityDefinition = null;

            if (!ServiceLocator.Manager.Auth.HasCurrentUser)
            {
                throw new HBBaseException("No Current User. Cannot Import Documents");
            }

            Guid currentUserId = ServiceLocator.Manager.Auth.CurrentUserId.Value;

            // Entries are grouped by project so that, outside project mode, each project is opened
            // and closed once.
            foreach (var projectEntries in documents.GroupBy(document => document.ProjectId))
            {
                projectId = projectEntries.Key;
                project = ServiceLocator.Manager.Project.GetProject(projectId);
                DocumentMetaData documentMetaData = null;
                // Entries for a project that cannot be found are skipped and only logged.
                if (project != null)
                {
                    if (!inProjectMode)
                    {

                        RaiseMessage(DocumentImportMessages.OpeningProject, DocumentImportEventArgs.MessageType.Information, projectId);
                        ServiceLocator.Manager.Project.OpenProject(project.Id);
                    }
                    foreach (HolebaseSI.Model.Import.Files.DocumentEntry document in projectEntries)
                    {
                        //we need to find the linked files for this document to see if it already exists and needs versioning
                        entityDefinition = ServiceLocator.CPM.Model.GetEntity(document.EntityName);
                        // StoredInstanceId must have a value, so only entries from the found list
                        // can be passed in.
                        DocumentEntityLinkData[] linkedFiles = ServiceLocator.Manager.Document.GetDocumentsEntityLinkData(DocumentType.objectAttachedDoc, entityDefinition, document.StoredInstanceId.Value);
                        // The map is reused and cleared for each document, so existing files are
                        // matched only against that record's own links.
                        knownFiles.Clear();
                        foreach (var file in linkedFiles)
                        {
                            knownFiles[file.FileName] = file;
                        }
                        //prep the Document
                        documentMetaData = new DocumentMetaData();
                        documentMetaData.Name = document.Name;
                        documentMetaData.FileName = Path.GetFileName(document.AbsolutePath);
                        documentMetaData.Extension = Path.GetExtension(document.AbsolutePath).Replace(EXTENSION_SPLITTER, string.Empty);
                        fileInfo = new FileInfo(document.AbsolutePath);
                        documentMetaData.FileSize = fileInfo.Length;

                        // An existing link is found by file name alone. The new upload shares the
                        // old ParentVersionId and takes its version plus one, for example 3
                        // becomes 4.
                        if (knownFiles.ContainsKey(documentMetaData.FileName))
                        {
                            //file already exists, need to get the parent version id and increment from the latest one
                            DocumentEntityLinkData previousInstance = knownFiles[documentMetaData.FileName];
                            var metaData = ServiceLocator.Manager.Document.GetDocumentMetaData(previousInstance.DocumentId);

                            documentMetaData.ParentVersionId = metaData.ParentVersionId;
                            documentMetaData.Version = metaData.Version + 1;
                        }
                        else
                        {
                            // A new file starts a new version chain with its own parent id at
                            // version 1.
                            documentMetaData.ParentVersionId = ServiceLocator.Persistance.GenerateGuidComb();
                            documentMetaData.Version = DEFAULT_INITIAL_VERSION;
                        }

                        documentMetaData.Type = DocumentType.objectAttachedDoc;
                        documentMetaData.uui_Project = project.Id;
                        documentMetaData.IncludeInAGSExport = true;
                        documentMetaData.Secured = false;
                        documentMetaData.UserUploaded = currentUserId;
                        documentMetaData.DateUploaded = DateTime.Now;
                        documentMetaData.uui_Category = document.CategoryId;
                        documentMetaData.uui_Status = document.StatusId;
                        documentMetaData.Description = document.Description;

                        RaiseMessage(DocumentImportMessages.ImportingFile, DocumentImportEventArgs.MessageType.Information, documentMetaData.FileName, document.EntityName, GetKeyFieldsString(document));
                        //save the document project for that document
                        ServiceLocator.Manager.Document.SaveDocumentAsync(documentMetaData, fileInfo).Wait();
                        //now we have a DocumentMetaData map that to the document for that entity
                        ServiceLocator.Manager.Document.LinkDocument(document.StoredInstanceId.Value, document.EntityName, documentMetaData);
                    }
                    if (!inProjectMode)
                    {
                        ServiceLocator.Manager.Project.CloseProject();
                        RaiseMessage(DocumentImportMessages.ClosedProject, DocumentImportEventArgs.MessageType.Information, projectId);
                    }
                }
                else
                {
                    Log.Error("Cannot open project {0}", projectId);

                }
            }

        }

        public FileInfo CreateCSVDocumentFileForEntity(string filePath, EntityDefinition entityDefinition, List<HolebaseSI.Model.Import.Files.DocumentEntry> documents)
        {
            FileInfo fileInfo = new FileInfo(filePath);
            // FileMode.Create overwrites any existing file at this path.
            using (FileStream fileStream = fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8))
                {
                    string[] headers = GetCSVHeaders(entityDefinition).ToArray();

                    // The header row is written first, then one row per entry in the order given.
                    writer.WriteLine(ServiceLocator.Manager.CSV.Delimit(headers));

                    foreach (HolebaseSI.Model.Import.Files.DocumentEntry document in documents)
                    {
                        string[] row = GetCSVRow(document).ToArray();
                        writer.WriteLine( ServiceLocator.Manager.CSV.Delimit(row));
                    }
                    writer.Flush();
                }
            }
            return fileInfo;
        }

        private List<string> GetCSVRow(HolebaseSI.Model.Import.Files.DocumentEntry document)
        {
            // All key fields are joined into a single cell, followed by name, category, status and
            // path.
            return new List<string>() { GetKeyFieldsString(document), document.Name, document.Category, document.Status, document.Path };
        }

        private List<string> GetCSVHeaders(EntityDefinition entityDefinition)
        {
            List<string> headers = new List<string>();
            // Only Project and Location templates get a leading id column. Every other entity gets
            // just the four common columns.
            if (entityDefinition.EntityName == "Project")
            {
                headers.Add(COLUMN_PROJECT_ID);
            }
            else if (entityDefinition.EntityName == Persistance.ModelNames.Location.EntityName)
            {
                headers.Add("Location ID");
            }

            headers.Add(COLUMN_NAME);
            headers.Add(COLUMN_CATEGORY);
            headers.Add(COLUMN_STATUS);
            headers.Add(COLUMN_PATH);
            return headers;
        }

        private void RaiseMessage(string message, DocumentImportEventArgs.MessageType type = DocumentImportEventArgs.MessageType.Information, params object[] values)
        {
            // The message is a composite format string filled from values, for example "{0}" with
            // a file path.
            MessageRaised.Invoke(this, new DocumentImportEventArgs(String.Format(message, values), type));
        }
    }
}
