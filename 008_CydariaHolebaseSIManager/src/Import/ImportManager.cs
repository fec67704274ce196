/*
 * Holds the step numbers that import progress events report, the descriptors of each supported
 * source format, and the import entry points. A path, a set of pre-read datasets, or a zip of CSV
 * files is each turned into a single DataSet, or null, and passed to one DataSet-taking Import
 * overload. StartImportProcess locks the current project and FinishImportProcess releases that
 * lock, so callers pair them around an import. The sub-managers behind the Locations, Documents,
 * Web and ImportHistory properties are created on first use and then reused. Events start with
 * empty handlers, so they can be raised with no subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.Import.Common;
using Cydaria.HolebaseSI.Manager.Import.Documents;
using Cydaria.HolebaseSI.Manager.Import.Events;
using Cydaria.HolebaseSI.Manager.Import.Formats.CSV;
using Cydaria.HolebaseSI.Manager.Import.History;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Mapping.Events;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Cydaria.HolebaseSI.Manager.Import.Locations;
using Cydaria.HolebaseSI.Manager.Import.Projects;
using Cydaria.HolebaseSI.Manager.Import.Web;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Common.IO;
using Cydaria.HolebaseSI.Manager.Import.Formats;
using Cydaria.HolebaseSI.Manager.Import.Formats.Geodasy;
using log4net;

namespace Cydaria.HolebaseSI.Manager.Import
{
    /// <summary>
    ///     Manager to perform all import operations
    /// </summary>
    public partial class ImportManager
    {
        #region constants

        private static readonly string COMMON_PROJECT_ID = "0000000000";
        /// <summary>
        /// Prefix of a reference property's name (HBConfigurationManager's REFERENCE_COL_PREFIX),
        /// which its column is named without.
        /// </summary>
        protected static readonly string REFERENCE_GUID_PREFIX = "uui_";

        /// <summary>
        /// Import Step Id for combining a provider's files
        /// </summary>
        public const int INITIAL_IMPORT_STEP_COMBINE = 0;

        /// <summary>
        /// Import Step Id for starting the import process
        /// </summary>
        public const int INITIAL_IMPORT_STEP_STARTING = 1;

        /// <summary>
        /// Import Step Id for mapping
        /// </summary>
        public const int INITIAL_IMPORT_STEP_MAPPING = 2;

        /// <summary>
        /// Import Step Id for change detection
        /// </summary>
        public const int INITIAL_IMPORT_STEP_CHANGE_DETECTION = 3;

        /// <summary>
        /// Import Step Id for create relationships
        /// </summary>
        public const int INITIAL_IMPORT_STEP_CREATE_RELATIONSHIPS = 4;

        /// <summary>
        /// Import Step Id for final import process
        /// </summary>
        public const int INITIAL_IMPORT_STEP_SYNCHRONISATION = 5;

        /// <summary>
        /// Import Step Id for validation
        /// </summary>
        public const int INITIAL_IMPORT_STEP_VALIDATION = 6;

        /// <summary>
        /// Step id for preparing file links, the last initial step, which comes after validation.
        /// </summary>
        public const int INITIAL_IMPORT_STEP_PREPARING_FILE_LINKS = 7;

        /// <summary>
        /// Used as the maximum step of the initial sequence in progress events. It is one past the
        /// last initial id, so ids 0 to 7 make eight steps.
        /// </summary>
        public const int INITIAL_FINAL_STEP = 8;

        /// <summary>
        /// Step id for taking a snapshot. Numbering for the second phase starts again at zero,
        /// apart from the INITIAL_ sequence.
        /// </summary>
        public const int IMPORT_STEP_SNAPSHOT = 0;

        /// <summary>
        /// Import Step Id for updating existing records
        /// </summary>
        public const int IMPORT_STEP_UPDATING = 1;

        /// <summary>
        /// Import Step Id for adding new records
        /// </summary>
        public const int IMPORT_STEP_ADDING = 2;

        /// <summary>
        /// Import Step Id for applying maps and boxes
        /// </summary>
        public const int IMPORT_STEP_MAPS = 3;

        /// <summary>
        /// Import Step Id for indexing new files
        /// </summary>
        public const int IMPORT_STEP_INDEXING = 4;

        /// <summary>
        /// Step id for storing files, between indexing and completion.
        /// </summary>
        public const int IMPORT_STEP_STORING_FILES = 5;

        /// <summary>
        /// Import Step Id for completion
        /// </summary>
        public const int IMPORT_STEP_COMPLETED = 6;

        /// <summary>
        /// Equal to IMPORT_STEP_COMPLETED, so completion is also the last step of this sequence.
        /// </summary>
        public const int IMPORT_STEP_FINAL = 6;

        /// <summary>
        /// Negative so it cannot clash with any step id. IMPORT_STEP_ERROR_ROLLBACK is derived from
        /// it as -2.
        /// </summary>
        public static readonly int IMPORT_STEP_ERROR_CONDITION = -1;

        /// <summary>
        /// Import Step Id for error condition failure 
        /// </summary>
        public static readonly int IMPORT_STEP_ERROR_ROLLBACK = IMPORT_STEP_ERROR_CONDITION - 1;

        /// <summary>
        /// Template of HQL statement for update
        /// </summary>
        public const string HQL_UPDATE_TEST_STATUS = "update {0} set {1} where Id = :id";

        /// <summary>
        /// Template of a HQL property entry for =
        /// </summary>
        public const string PROPERTY_ENTRY = "{0} = :{1}";

        /// <summary>
        /// Filename for Units CSV file 
        /// </summary>
        public const string CSV_UNITS_FILE_NAME = "UnitMappings";

        /// <summary>
        /// UnitMapping CSV column header for 'Entity group'
        /// </summary>
        public const string CSV_UNITS_ENTITY_COLUMN_HEADER = "Group";

        /// <summary>
        /// UnitMapping CSV column header for 'Entity property'
        /// </summary>
        public const string CSV_UNITS_PROPERTY_COLUMN_HEADER = "Field";

        /// <summary>
        /// UnitMapping CSV column header for 'Units'
        /// </summary>
        public const string CSV_UNITS_UNITS_COLUMN_HEADER = "Units";

        /// <summary>
        /// Pattern used by ImportZippedCsv to choose which extracted files are combined.
        /// </summary>
        private const string CSV_FILTER = "*.csv";

        #endregion constants

        #region private constants

        private const short COUNT_BATCH_SIZE = 100;
        private const short COUNT_QUERY_BATCH_SIZE = 2099;
        private const short MAXIMUM_ROW_COUNT = 100;
        private const short MAXIMUM_PROGRESS = 100;
        private const short PERSIST_BATCH_SIZE = 100;
        private const double SINGLE_STEP_RATIO = 1;

        /// <summary>
        /// In SQL Server a name starting with ## denotes a global temporary table, which other
        /// sessions can see.
        /// </summary>
        private const string TEMPORARY_TABLE_PREFIX = "##imptmp_";
        private const string DEFAULT_SUBMISSION_NAME = "submission";
        private const string UNDEFINED_PICKLIST_DESCRIPTION = "Undefined";

        public const string IMPORT_ACTION_DESCRIPTION = "Importer";

        /// <summary>
        /// The table name for AGS proj section
        /// </summary>
        private const string PROJ_AGS_TABLE = "PROJ";
        /// <summary>
        /// The version for the new project created in mappings
        /// </summary>
        private const string MAPPING_DEFAULT_VERSION = "Default";

        /// <summary>
        /// Column headings of the AGS PROJ group, whose table name is PROJ_AGS_TABLE.
        /// </summary>
        private const string AGS_PROJ_ID = "PROJ_ID";
        private const string AGS_PROJ_NAME = "PROJ_NAME";
        private const string AGS_PROJ_LOC = "PROJ_LOC";
        private const string AGS_PROJ_CLNT = "PROJ_CLNT";
        private const string AGS_PROJ_CONT = "PROJ_CONT";
        private const string AGS_PROJ_ENG = "PROJ_ENG";
        private const string AGS_PROJ_MEMO = "PROJ_MEMO";

        private const short PARENT_BATCH_SIZE = 100;

        /// <summary>
        /// The name of the AGS3 XML mapping file
        /// </summary>
        private const string MAPPING_AGS_31 = "mapping-ags3-with-cnmt.xml";

        /// <summary>
        /// The name of the AGS4 XML mapping file
        /// </summary>
        private const string MAPPING_AGS_40 = "mapping-ags4.xml";

        /// <summary>
        /// The name of the CSV TEST XML mapping file
        /// </summary>
        private const string MAPPING_CSV_TEST = "mapping-csv-test.xml";

        private const string TABLE_NAME_PARAMETER = "@tableName";

        /// <summary>
        /// Column name for row identifier
        /// </summary>
        private const string TEMPORARY_TABLE_ID = "Id";

        /// <summary>
        /// Column name for row identifier
        /// </summary>
        private const string TEMPORARY_TABLE_SOURCE_ID = "SourceId";

        private const string IMPORT_PATH = "Import";
        private const string IMPORT_TEMPORARY_PATH = "Temporary";

        /// <summary>
        /// Template of HQL statement for update
        /// </summary>
        private const string HQL_UPDATE_FORMAT = "update {0} set {1} where Id = :id";

        /// <summary>
        /// Template of a HQL property entry for =
        /// </summary>
        private const string HQL_UPDATE_SET_FORMAT = "{0} =: {1}";

        /// <summary>
        /// HQL delimiter for properties in an update query
        /// </summary>
        private const string HQL_UPDATE_SET_DELIMITER = ", ";
        
        /// <summary>
        /// Instance identifier
        /// </summary>
        private const string HQL_INSTANCE_ID = "id";

        private const short UPDATE_BATCH_SIZE = 1000;
        #endregion private constants

        #region Source Format

        /// <summary>
        /// The AGS 3.1 source format
        /// </summary>
        public static SourceFormatDetails ImportSourceAGS31 =
            new SourceFormatDetails("AGS 3.1", SourceFormat.AGS31, new IFileTypes[] { FileType.AGS_FILES }, XMLMappingType.ImportAGS31);

        /// <summary>
        /// The AGS 4.0 source format
        /// </summary>
        public static SourceFormatDetails ImportSourceAGS40 = new SourceFormatDetails("AGS 4", SourceFormat.AGS4, new IFileTypes[] { FileType.AGS_FILES }, XMLMappingType.ImportAGS4);

        /// <summary>
        /// The AGS 4.0 (NZ) source format
        /// </summary>
        public static SourceFormatDetails ImportSourceAGS40_NZ = new SourceFormatDetails("AGS 4 NZ", SourceFormat.AGS4_NZ, new IFileTypes[] { FileType.AGS_FILES }, XMLMappingType.ImportAGS4);

        /// <summary>
        /// The CSV TEST source format
        /// </summary>
        public static SourceFormatDetails ImportSourceCSV = new SourceFormatDetails("CSV", SourceFormat.CSV, new IFileTypes[] { FileType.CSV_FILES }, XMLMappingType.ImportCSV);

        /// <summary>
        /// Custom MSSQL CSV import
        /// </summary>
        public static SourceFormatDetails ImportSourceCustomCSV = new SourceFormatDetails("Custom", SourceFormat.CSV, new IFileTypes[] { FileType.CSV_FILES }, XMLMappingType.ImportCSV);

        /// <summary>
        /// A key logbook export is an archive holding an AGS 4 file.
        /// </summary>
        public static SourceFormatDetails ImportSourceKeyLogbook =
            new SourceFormatDetails("Key Logbook", SourceFormat.KeyLogbook, new IFileTypes[] { FileType.ZIP_FILES }, XMLMappingType.ImportAGS4);

        public static SourceFormatDetails ImportSourceGint =
            new SourceFormatDetails("gINT", SourceFormat.gINT, new IFileTypes[] { FileType.GINT_FILES }, XMLMappingType.ImportGint);

        /// <summary>
        /// Unlike the other formats, pLog is given an empty file type array, so no file type is
        /// associated with it.
        /// </summary>
        public static SourceFormatDetails ImportSourcePLog = new SourceFormatDetails("pLog", SourceFormat.pLog, new IFileTypes[0], XMLMappingType.ImportPLog);

        public static SourceFormatDetails ImportSourceGeodasy = new SourceFormatDetails("Geodasy", SourceFormat.Geodasy, new IFileTypes[] { FileType.GEODASY_FILES }, XMLMappingType.ImportGeodasy);

        public static SourceFormatDetails ImportSourceRapidCPT =
            new SourceFormatDetails("RapidCPT", SourceFormat.RapidCPT, new IFileTypes[] { FileType.RAPID_CPT_FILES }, XMLMappingType.ImportRapidCPT);

        #endregion

        #region Files Table

        /// <summary>
        /// Name of the Files table. The constants after it name its columns.
        /// </summary>
        private const string FILES_TABLE = "Files";
        private const string FILES_ASSOCIATED_FILE_REFERENCE = "AssociatedFileReference";
        private const string FILES_FILENAME = "FileName";
        private const string FILES_DESCRIPTION = "Description";
        private const string FILES_FILETYPE = "FileType";
        private const string FILES_PROGRAM_NAME = "ProgramName";
        private const string FILES_DOCUMENT_TYPE = "DocumentType";
        private const string FILES_FILE_DATE = "DateFile";
        private const string FILES_REMARKS = "Remarks";
        private const string FILES_SOURCE = "Source";
        public const string FILE_SUBDIRECTORY = "FILE";

        #endregion Files Table

        #region Document Metadata

        /// <summary>
        /// The property names carry the uui_ reference prefix. The two values below are the
        /// defaults for category and status.
        /// </summary>
        private const string DOCUMENT_METADATA_PROPERTY_CATEGORY = "uui_Category";
        private const string DOCUMENT_METADATA_PROPERTY_STATUS = "uui_Status";
        private const string DOCUMENT_METADATA_PROPERTY_CATEGORY_VALUE = "Imported";
        private const string DOCUMENT_METADATA_PROPERTY_STATUS_VALUE = "Undefined";

        #endregion Document Metadata

        #region Import Variables

        private bool _errorOccurred;
        private BulkProjectImportManager _bulkProjectImportManager;
        private LocationImportManager _locationImportManager;
        private DocumentsImportManager _documents;
        private WebImportManager _web;
        /// <summary>
        /// Backing field of ImportHistory. It is public, so a caller can set it, and the property
        /// creates a manager only while it is null.
        /// </summary>
        public ImportHistoryManager _importHistoryManager;
        private const string UPDATED_FLAG = "Updated";

        #endregion

        #region Events

        /// <summary>
        /// The constructor subscribes empty delegates to these, so code such as the mapping
        /// progress handler raises them without a null check.
        /// </summary>
        public event EventHandler<ImportProgressChangeEventArgs> ImportProgressChanged;
        public event EventHandler<BatchImportProgressChangedEventArgs> BatchImportProgressChanged;
        public event EventHandler<BatchImportProcessMessageEventArgs> BatchImportMessageRaised;
        #endregion Events

        #region Properties

        /// <summary>
        /// Set to true by the constructor.
        /// </summary>
        public bool UseTemporaryTablePrefix { get; set; }

        /// <summary>
        /// Set only in the constructor, to a comma delimiter and a double-quote character.
        /// </summary>
        public FormatOptions FileFormatOptions { get; private set; }

        /// <summary>
        /// Each read creates and stores a new manager, so two reads return different instances,
        /// unlike the cached properties below.
        /// </summary>
        public BulkProjectImportManager BulkProjectImportManager
        {
            get
            {
                _bulkProjectImportManager = new BulkProjectImportManager();
                return _bulkProjectImportManager;
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public LocationImportManager Locations
        {
            get
            {
                if (_locationImportManager == null)
                {
                    _locationImportManager = new LocationImportManager();
                }

                return _locationImportManager;
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards, as with Locations.
        /// </summary>
        public DocumentsImportManager Documents
        {
            get
            {
                if (_documents == null)
                {
                    _documents = new DocumentsImportManager();
                }

                return _documents;
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public WebImportManager Web
        {
            get
            {
                if (_web == null)
                {
                    _web = new WebImportManager();
                }
                return _web;
            }
        }

        /// <summary>
        /// Created only while _importHistoryManager is null, including when a caller has set that
        /// public field to null.
        /// </summary>
        public ImportHistoryManager ImportHistory
        {
            get
            {
                if (_importHistoryManager == null)
                {
                    _importHistoryManager = new ImportHistoryManager();
                }
                return _importHistoryManager;
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        ///  Initializes a new instance of the <see cref="ImportManager" /> class.
        /// </summary>
        public ImportManager()
        {
            // Empty handlers keep the invocation list non-null, so raising an event never needs a
            // null check.
            ImportProgressChanged += delegate { };
            BatchImportProgressChanged += delegate { };
            BatchImportMessageRaised += delegate { };

            UseTemporaryTablePrefix = true;

            // Comma and double quote are the same values ImportZippedCsv gives its CsvConverter.
            FileFormatOptions = new FormatOptions {CsvDelimiter = ',', CsvQuote = '"'};
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns a handler that the caller attaches to a new-row event. For each non-null row it
        /// writes a fresh GUID into OBJECT_ID and makes sure modelTable has an entry keyed by the
        /// row's table name. The dictionary is captured by the closure, so the entries appear in
        /// the caller's dictionary. The inner dictionary is created empty, and this handler puts no
        /// models in it. The row's table must have an OBJECT_ID column, or the DataRow indexer
        /// throws.
        /// </summary>
        private EventHandler<EventArgs<DataRow>> GetNewRowEventHandler(Dictionary<string, Dictionary<Guid, IList<DynamicModel>>> modelTable)
        {
            return delegate(object sender, EventArgs<DataRow> e)
                {
                    if (e.Value != null)
                    {
                        DataRow row = e.Value;
                        DataTable table = row.Table;

                        // The id comes from the persistence service rather than Guid.NewGuid.
                        Guid id = ServiceLocator.Persistance.GenerateGuidComb();
                        row["OBJECT_ID"] = id;

                        // An entry is added only the first time a table name is seen, so later
                        // rows from the same table reuse one inner dictionary and Add never meets
                        // a duplicate key.
                        if (!modelTable.ContainsKey(table.TableName))
                        {
                            modelTable.Add(table.TableName, new Dictionary<Guid, IList<DynamicModel>>());
                        }
                    }
                };
        }

        /// <summary>
        /// Forwards mapping progress as an import progress event at step 2 (mapping) of 8. The
        /// mapping's current and maximum counts are passed as they are, and its group is passed as
        /// the progress parameter.
        /// </summary>
        void mappingProcessor_MappingProgressChanged(object sender, MappingProgressEventArgs e)
        {
            ImportProgressChanged(this, new ImportProgressChangeEventArgs(INITIAL_IMPORT_STEP_MAPPING, INITIAL_FINAL_STEP,
                                            e.CurrentProgress, e.MaximumProgress)
                                            {
                                                ProgressParameter = e.Group
                                            });
        }

        /// <summary>
        /// Throws HBBaseException if there is no current project. Returns false if the project is
        /// already locked. Otherwise it returns true. A lock is created only when there is a
        /// current user, so with no user the result is true but no lock is taken.
        /// </summary>
        public bool StartImportProcess()
        {
            if (!ServiceLocator.Manager.Project.CurrentProjectID.HasValue)
            {
                throw new HBBaseException("Cannot start Import process. No Current Project");
            }
            var projectId = ServiceLocator.Manager.Project.CurrentProjectID.Value;
            // The lock state is checked before the user, so a locked project gives false whoever
            // is signed in.
            if (!ServiceLocator.Manager.Concurrency.IsProjectLocked(projectId))
            {
                if (ServiceLocator.Manager.Auth.HasCurrentUser)
                {
                    Guid userId = ServiceLocator.Manager.Auth.CurrentUserId.Value;
                    ServiceLocator.Manager.Concurrency.CreateLock(projectId, userId);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Releases the lock on whichever project is current when called, so that project must
        /// still be the one locked by StartImportProcess. Reading Value throws
        /// InvalidOperationException if no project is current.
        /// </summary>
        public void FinishImportProcess()
        {
            ServiceLocator.Manager.Concurrency.ReleaseLock(ServiceLocator.Manager.Project.CurrentProjectID.Value);
        }

        /// <summary>
        /// Import from a path alone: no pre-read data, so the DataSet argument is null.
        /// </summary>
        public ImportPreparationResult Import(Guid projectID, SourceFormat format, XMLMappingDefinition mappingXML,
            string path, ImportOptions options)
        {
            // The cast makes the null bind to the DataSet parameter of the overload that takes a
            // DataSet and then options.
            return Import(projectID, format, mappingXML, path, (DataSet)null, options);
        }

        /// <summary>
        /// Import from datasets already read elsewhere. MergeDatasets combines them into the single
        /// DataSet the common overload takes.
        /// </summary>
        public ImportPreparationResult Import(Guid projectID, SourceFormat format, XMLMappingDefinition mappingXML,
            string path, ImportOptions options, IEnumerable<DataSet> prereadDatasets)
        {
            DataSet dataset = MergeDatasets(prereadDatasets);

            return Import(projectID, format, mappingXML, path, dataset, options);
        }

        /// <summary>
        /// Extracts a zip of CSV files into a new temporary folder and combines the top-level .csv
        /// files into one DataSet with CsvConverter. It then imports that DataSet under the path
        /// "Combined".
        /// </summary>
        public ImportPreparationResult ImportZippedCsv(Guid projectID, SourceFormat format, XMLMappingDefinition mappingXML,
            string CSVZipFilePath, ImportOptions options)
        {
            // Fixed comma delimiter and double-quote character, matching the defaults the
            // constructor puts in FileFormatOptions.
            var csvConverter = new CsvConverter(',', '"');

            // A new GUID in the folder name keeps repeated or concurrent extractions from writing
            // into the same folder.
            var tempCSVFolder = Path.Combine(ServiceLocator.UserTempDataDirectory, "CSVImport_" + Guid.NewGuid().ToString());

            ZipUtil.UnZipFiles(CSVZipFilePath, tempCSVFolder, string.Empty, false);

            var csvFolder = new DirectoryInfo(tempCSVFolder);

            // GetFiles with only a pattern searches the top folder alone, so .csv files in
            // subfolders of the extracted archive are not included.
            FileInfo[] allFiles = csvFolder.GetFiles(CSV_FILTER);

            var csvFilePaths = new List<string>();
            foreach(var fileInfo in allFiles)
            {
                csvFilePaths.Add(fileInfo.FullName);             
            }

            var validationResult = new ValidationResult();

            // CsvConverter fills the validation result through the out parameter, replacing the
            // instance created above.
            var dataset = csvConverter.CombineFiles(csvFilePaths, out validationResult);
            
            // The data come from several files, so the label "Combined" is passed in place of a
            // single file path.
            return Import(projectID, format, mappingXML, "Combined", dataset, options);
        }
       #endregion
    }
}
