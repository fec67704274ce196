/*
 * Exports a project's data as a zip of CSV files or as an AGS 3.1, AGS 4 or AGS 4 NZ file. The CSV
 * route writes one file per entity in parallel into a temporary folder and then zips it. The AGS
 * route loads model data into a DataSet with string-formatted columns, parent key columns and
 * linked documents. It then builds an empty target DataSet from an embedded schema, fills DICT and
 * FILE, runs the mapping, and fills ABBR, UNIT and TYPE before writing. For one file per location
 * it reads the data once and calls itself for each location's subset, and cached lookups persist
 * across those calls until Reset clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using Cydaria.AGS.dictionary;
using Cydaria.AGS.excel;
using Cydaria.AGS.Utils;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Export;
using Cydaria.HolebaseSI.Model.Import;
using Cydaria.HolebaseSI.Model.Web.Configuration;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Documents;
using Cydaria.HolebaseSI.Model.Model;
using DisplayType = Cydaria.HolebaseSI.Model.ConfigurationPack.Model.DisplayType;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using ModelNames = Cydaria.HolebaseSI.Manager.Persistance.ModelNames;
using Cydaria.HolebaseSI.Manager.Import;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Document = Cydaria.HolebaseSI.Model.Documents.Document;
using DocumentType = Cydaria.HolebaseSI.Model.Documents.DocumentType;
using LocationGroups = Cydaria.HolebaseSI.Manager.Common.Querying.Locations.LocationGroups;
using Cydaria.HolebaseSI.Manager.Export.Formatting;
using Cydaria.HolebaseSI.Manager.Export.Formatting.AGS;
using System.Globalization;
using Cydaria.HolebaseSI.Manager.Export.Utilities;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Mapping.Events;
using Cydaria.HolebaseSI.Manager.Import.Mapping.Development;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.ConfigurationPack.PickListGroup;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using System.Threading.Tasks;
using System.Threading;
using System.Diagnostics;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HoleBASESI.CoreResources.Manager;
using Cydaria.HoleBASESI.CoreResources.UI.Import;
using System.Text;

namespace Cydaria.HolebaseSI.Manager.Export
{
    /// <summary>
    /// Turns stored project data into export files. Stage messages and progress events come from
    /// the base class, and the lookup caches below keep state on an instance between calls until
    /// Reset runs.
    /// </summary>
    public class ExportManager : AbstractExportManager
    {
        /// <summary>
        /// Read once, when the type is first used. Removing it from a property name gives the
        /// DataTable column name that mappings refer to. Putting it in front of an entity name
        /// gives the column that holds a row's reference to a parent of that entity.
        /// </summary>
        private static readonly string REFERENCE_PREFIX = ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");
         
        /// <summary>
        /// DataTable.Select filter that finds a parent row by its OBJECT_ID. ProcessKeyFields fills
        /// the placeholder with the child row's reference value.
        /// </summary>
        private const string LOCATE_PARENT_QUERY = "OBJECT_ID = '{0}'";
        /// <summary>
        /// The round-trip date format specifier. PopulateUnitTypeTables treats a column recorded
        /// with this format as an AGS date-time (DT) field.
        /// </summary>
        private const string ISO8601_FORMAT      = "o";
        private const string TIME_FORMAT         = "hh:mm:ss";

        /// <summary>
        /// Used by PrepareStatus for AGS 3.1 only. A listed heading becomes Common when it starts
        /// with the group name, so SAMP_ID in group SAMP is Common, while in any other group
        /// PrepareStatus leaves its status as it was.
        /// </summary>
        private static readonly string[] FORCED_COMMON = new string[] { "SAMP_ID" };
         
        /// <summary>
        /// TYPES_STORE pairs a heading (FIELD_NAME) with its AGS data type, and TYPE lists the type
        /// codes. WriteAgs4 copies both into the conversion along with the rest of the DataSet.
        /// </summary>
        private const string TABLE_TYPES_STORE = "TYPES_STORE";
        private const string TABLE_TYPE        = "TYPE";

        /// <summary>
        /// UNITS_STORE pairs a heading with its unit code, and UNIT lists each unit code with a
        /// description. AddUnit keeps UNIT free of repeated codes.
        /// </summary>
        private const string TABLE_UNITS_STORE = "UNITS_STORE";
        private const string TABLE_UNIT        = "UNIT";

        /// <summary>
        /// Select filter on the FIELD_NAME column of TYPES_STORE or UNITS_STORE. The heading is
        /// inserted without quote escaping, so it relies on headings holding no single quote.
        /// </summary>
        private const string QUERY_FIELD_NAME = "FIELD_NAME = '{0}'";

        /// <summary>
        /// Joins several codes in one pick-list value. PopulateAbbr splits such a value, so CL+SA
        /// yields ABBR rows for CL, for SA and for CL+SA. PopulateTran writes the same character as
        /// TRAN_RCON.
        /// </summary>
        private const char ABBR_VALUE_DELIMITER = '+';

        private const string TABLE_DICT = "DICT";

        private const string DICT_FIELD_GROUP       = "GROUP";
        private const string FIELD_DICT_TYPE        = "DICT_TYPE";
        private const string FIELD_DICT_GRP         = "DICT_GRP";
        private const string FIELD_DICT_DESC        = "DICT_DESC";
        private const string FIELD_DICT_PGRP        = "DICT_PGRP";
        private const string FIELD_DICT_HDNG        = "DICT_HDNG";
        private const string FIELD_DICT_EXMP        = "DICT_EXMP";
        private const string FIELD_DICT_STAT        = "DICT_STAT";
        private const string FIELD_DICT_UNIT        = "DICT_UNIT";
        
        /// <summary>
        /// DICT_TYPE values: a GROUP row describes a whole group, and a HEADING row describes one
        /// of its fields.
        /// </summary>
        private const string DICT_ENTRY_GROUP       = "GROUP";
        private const string DICT_ENTRY_HEADING     = "HEADING";
        
        private const string HEADER_TYPE_KEY    = "KEY";
        private const string HEADER_TYPE_OTHER  = "OTHER";
        private const string HEADER_TYPE_COMMON = "COMMON";
        
        /// <summary>
        /// Column holding the AGS 4 data type of a heading. AddDictionaryRow and
        /// CreateUserDefinedTables fill it for AGS 4 and AGS 4 NZ only.
        /// </summary>
        private const string FIELD_DICT_DTYP        = "DICT_DTYP";
        /// <summary>
        /// Headings that get the AGS 4 type ID whatever their display type or format.
        /// IsForcedIdField matches them exactly and case-sensitively.
        /// </summary>
        private static readonly string[] FORCED_AGS_ID_FIELDS = new string[] { "LOCA_ID", "SAMP_ID" };

        /// <summary>
        /// Version texts. PROJ_AGS receives 3.1 for AGS 3.1, and TRAN_AGS receives 4.0 for plain
        /// AGS 4.
        /// </summary>
        private const string PROJ_AGS_31    = "3.1";
        private const string PROJ_AGS_40    = "4.0";
        private const string PROJ_AGS_40_NZ = "4.0 NZ";
        private const string PROJ_AGS_FIELD = "PROJ_AGS";
        private const string PROJ_TABLE     = "PROJ";
        /// <summary>
        /// Single quotes are doubled before a value goes between quotes in a DataTable.Select
        /// filter. A value such as CAN'T becomes 'CAN''T' instead of ending the string early and
        /// breaking the expression.
        /// </summary>
        private const string SINGLE_QUOTE = "'";
        private const string ESCAPED_SINGLE_QUOTE = "''";

        private const string DICT_GROUP_FIELD = "GROUP";
        private const string DICT_GROUP_HEADING = "HEADING"; 
        private const short PREFERRED_DICT_PRGP_POSITION = 2;
        private const string AGS4_TYPE_STRING = "X";
        /// <summary>
        /// Suffixes of embedded schema resources. The assembly name of AGSConversion is put in
        /// front of them to form the resource name that GetAgs3DataSet and GetAgs4DataSet load.
        /// </summary>
        private const string KEYAGS_AGS31_XSD = ".ags.AGSv3.1_HBSI.xsd";
        private const string KEYAGS_AGS4_XSD = ".ags.AGSv4.xsd";
        private const string KEYAGS_AGS4_NZ_XSD = ".ags.AGSv4_NZ.xsd";

        /// <summary>
        /// DICT_STAT texts. Key headings get KEY; other headings get COMMON in AGS 3.1 and OTHER in
        /// AGS 4 and AGS 4 NZ, as chosen by GetDictionaryStatus.
        /// </summary>
        private const string AGS_STAUS_KEY = "KEY";
        private const string AGS_STATUS_COMMON = "COMMON";
        private const string AGS_STATUS_OTHER = "OTHER";

        /// <summary>
        /// Once the location filter exceeds this size, PopulateTable queries a location-related
        /// table in batches. For example, 1234 selected locations give batches of 500, 500 and 234.
        /// </summary>
        private const short LOCATION_QUERY_BATCH_SIZE = 500;

        private const string TRAN_TABLE = "TRAN";
        /// <summary>
        /// Joins the base file name and the location. site.ags with location BH/01 becomes
        /// site_BH_01.ags after SanitizePathElement.
        /// </summary>
        private const string FILENAME_LOCATION_DELIMITER = "_";
        
        private const string PROJ_PROD            = "PROJ_PROD";
        private const string PROJ_RECV            = "PROJ_RECV";
        private const string PROJ_ISNO            = "PROJ_ISNO";
        private const string PROJ_STAT            = "PROJ_STAT";
        private const string FILE_FSET = "FILE_FSET";

        private const string FILE_TABLE           = "FILE";

        /// <summary>
        /// DICT_DESC of the DICT_PGRP heading row that AddParentGroupHeaderToDictionary adds to AGS
        /// 3.1 output.
        /// </summary>
        private const string DICT_PARENT_GROUP_DESCRIPTION = "Parent Group";

        /// <summary>
        /// Internal field status. GetDictionaryStatus turns it into the DICT_STAT text for the
        /// chosen format.
        /// </summary>
        private enum AgsFieldStatus
        {
            Key, 
            Common
        }

        /// <summary>
        /// Entity tables that the AGS route leaves out. GetProjectData skips them, and
        /// RetrieveEntityInstances returns an empty list for them.
        /// </summary>
        private static readonly string[] ENTITY_EXCLUDE_LIST = new string[] { 
            typeof(DocumentMetaData).Name,
            "LocationGroupLink",
            "AuthUser",
            typeof(AuthGroup).Name,
            typeof(AuthUserGroup).Name
        };

        /// <summary>
        /// Groups whose DICT rows FilterDictionaryDefinitions keeps even when the group has no
        /// table, or no rows, in the output.
        /// </summary>
        private static readonly string[] DICT_GROUP_WHITELIST = new[] { "PIPE" };

        /// <summary>
        /// AddDictionaryRow forces these headings to Common for AGS 3.1 in any group, after
        /// PrepareStatus has already run.
        /// </summary>
        private static readonly HashSet<string> AGS31_FORCED_COMMON_FIELDS = new HashSet<string>
        {
            "SAMP_ID"
        };

        /// <summary>
        /// Pick-list group definitions by id. PopulateAbbr fills this lazily, and it is kept until
        /// Reset, so the nested per-location exports reuse it.
        /// </summary>
        private Dictionary<Guid, PickListGroupDefinition> _cachedGroupTable;
        /// <summary>
        /// Pick-list entries per property. PopulateAbbr fills this lazily, and it is kept until
        /// Reset.
        /// </summary>
        private Dictionary<PropertyDefinition, PickList[]> _cachedKnownPicklistTable;
        /// <summary>
        /// All units known to the configuration. They are loaded the first time an evaluated field
        /// with a unit source reaches PopulateUnitTypeTables, and cleared by Reset.
        /// </summary>
        private List<UnitDefinition> _cachedUnits;

        private const string ABBR_HDNG = "ABBR_HDNG";
        private const string ABBR_CODE = "ABBR_CODE";
        private const string ABBR_DESC = "ABBR_DESC"; 

        private const string FILE_TYPE = "FILE_TYPE";
        private const string FILE_DOCT = "FILE_DOCT";
        private const string FILE_NAME = "FILE_NAME";
        private const string FILE_DESC = "FILE_DESC";
        private const string FILE_PROG = "FILE_PROG";
        private const string FILE_DATE = "FILE_DATE";

        private const string TABLE_ABBR = "ABBR";

        private const string TRAN_ISNO = "TRAN_ISNO";
        private const string TRAN_DATE = "TRAN_DATE";
        private const string TRAN_PROD = "TRAN_PROD";
        private const string TRAN_STAT = "TRAN_STAT";
        private const string TRAN_DESC = "TRAN_DESC";
        private const string TRAN_AGS  = "TRAN_AGS";
        private const string TRAN_RECV = "TRAN_RECV";
        private const string TRAN_DLIM = "TRAN_DLIM";
        private const string TRAN_RCON = "TRAN_RCON";
        private const string TRAN_REM  = "TRAN_REM";

        /// <summary>
        /// Indexes the stage texts by the stage constants. The array of seven must hold every stage
        /// index used here, and the pending stage reuses the preparing text.
        /// </summary>
        public ExportManager()
        {
            _messages = new string[7];

            _messages[EXPORT_STAGE_INITIALISING] = ExportResources.ExportStageInitialising;
            _messages[EXPORT_STAGE_PREPARING]   = ExportResources.ExportStagePreparing;
            _messages[EXPORT_STAGE_PENDING]   = ExportResources.ExportStagePreparing;
            _messages[EXPORT_STAGE_RUNNING]   = ExportResources.ExportStageConverting;
            _messages[EXPORT_STAGE_WRITING_FILE]      = ExportResources.ExportStageWriting;
            _messages[EXPORT_STAGE_WRITING_REFERENCED_FILES]  = ExportResources.ExportStageWritingReferenceFiles;
            _messages[EXPORT_STAGE_FINISHED]     = ExportResources.ExportStageFinished;
        }

         /// <summary>
         /// Lists export mappings of both the AGS and CSV types, keeping only id, name and type.
         /// Nothing is awaited, so the task is already complete when it is returned.
         /// </summary>
         public override async Task<IEnumerable<WebTransferMapping>> GetExportMappings()
        {
            IEnumerable<XMLMappingDefinition> allMappings =
                ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.Export, true).Concat(
                    ServiceLocator.CPM.XMLMapping.GetMappingsForType(XMLMappingType.ExportCSV, true));

            List<WebTransferMapping> models = new List<WebTransferMapping>();
            foreach (XMLMappingDefinition map in allMappings)
            {
                models.Add(new WebTransferMapping() { Id = map.Id, Name = map.Name, Type = map.Type });
            }

            return models;
        }
        
        /// <summary>
        /// Queries all locations with six projected columns and turns each result row into a
        /// LocationEntry. Values are read by position, so the order of the projections below must
        /// match indices 0 to 5. The code reads the location's own id at index 6, after them.
        /// </summary>
        public override IList<LocationEntry> GetAvailableLocations()
        {
            EntityDefinition location = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);

            var criteria = new Cydaria.HolebaseSI.Model.Common.Searching.Criteria(new SearchDefinition(location))
            {
                TreatPickListAs = TreatPickListAs.Id,
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = true,
                IncludeTotalCountCriteria = false,
                IncludeMainEntityId = true
            };

            // The projection order fixes the row positions read below: 0 LOCATION_ID, 1 TYPE, 2
            // ground level, 3 final depth, 4 start date, 5 end date.
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, ModelNames.Location.LOCATION_ID))); 
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, ModelNames.Location.TYPE))); 
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, ModelNames.Location.GROUND_LEVEL))); 
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, ModelNames.Location.FINAL_DEPTH))); 
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, ModelNames.Location.START_DATE))); 
            criteria.Projections.Add(new Projection(ServiceLocator.CPM.Model.GetProperty(location, ModelNames.Location.END_DATE))); 

            // Build turns the criteria into SQL criteria. Only DataCriteria is run, since no total
            // count was requested.
            var results = ServiceLocator.Manager.Model.Build(criteria);

            // Each row is an object array in projection order.
            ArrayList outputRows = new ArrayList(((IList<object[]>)ServiceLocator.DirectSQLManager.List(results.DataCriteria)).ToList());  
            List<LocationEntry> outputList = new List<LocationEntry>();
            foreach (object[] row in outputRows) 
            {
                // LocationId and Type fall back to an empty string for null. The nullable casts
                // expect either null or a boxed decimal or DateTime of exactly that type.
                outputList.Add(new LocationEntry()
                {   
                    Id = (Guid)row[6],
                    LocationId = row[0] == null ? string.Empty : row[0].ToString(),
                    Type = row[1] == null ? string.Empty : row[1].ToString(),
                    GroundLevel = (decimal?)row[2],
                    FinalDepth = (decimal?)row[3],
                    StartDate = (DateTime?)row[4],
                    EndDate = (DateTime?)row[5]
                });
            }

            return outputList;
        }
        
        /// <summary>
        /// Returns a leading entry with an empty id, the no-group text and no locations, then one
        /// entry per named group that has location links. A group without links is left out.
        /// </summary>
        public override async Task<IList<LocationGroupEntry>> GetLocationGroups()
        {
            var locationGroups = new List<LocationGroupEntry>();

            locationGroups.Add(new LocationGroupEntry(Guid.Empty, ImportWizard.WizardLocationStepGroupNone, new Guid[0]));

            LocationGroups groups = LocationGroups.GetInstance();
            Guid tempId = default(Guid);
            // Each name listed in Groups must be a key of GroupByNameTable, or the lookup throws.
            foreach (string name in groups.Groups)
            {
                tempId = groups.GroupByNameTable[name].Id;
                if (groups.LinkTable.ContainsKey(tempId))
                {
                    locationGroups.Add(new LocationGroupEntry(tempId, name, groups.LinkTable[tempId].Select(link => link.LocationId)));
                }
            }

            return locationGroups;
        }

        /// <summary>
        /// Sends the export down the CSV or AGS route, then clears the caches. The location filter
        /// is used only when the selection's count differs from the stored location total.
        /// Selecting 40 of 40 locations exports unfiltered, because counts are compared, not ids.
        /// </summary>
        public override async Task<ValidationErrors> Export(Guid projectId, SourceFormat format, Guid? inputMapping, string filePath, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, IEnumerable<EntityDefinition> groups = null, IEnumerable<LocationEntry> locations = null, bool filePerLocation = false, bool exportDocuments = false, SearchDefinition searchDefinition = null, DataSet prereadSource = null)
        {
            IEnumerable<LocationEntry> instanceIds = null;
            ValidationErrors exportErrors = null;

            // The path as adjusted by the base class check for the format's file extension. Later
            // steps use this value, not filePath.
            string tempPath = VerifyFileExtension(filePath, format);

            if (locations != null)
            {
                EntityDefinition location = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                var totalLocations = ServiceLocator.Manager.Model.GetDataCount(location, new SearchDefinition(location));
                
                if (locations.Count() != totalLocations)
                {
                    instanceIds = locations;
                }
            }

            if (format == SourceFormat.CSV)
            {
                await ExportCSV(projectId, format, tempPath, transmissionOptions, groups, instanceIds);
            }
            else
            {
                // AGS formats need a mapping; inputMapping.Value throws InvalidOperationException
                // when it is null.
                await ExportAGS(projectId, format, inputMapping.Value, tempPath, transmissionOptions, groups, instanceIds, filePerLocation, exportDocuments, searchDefinition, prereadSource, null, null, null);
            }

            // Clears the cached pick-lists, groups and units, so a later export on this instance
            // reads them again.
            this.Reset();

            return exportErrors;
        }

        /// <summary>
        /// Drops the lookup caches that PopulateAbbr and PopulateUnitTypeTables fill, plus the
        /// static unit table of AgsFunctionProcessor.
        /// </summary>
        public void Reset()
        {
            _cachedGroupTable = null;
            _cachedKnownPicklistTable = null;
            _cachedUnits = null;
            
            AgsFunctionProcessor.ResetUnitTable();
        }

        /// <summary>
        /// Copies each table of source into a fresh AGS 3.1 conversion, adds the IPRM test-number
        /// heading and the project transmission fields, then writes the file at path. Tables.Add
        /// throws on a name already present, so SubmissionData must hold none of the source table
        /// names beforehand.
        /// </summary>
        public void WriteAgs3(DataSet source, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, string path)
        {
            AGSConversion conversion = new AGSConversion(null);
            Dict ags3Dictionary = new Dict { Version = Dict.VersionType.AGS31 };

            conversion.AddDictionary(ags3Dictionary);

            DataTable outputTable = null;
            foreach (DataTable table in source.Tables)
            {
                outputTable = conversion.SubmissionData.Tables.Add(table.TableName);

                foreach (DataColumn column in table.Columns)
                {
                    // Columns.Add with only a name creates string columns, so every copied value
                    // is stored as text from here on.
                    outputTable.Columns.Add(column.ColumnName);
                }

                foreach (DataRow row in table.Rows)
                {
                    // Rows are copied by position with ItemArray. This works because the columns
                    // were added in the source order.
                    outputTable.Rows.Add(row.ItemArray);
                }
            }

            // Expects an IPRM table among the copied tables; whether it has rows decides if the
            // IPRM_TESN heading is added.
            PopulateDictWithDefaultEntries(conversion.SubmissionData);

            // Without transmission options, PROJ gets no producer, recipient, issue number or
            // status fields.
            if (transmissionOptions != null)
            {
                PopulateProjectDetails(conversion.SubmissionData.Tables[TABLE_DICT],
                                       conversion.SubmissionData.Tables[PROJ_TABLE],
                                       transmissionOptions);
            }

            conversion.CreateAGSFile(path, true);
        }

        /// <summary>
        /// AGS 4 counterpart of WriteAgs3: copies the tables into a fresh conversion, adds the TRAN
        /// row and writes the file. A table name already in SubmissionData is not added again and
        /// gets no columns here.
        /// </summary>
        public void WriteAgs4(DataSet source, string path, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, SourceFormat format = SourceFormat.AGS4)
        {
            AGSConversion conversion = new AGSConversion(null);
            Dict ags4Dictionary = new Dict { Version = Dict.VersionType.AGS4 };

            conversion.AddDictionary(ags4Dictionary);

            DataTable outputTable = null;
            foreach (DataTable table in source.Tables)
            {
                if (!conversion.SubmissionData.Tables.Contains(table.TableName))
                {
                    outputTable = conversion.SubmissionData.Tables.Add(table.TableName);

                    foreach (DataColumn column in table.Columns)
                    {
                        outputTable.Columns.Add(column.ColumnName);
                    }
                }

                foreach (DataRow row in table.Rows)
                {
                    outputTable.Rows.Add(row.ItemArray);
                }
            }
            
            // TRAN is filled only when the AGS 4 schema has a TRAN table and options were given.
            if (conversion.SubmissionData.Tables.Contains(TRAN_TABLE) && transmissionOptions != null)
            {
                PopulateTran(conversion.SubmissionData.Tables[TRAN_TABLE], transmissionOptions, format);
            }
            
            conversion.CreateAGSFile(path, true);
        }

        /// <summary>
        /// Writes the chosen entities as CSV files into a new temporary folder, adds
        /// UnitMappings.csv, zips the folder to path and deletes it. Nothing is awaited, so the
        /// whole export runs on the caller's thread. Location ids narrow only the location-related
        /// entities.
        /// </summary>
        private async Task ExportCSV(Guid projectId, SourceFormat format, string path, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, IEnumerable<EntityDefinition> groups = null, IEnumerable<LocationEntry> locations = null)
        {
            Log.Debug("Export Project {0} Format {1} Path {2}", projectId, format, path);
           
            RaiseProgressEvent(EXPORT_STAGE_INITIALISING, EXPORT_STAGE_FINISHED, 0, 0);

            RaiseProgressEvent(EXPORT_STAGE_PREPARING, EXPORT_STAGE_FINISHED, 0, 0);
     
            IList<Guid> locationIds = null;

            if (locations != null)
            {
                locationIds = ExtractLocationInstanceIds(locations);
            }
        
            if (groups == null)
            {
                // Without a selection, exports every active entity that is neither a view nor
                // static, except Project.
                groups = ServiceLocator.CPM.Model.GetAllEntities().Where(entity => entity.IsActive && !entity.IsView && !entity.IsStatic && !string.Equals(entity.EntityName, "Project"));
            }

            // A new Guid in the folder name keeps concurrent exports in the same user temp
            // directory apart.
            string directoryPath = Path.Combine(ServiceLocator.UserTempDataDirectory, "exportCSV" + Guid.NewGuid());
            DirectoryInfo directory = Directory.CreateDirectory(directoryPath);

            RaiseProgressEvent(EXPORT_STAGE_WRITING_FILE, EXPORT_STAGE_FINISHED, 0, 0);

            // Fills directoryPath with one CSV per group plus the unit mappings file.
            GetProjectData(projectId,
                           directory, 
                           groups,
                           locationIds);

            Log.Debug("Writing to file {0} with format {1}", path, format);
     
            FileInfo zipfileInfo = new FileInfo(path);

            VeriftyDirectory(path);

            // Replaces any existing zip at path. The temporary folder is removed only after
            // zipping succeeds.
            ZipCSVFiles(zipfileInfo, directoryPath);

            RaiseProgressEvent(EXPORT_STAGE_FINISHED, EXPORT_STAGE_FINISHED, 0, 0);
        }

        /// <summary>
        /// Builds one AGS file, or one per location. Only the per-location recursion sets the last
        /// three parameters: they carry the formats and that location's documents from the single
        /// read, so the nested call does not compute them again.
        /// </summary>
        private async Task ExportAGS(Guid projectId, SourceFormat format, Guid inputMapping, string path, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, IEnumerable<EntityDefinition> groups = null, IEnumerable<LocationEntry> locations = null,
            bool filePerLocation = false, bool exportDocuments = false, SearchDefinition searchDefinition = null, DataSet prereadSource = null,
            Dictionary<DataColumn, Func<object, string>> filteredColumnFormatStrings = null, Dictionary<string, Dictionary<string, string>> filteredformatTable = null,
            Dictionary<string, List<DocumentEntityLinkData>> filteredlinkedDocuments = null)
        {
            XMLMappingDefinition map = ServiceLocator.CPM.XMLMapping.GetMapping(inputMapping);

            Log.Debug("Export Project {0} Format {1} Path {2} Per Location {3}", projectId, format, path, filePerLocation);

            RaiseProgressEvent(EXPORT_STAGE_INITIALISING, EXPORT_STAGE_FINISHED, 0, 0);
 
            // Parses the stored XML mapping. mappings.Tables is keyed by entity name and lists the
            // output groups each entity feeds.
            Mappings mappings = Mappings.Read(map);

            IList<Guid> locationIds;
            Dictionary<DataColumn, Func<object, string>> columnFormatStrings;
            Dictionary<string, Dictionary<string, string>> formatTable;
            Dictionary<string, List<DocumentEntityLinkData>> linkedDocuments;
            DataSet modelData;
            DataSet target;
            PopulatedElements createOutputs;

            // Without a selection, the entities are those named by the mapping's input groups.
            // Names the model does not know are skipped.
            if (groups == null)
            {
                var entities = new List<EntityDefinition>();
                foreach (XMLMappingInputDefinition group in map.InputMappings)
                {
                    EntityDefinition groupEntity = ServiceLocator.CPM.Model.GetEntity(group.Group);
                   
                    if (groupEntity != null)
                    {
                        entities.Add(groupEntity);
                    }
                }

                groups = entities;
            }

            RaiseProgressEvent(EXPORT_STAGE_PREPARING, EXPORT_STAGE_FINISHED, 0, 0);
           
            locationIds = null;
            if (locations != null)
            {
                locationIds = ExtractLocationInstanceIds(locations);
            }

            // On a top-level call these are null, and GetProjectData fills them below. On a nested
            // call they arrive from the parent call.
            columnFormatStrings = filteredColumnFormatStrings;
            formatTable = filteredformatTable;
            linkedDocuments = filteredlinkedDocuments;
            modelData = null;

            // Recurse for files per Location. If not filtering by location, skip this and peform the normal export below.
            if (filePerLocation)
            {
                // Per-location branch: the selection is read once, each location then gets its own
                // nested export and file, and the method returns before reaching the single-file
                // path.
                Log.Debug("Preparing to call self with specific location.");

                // Stop raising events
                _raiseProgressEvents = false;

                int locationCount = 0;

                // Reads the whole selection once; each location's data is cut from this DataSet
                // rather than queried again. exportDocuments is not passed, so documents are
                // collected here whatever the caller chose, and the nested calls write them only
                // when it is set.
                modelData = GetProjectData(projectId, format, out columnFormatStrings,
                     out formatTable, out linkedDocuments, groups, locationIds,
                    searchDefinition);

                // Create the SQL Criteria for location query.
                SQLCriteria criteria = SQLCriteria.ForEntity(ModelNames.Location.EntityName, "l");
                // If there's already a list of location Guids then create temp storages and add the join.
                if (locationIds != null)
                {
                    // Stores the selected ids under a temporary session key. The join then limits
                    // the location query to those ids.
                    var sessionKey = ServiceLocator.DirectSQLManager.CreateTemporarySession(locationIds);
                    criteria.AddParameter("@SessionId", sessionKey);
                    criteria.AddJoin("INNER JOIN SYS_Temporary t ON t.[KEY] = l.[Id] AND t.[Session] = @SessionId");
                }
                // Leaves out locations whose sysAction marks them as deleted. The Project
                // condition that follows uses the service locator's current project, not the
                // projectId argument.
                criteria.AddWhere("sysAction != 'delete' OR sysAction IS null", true);
                // Add project where clause
                criteria.AddWhere("Project", ServiceLocator.Manager.Project.CurrentProjectID, true);

                // Add Locations as Projection
                criteria.Projections.Add(new SQLProjection("locationId", ModelNames.Location.LOCATION_ID));
               
                // Get the list of entries from the database (distinct)
                IList<string> rows = ServiceLocator.DirectSQLManager.List<string>(criteria);

                // Each string is one LOCATION_ID value and drives one nested export. Progress is
                // reported against this count.
                int locationTotalCount = rows.Count();

                foreach (string locationValue in rows)
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    Log.Debug("Calling self with location {0}", locationValue);

                    // Create new DataSet
                    DataSet modelDataSubset = new DataSet();
                    List<Guid> instanceIdList = new List<Guid>();

                    // Select all entries for the current value of location.
                    foreach (DataTable table in modelData.Tables)
                    {
                        // Tables with a LOCATION_ID column are cut down to this location's rows.
                        // The others, such as project-level tables, are copied whole into each
                        // location's file.
                        if (table.Columns.Contains(ModelNames.Location.LOCATION_ID))
                        {
                            var dataView = new DataView(table);
                            // Sorting on LOCATION_ID lets FindRows return every row with that
                            // value. table.Clone copies the schema without rows.
                            dataView.Sort = ModelNames.Location.LOCATION_ID;
                            DataTable dataTable = table.Clone();
                            foreach(DataRowView row in dataView.FindRows(locationValue))
                            {
                                dataTable.Rows.Add(row.Row.ItemArray);
                            }
                            modelDataSubset.Tables.Add(dataTable);
                        }
                        else
                        {
                            modelDataSubset.Tables.Add(table.Copy());
                        }
                        // Gathers the OBJECT_IDs of the subset so documents can be matched to it.
                        // Every table here needs a non-null OBJECT_ID, because casting a null
                        // Guid? to Guid throws.
                        instanceIdList.AddRange(modelDataSubset.Tables[table.TableName].AsEnumerable().Select(row => (Guid)row.Field<Guid?>("OBJECT_ID")));
                    }


                    // A set gives constant-time membership checks while the document links are
                    // matched.
                    HashSet<Guid> instances = new HashSet<Guid>(instanceIdList);

                    // Keeps, for each document folder, the links whose ObjectId belongs to this
                    // location's rows. A folder with no match is left out.
                    Dictionary<string, List<DocumentEntityLinkData>> linkedDocumentSubset = new Dictionary<string, List<DocumentEntityLinkData>>();
                    foreach (string key in linkedDocuments.Keys)
                    {
                        foreach (DocumentEntityLinkData instance in linkedDocuments[key])
                        {
                            if (instances.Contains(instance.ObjectId))
                            {
                                if (!linkedDocumentSubset.ContainsKey(key))
                                {
                                    linkedDocumentSubset[key] = new List<DocumentEntityLinkData>();
                                }
                                linkedDocumentSubset[key].Add(instance);
                            }
                        }
                    }

                    // Default name is a sibling of path with the location appended, so
                    // C:\out\site.ags and location BH01 give C:\out\site_BH01.ags.
                    string locationPath = Path.GetDirectoryName(path);
                    string locationFilename = Path.GetFileNameWithoutExtension(path) + FILENAME_LOCATION_DELIMITER + SanitizePathElement(locationValue) + Path.GetExtension(path);

                    // With documents, each location gets its own folder, so its FILE folder does
                    // not clash with the others. C:\out\site.ags becomes C:\out\BH01\site.ags.
                    if (exportDocuments)
                    {
                        locationPath = Path.Combine(locationPath, SanitizePathElement(locationValue));
                        Directory.CreateDirectory(locationPath);
                        locationFilename = Path.Combine(locationPath, Path.GetFileName(path));
                    }

                    // Awaited, so each nested export completes before the loop moves on. The
                    // recursion passes the preread subset, formats and documents.
                    try
                    {
                        // Passes null locations and false for filePerLocation, so the nested call
                        // takes the single-file path with the preread subset.
                        await ExportAGS(projectId,
                                    format,
                                    inputMapping,
                                    Path.Combine(locationPath, locationFilename),
                                    transmissionOptions,
                                    groups,
                                    null,
                                    false,
                                    exportDocuments,
                                    searchDefinition,
                                    modelDataSubset,
                                    columnFormatStrings,
                                    formatTable,
                                    linkedDocumentSubset);
                    }
                    catch
                    {
                        // Progress events resume before the failure is passed on.
                        _raiseProgressEvents = true;
                        // throw without an argument keeps the original stack trace after progress
                        // events are turned back on.
                        throw;
                    }

                    // Progress is counted in finished locations, for example 3 of 12, while stage
                    // events stay switched off.
                    locationCount++;
                    OnExportProgressChanged(locationCount, locationTotalCount);

                    // Per-location timing goes to the console, not to the log.
                    Console.WriteLine("Location {0} = {1}ms", locationValue, watch.ElapsedMilliseconds);
                }

                // Resume progress events and return.
                _raiseProgressEvents = true;

                // Reported once, after all locations. The static unit table is reset here because
                // the nested calls share it.
                RaiseProgressEvent(EXPORT_STAGE_FINISHED, EXPORT_STAGE_FINISHED, 0, 0);
                AgsFunctionProcessor.ResetUnitTable();
                // Returning here skips the single-file steps, since the nested calls have written
                // every file.
                return;
            }

            // A top-level single-file export reads the database here. exportDocuments decides
            // whether linked documents are collected.
            if (prereadSource == null)
            {
                modelData = GetProjectData(projectId, format, out columnFormatStrings,
                    out formatTable, out linkedDocuments, groups, locationIds, searchDefinition, exportDocuments);
            }
            else
            {
                // On nested calls this is the location's subset, already formatted.
                modelData = prereadSource;

                // A caller's own preread data comes without formats or linked documents: the
                // formats are read from its columns' properties, and no documents go with it.
                if (formatTable == null)
                {
                    // Formats are read from a schema-only clone, so the caller's DataSet keeps its
                    // column types. The AGS 3.1 format table is used here whatever the format, and
                    // the formatter table is discarded.
                    ModifyFormattableColumns(prereadSource.Clone(), format, new AgsFormatTable(AgsFormatTable.AgsVersion.Ags31), out formatTable, out _);
                    // No documents go with caller-supplied data, so FILE gets no rows and no
                    // documents are downloaded.
                    linkedDocuments = new Dictionary<string, List<DocumentEntityLinkData>>();
                }
            }

            Log.Debug("Getting dataset for the target format {0}", format);

            // An empty DataSet whose tables and columns come from the embedded schema for the
            // format. Unknown formats throw.
            target = GetTargetDataset(format);

            Log.Debug("Detecting missing columns...");

            // Adds the tables and string columns that the mapping names but the schema lacks, and
            // records what it added so PopulateDict can describe them.
            createOutputs = CreateMissingElements(mappings, target);

            Log.Debug("Populating DICT...");

            // DICT rows for the added groups and headings are written before the mapping.
            // FilterDictionaryDefinitions later removes those of groups left empty.
            PopulateDict(format, target, createOutputs, mappings);

            if (exportDocuments)
            {
                Log.Debug("Populating FILE...");

                // Requires a FILE table in the target schema. It adds one row per distinct folder
                // and file name.
                PopulateFile(format, target.Tables[FILE_TABLE], linkedDocuments);
            }

            RaiseProgressEvent(EXPORT_STAGE_RUNNING, EXPORT_STAGE_FINISHED, 0, 0);

            Log.Debug("Preparing for mapping...");

            MappingProcessor processor = new MappingProcessor(mappings, modelData, target);
            // Mapping progress is forwarded as running-stage progress.
            processor.MappingProgressChanged += OnMappingProgressChanged;

            Log.Debug("Disabling constraints for the target dataset.");

            // Constraints are turned off so that rows breaking schema keys or uniqueness while the
            // mapping fills tables do not throw during Process.
            target.EnforceConstraints = false;

            Log.Debug("Performing mapping...");

            processor.Process();

            Log.Debug("Writing AGS version for format {0}", format);

            // Writes PROJ_AGS for AGS 3.1 only; AGS 4 formats carry the version in TRAN instead.
            WriteAgsVersion(target.Tables[PROJ_TABLE], format);

            RaiseProgressEvent(EXPORT_STAGE_WRITING_FILE, EXPORT_STAGE_FINISHED, 0, 0);

            Log.Debug("Clearing UNIT table.");

            // UNIT is emptied before PopulateAbbr and PopulateUnitTypeTables refill it, so it
            // lists the units of this export.
            target.Tables[TABLE_UNIT].Rows.Clear();
            
            Log.Debug("Populating ABBR, UNIT and TYPE");

            PopulateAbbr(target, mappings, format);

            // Must run after the mapping, because it skips groups whose target table exists but
            // stayed empty.
            PopulateUnitTypeTables(modelData, target, mappings, format, formatTable);

            // Adds FILE_TYPE and FILE_DOCT as text types. It comes after PopulateUnitTypeTables,
            // which clears TYPES_STORE for AGS 4 and would otherwise drop these entries.
            ResetFileTypes(target);
            
            // Adds the FILE_DATE unit after UNITS_STORE was cleared, and only when documents are
            // linked.
            CreateFileUnits(format, linkedDocuments, target);

            Log.Debug("Filtering unused DICT entries.");

            // Drops the DICT rows of groups with no table or no rows, except the whitelisted PIPE
            // group.
            FilterDictionaryDefinitions(target, DICT_GROUP_WHITELIST);

            Log.Debug("Writing to file {0} with format {1}", path, format);

            VeriftyDirectory(path);

            // AGS 3.1 is written through WriteAgs3; AGS 4 and AGS 4 NZ go through WriteAgs4.
            WriteToFile(format, transmissionOptions, path, target);

            RaiseProgressEvent(EXPORT_STAGE_WRITING_REFERENCED_FILES, EXPORT_STAGE_FINISHED, 0, 0);
     
            if (exportDocuments)
            {
                Log.Debug("Writing referenced files...");

                // Documents are saved under a FILE folder next to the output file, with one
                // sub-folder per document folder.
                WriteReferencedFiles(Path.GetDirectoryName(path), linkedDocuments);
            }

            RaiseProgressEvent(EXPORT_STAGE_FINISHED, EXPORT_STAGE_FINISHED, 0, 0);
        }

        /// <summary>
        /// Loads the project's model tables into one DataSet. Formattable columns are switched to
        /// strings and given converters, pick-list columns get text twins, and selected tables are
        /// filled. Each non-excluded table with stored rows gets its parent key columns. Returns
        /// the data together with the converters, the per-table formats and the linked documents
        /// grouped by folder.
        /// </summary>
        private DataSet GetProjectData(Guid projectId, SourceFormat format, out Dictionary<DataColumn, Func<object, string>> columnFormatStrings, 
            out Dictionary<string, Dictionary<string, string>> formatTable,
            out Dictionary<string, List<DocumentEntityLinkData>> linkedDocumentTable,
            IEnumerable<EntityDefinition> groups = null, IEnumerable<Guid> locations = null, SearchDefinition searchDefinition = null, bool exportDocuments = true)
        {
            DataSet modelData = TableDefinitions.GetModelDataSet(projectId, true);

            // The AGS 3.1 format table is used here for every target format; the format itself is
            // passed to ModifyFormattableColumns separately.
            IFormatTable agsFormatTable = new AgsFormatTable(AgsFormatTable.AgsVersion.Ags31);

            Dictionary<string, Func<object, string>> formatterTable = null;
            // Must run before any rows are added, because a DataColumn's type can no longer change
            // once its table holds data.
            columnFormatStrings = ModifyFormattableColumns(modelData, format, agsFormatTable, out formatTable, out formatterTable);

            DataTable table = null;

            linkedDocumentTable = new Dictionary<string, List<DocumentEntityLinkData>>();
            Dictionary<string, List<DocumentEntityLinkData>> tempLinkedDocumentTable = null;
            IEnumerable<string> entityNames = null;

            // Entity names of the selection, compared with table names below.
            if (groups != null)
            {
                entityNames = groups.Select(g => g.EntityName).ToList();
            }

            for (int tableIndex = 0; tableIndex < modelData.Tables.Count; tableIndex++)
            {
                table = modelData.Tables[tableIndex];

                // Skips excluded entities, VIEW_ tables, and tables whose entity has no stored
                // rows at all, before any location or search filter applies.
                if (!ENTITY_EXCLUDE_LIST.Contains(table.TableName) && 
                    !table.TableName.StartsWith("VIEW_", StringComparison.CurrentCultureIgnoreCase) &&
                    ServiceLocator.Persistance.Count(table.TableName) != 0)
                {
                    // Project is filled in every export; other tables are filled only when there
                    // is no selection or they are part of it.
                    if (table.TableName.Equals("Project") || groups == null || (entityNames != null && entityNames.Contains(table.TableName)))
                    {
                        // Modify any table columns that are picklist/units related to be string type.
                        CreatePicklistEquivalentColumns(table);
                        // Fills the rows through the converters and returns the documents linked
                        // to them, keyed by folder name.
                        tempLinkedDocumentTable = PopulateTable(table, columnFormatStrings, locations, searchDefinition, exportDocuments);
                        // A folder seen in several tables collects the links of all of them.
                        MergeDocumentTables(linkedDocumentTable, tempLinkedDocumentTable);
                    }
                    // Runs for unselected tables too. ProcessKeyFields looks up parents in tables
                    // of this DataSet, so a parent table must be filled earlier in the loop than
                    // its children.
                    PopulateParentKeyFields(format, table, formatTable, columnFormatStrings, formatterTable);
                }
            }

            return modelData;
        }

        /// <summary>
        /// Fills ABBR. First come the DICT_TYPE, DICT_STAT and FILE_TYPE codes in use. Then, for
        /// each copied field whose source is a pick-list property, come the pick-list entries whose
        /// value appears in the output column. Pick-list values from the Units group also go into
        /// UNIT. The caches are created here if Reset cleared them.
        /// </summary>
        private void PopulateAbbr(DataSet storage, Mappings mappings, SourceFormat format)
        {
            if (storage == null) throw new ExportException(ExportException.Type.ArgumentNull, "storage");
            if (mappings == null) throw new ExportException(ExportException.Type.ArgumentNull, "mappings");
            if (_cachedGroupTable == null)
            {
                _cachedGroupTable = new Dictionary<Guid, PickListGroupDefinition>();
            }
            if (_cachedKnownPicklistTable == null)
            {
                _cachedKnownPicklistTable = new Dictionary<PropertyDefinition, PickList[]>();
            }

            EntityDefinition entity = null;
            string outputTable = null;
            DataTable abbr = storage.Tables[TABLE_ABBR];
            DataTable unitsTable = storage.Tables[TABLE_UNIT];
            Dictionary<string, PropertyDefinition> nameToProperty = new Dictionary<string, PropertyDefinition>();
            // The same prefix as REFERENCE_PREFIX, read again from configuration.
            string referenceColumnPrefix = ServiceLocator.GlobalConfiguration.GetConfiguration("REFERENCE_COL_PREFIX");

            // A snapshot of the DICT rows, read by the standard abbreviations below.
            IEnumerable<DataRow> dictRows = storage.Tables[TABLE_DICT].Rows.Cast<DataRow>().ToList();

            // Title case for the standard codes: the DICT_TYPE value HEADING is described as
            // Heading, and DICT_STAT codes are title-cased inside the FieldType resource text.
            // FILE_TYPE values, already lowercased by GetStoredFieldValues, are only wrapped in
            // that text.
            Func<string, string> toTitleCase = CultureInfo.CurrentCulture.TextInfo.ToTitleCase;
            
            // Type
            CreateStandardAbbreviation(abbr, GetStoredFieldValues(dictRows, FIELD_DICT_TYPE), FIELD_DICT_TYPE, field => toTitleCase(field.ToLower()));

            // State
            CreateStandardAbbreviation(abbr, GetStoredFieldValues(dictRows, FIELD_DICT_STAT), FIELD_DICT_STAT, state => string.Format(ExportResources.FieldType, toTitleCase(state.ToLower())));
            
            // File Type & Description
            CreateStandardAbbreviation(abbr, GetStoredFieldValues(storage.Tables[FILE_TABLE].Rows.Cast<DataRow>(), FILE_TYPE), FILE_TYPE, type => string.Format(ExportResources.FieldType, type));

            // PickList & Unit
            foreach (string key in mappings.Tables.Keys)
            {
                if (mappings.Tables[key].Count > 0)
                {
                    foreach (OutputGroup table in mappings.Tables[key])
                    {
                        outputTable = table.Group;

                        // Groups not present in the output are skipped, since none of their values
                        // could need an abbreviation.
                        if (storage.Tables.Contains(outputTable))
                        {
                            entity = ServiceLocator.CPM.Model.GetEntity(key);

                            if (entity != null)
                            {
                                // Referencing name (e.g. without REFERENCE_COL_PREFIX) vs actual name
                                foreach (PropertyDefinition picklistProperty in ServiceLocator.CPM.Model.GetPickListPropertiesForEntity(entity))
                                {
                                    // Keyed by the name without the reference prefix, because
                                    // mapping sources use the column name. Two properties with the
                                    // same stripped name make Add throw.
                                    nameToProperty.Add(picklistProperty.PropertyName.Replace(referenceColumnPrefix, string.Empty), picklistProperty);
                                }

                                if (nameToProperty.Count > 0)
                                {
                                    foreach (OutputGroupRow line in table.Rows)
                                    {
                                        foreach (OutputGroupRowField field in line.Fields)
                                        {
                                            // Only copied fields whose source is a pick-list
                                            // property can need ABBR rows.
                                            if (field.Mode == OutputGroupRowField.MappingMode.Copy && nameToProperty.ContainsKey(field.Source))
                                            {
                                                PropertyDefinition selectedDefinition = nameToProperty[field.Source];

                                                if (!_cachedKnownPicklistTable.ContainsKey(selectedDefinition))
                                                {
                                                    // Read once per property and reused by later groups
                                                    // and nested exports until Reset.
                                                    _cachedKnownPicklistTable[selectedDefinition] = ServiceLocator.CPM.PickList.GetPickListsForProperty(selectedDefinition);
                                                }

                                                foreach (PickList entry in _cachedKnownPicklistTable[selectedDefinition])
                                                {
                                                    PickListGroupDefinition group = null;

                                                    if (!_cachedGroupTable.ContainsKey(entry.uui_pickListGroupDefinition))
                                                    {
                                                        _cachedGroupTable[entry.uui_pickListGroupDefinition] = ServiceLocator.CPM.PickList.GetGroupDefinition(entry.uui_pickListGroupDefinition);
                                                    }

                                                    group = _cachedGroupTable[entry.uui_pickListGroupDefinition];

                                                    // True when the value occurs in the output column
                                                    // and ABBR has no row with this heading and code.
                                                    if (ShouldAbbrEntryBeCreated(storage, outputTable, abbr, field, entry.Value))
                                                    {
                                                        // A value joined by '+' gets a row for each part and
                                                        // one for the whole: CL+SA adds CL and SA if they
                                                        // are absent, then CL+SA. A part's description comes
                                                        // from the pick-list entry equal to it, compared
                                                        // trimmed and case-insensitively, or else from the
                                                        // whole value.
                                                        if (entry.Value.Contains(ABBR_VALUE_DELIMITER))
                                                        {
                                                            var items = entry.Value.Split(ABBR_VALUE_DELIMITER);

                                                            for (int itemIndex = 0; itemIndex < items.Length; itemIndex++)
                                                            {
                                                                string item = items[itemIndex];

                                                                // Check whether item has been added.
                                                                if (!IsAbbrEntryPresent(abbr, field.Destination, item))
                                                                {
                                                                    PickList referenceEntry = _cachedKnownPicklistTable[selectedDefinition].FirstOrDefault(value => string.Equals(value.Value.Trim(), item.Trim(), StringComparison.CurrentCultureIgnoreCase));
                                                                    
                                                                    string desc = null;

                                                                    if (referenceEntry != null)
                                                                    {
                                                                        desc = referenceEntry.Description;
                                                                    }

                                                                    if (desc == null)
                                                                    {
                                                                        desc = entry.Description;
                                                                    }

                                                                    // Parts are stored trimmed, so CL + SA yields the
                                                                    // codes CL and SA.
                                                                    abbr.Rows.Add(new object[] { field.Destination, item.Trim(), desc });
                                                                }
                                                            }

                                                            // The combined value is added after its parts, with
                                                            // its own description.
                                                            abbr.Rows.Add(new object[] { field.Destination, entry.Value, entry.Description });
                                                        }
                                                        else
                                                        {
                                                            abbr.Rows.Add(new object[] { field.Destination, entry.Value, entry.Description });
                                                        }
                                                        
                                                        // The picklist value has its quotes escaped before
                                                        // it goes into the filter.
                                                        // The Units group also feeds UNIT.
                                                        if (group.Name.Equals("Units") && unitsTable.Select(string.Format("UNIT_UNIT = '" + entry.Value.Replace(SINGLE_QUOTE, ESCAPED_SINGLE_QUOTE) + "'")).Length == 0)
                                                        {
                                                            // Values of the Units pick-list group, identified by
                                                            // its Name, also go into UNIT when no UNIT_UNIT row
                                                            // has the same code.
                                                            unitsTable.Rows.Add(new object[] { entry.Value, entry.Description });
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Emptied for the next group, since the dictionary is reused
                                    // across groups.
                                    nameToProperty.Clear();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one ABBR row per value, with the heading and a formatted description. It does not
        /// check ABBR for existing rows.
        /// </summary>
        private static void CreateStandardAbbreviation(DataTable abbr, HashSet<string> entries, string heading, Func<string, string> descriptionFormatter)
        {
            foreach (string entry in entries)
            {
                // Rows.Add() with no values returns a new row already in the table, which is then
                // filled by column name.
                DataRow newRow = abbr.Rows.Add();
                newRow[ABBR_HDNG] = heading;
                newRow[ABBR_CODE] = entry;
                newRow[ABBR_DESC] = descriptionFormatter(entry);
            }
        }

        private static HashSet<string> GetStoredFieldValues(IEnumerable<DataRow> dictRows, string field)
        {
            // Skips DBNull and blank values. The HashSet removes repeats case-sensitively, except
            // for FILE_TYPE, which is lowercased first, so PDF and pdf give one code.
            IEnumerable<string> entries = dictRows.Where(row => !DBNull.Value.Equals(row[field]) && !string.IsNullOrWhiteSpace(row[field].ToString())).Select(row => row[field].ToString());

            if (field == FILE_TYPE)
            {
                entries = entries.Select(s => s.ToLower());
            }

            return new HashSet<string>(entries);
        }

        // Going to use this to progress on file export
        private void OnMappingProgressChanged(object sender, MappingProgressEventArgs e)
        {
            // Mapping progress becomes running-stage progress with the processor's current and
            // maximum counts.
            RaiseProgressEvent(EXPORT_STAGE_RUNNING, EXPORT_STAGE_FINISHED, e.CurrentProgress, e.MaximumProgress);
        }

        /// <summary>
        /// Appends the new table's links to the list under the same folder key. For a new key the
        /// list is copied, so later merges do not change the source list.
        /// </summary>
        private void MergeDocumentTables(Dictionary<string, List<DocumentEntityLinkData>> linkedDocumentTable, Dictionary<string, List<DocumentEntityLinkData>> tempLinkedDocumentTable)
        {
            foreach (string key in tempLinkedDocumentTable.Keys)
            {
                if (linkedDocumentTable.ContainsKey(key))
                {
                    linkedDocumentTable[key].AddRange(tempLinkedDocumentTable[key]);
                }
                else
                {
                    linkedDocumentTable[key] = new List<DocumentEntityLinkData>(tempLinkedDocumentTable[key]);
                }
            }
        }

        /// <summary>
        /// Builds an empty DataSet from the AGS 3.1 schema embedded in the assembly that holds
        /// AGSConversion.
        /// </summary>
        private DataSet GetAgs3DataSet()
        {
            var assembly    = typeof(AGSConversion).Assembly;
            var definition = assembly.GetName().Name + KEYAGS_AGS31_XSD;
            var target   = new DataSet();
            target.ReadXmlSchema(assembly.GetManifestResourceStream(definition));

            return target;
        }

        /// <summary>
        /// Builds an empty DataSet from the given embedded AGS 4 schema. The embedded dictionary
        /// resource is also loaded, into a local Dict.
        /// </summary>
        private DataSet GetAgs4DataSet(string xsdSuffix)
        {
            var assembly    = typeof(AGSConversion).Assembly;
            
            var definition = assembly.GetName().Name + xsdSuffix;
            DataSet target   = new DataSet();

            target.ReadXmlSchema(assembly.GetManifestResourceStream(definition));

            Dict dict = new Dict();
            dict.LoadDictionary(assembly.GetManifestResourceStream(assembly.GetName().Name + ".dictionary.Dictionary.xml"));
            
            return target;
        }

        private DataSet GetAgs4DataSet()
        {
            return GetAgs4DataSet(KEYAGS_AGS4_XSD);
        }

        private DataSet Ags4NzDataset()
        {
            return GetAgs4DataSet(KEYAGS_AGS4_NZ_XSD);
        }

        /// <summary>
        /// Adds DICT headings for the four PROJ transmission fields and their columns, then moves
        /// PROJ_AGS and FILE_FSET to the end, so the columns finish with PROJ_STAT, PROJ_AGS,
        /// FILE_FSET. Only the first PROJ row receives values, and blank texts become the Undefined
        /// resource.
        /// </summary>
        private void PopulateProjectDetails(DataTable dict, DataTable project, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions)
        {
            // The positional values assume DICT's columns start with DICT_TYPE, DICT_GRP,
            // DICT_HDNG, DICT_STAT and DICT_DESC.
            dict.Rows.Add(DICT_ENTRY_HEADING, PROJ_TABLE, PROJ_PROD, AGS_STATUS_COMMON, "Data file producer");
            dict.Rows.Add(DICT_ENTRY_HEADING, PROJ_TABLE, PROJ_RECV, AGS_STATUS_COMMON, "Data file recipient");
            dict.Rows.Add(DICT_ENTRY_HEADING, PROJ_TABLE, PROJ_ISNO, AGS_STATUS_COMMON, "Issue sequence number");
            dict.Rows.Add(DICT_ENTRY_HEADING, PROJ_TABLE, PROJ_STAT, AGS_STATUS_COMMON, "Status of data within submission");

            project.Columns.Add(PROJ_PROD, typeof(string));
            project.Columns.Add(PROJ_RECV, typeof(string));
            project.Columns.Add(PROJ_ISNO, typeof(string));
            project.Columns.Add(PROJ_STAT, typeof(string));
            // PROJ_AGS and FILE_FSET must already exist in PROJ. Moving PROJ_AGS last and then
            // FILE_FSET last leaves FILE_FSET at the very end.
            project.Columns[PROJ_AGS_FIELD].SetOrdinal(project.Columns.Count - 1);
            project.Columns[FILE_FSET].SetOrdinal(project.Columns.Count - 1);

            if (project.Rows.Count > 0)
            {
                project.Rows[0][PROJ_PROD] = GetPrintableValue(transmissionOptions.Producer);
                project.Rows[0][PROJ_RECV] = GetPrintableValue(transmissionOptions.Recipient);
                project.Rows[0][PROJ_ISNO] = transmissionOptions.IssueSequenceNumber.ToString();
                project.Rows[0][PROJ_STAT] = GetPrintableValue(transmissionOptions.Status);
            }
        }

        /// <summary>
        /// Adds the IPRM_TESN key heading when IPRM has rows; IPRM must exist in the DataSet.
        /// </summary>
        private void PopulateDictWithDefaultEntries(DataSet source)
        {
            if (source.Tables["IPRM"].Rows.Count > 0)
            {
                source.Tables[TABLE_DICT].Rows.Add("HEADING", "IPRM", "IPRM_TESN", AGS_STAUS_KEY, "Test Number");
            }
        }

        /// <summary>
        /// Returns the status unchanged for formats other than AGS 3.1. For AGS 3.1, a
        /// FORCED_COMMON heading that starts with the group name becomes Common.
        /// </summary>
        private static AgsFieldStatus PrepareStatus(SourceFormat format, string entity, string field, AgsFieldStatus status)
        {
            string acceptedField;

            if (format != SourceFormat.AGS31)
            {
                return status;
            }
            
            // Force field to be common
            if ((acceptedField = Array.Find(FORCED_COMMON, entry => Equals(entry, field))) != null)
            {
                // The heading must start with the group name: SAMP_ID in group SAMP qualifies,
                // while in group GEOL it does not.
                if (acceptedField.StartsWith(entity))
                {
                    return AgsFieldStatus.Common;
                }
                return status;
            }
            return status;
        }

        /// <summary>
        /// Key maps to KEY in every format. Common maps to COMMON for AGS 3.1 and to OTHER for AGS
        /// 4 and AGS 4 NZ. Other formats throw.
        /// </summary>
        private static string GetDictionaryStatus(SourceFormat format, AgsFieldStatus status)
        {
            switch (status)
            {
                case AgsFieldStatus.Key:
                    return AGS_STAUS_KEY;
                case AgsFieldStatus.Common:
                    switch (format)
                    {
                        case SourceFormat.AGS31:
                            return AGS_STATUS_COMMON;
                        case SourceFormat.AGS4:
                        case SourceFormat.AGS4_NZ:
                            return AGS_STATUS_OTHER;
                        default:
                            throw new ExportException(ExportException.Type.UnexpectedCondition, format + " is not recognised.");
                    }
                default:
                    throw new ExportException(ExportException.Type.UnexpectedCondition, status + " is not recognised.");
            }
        }

        /// <summary>
        /// Adds one HEADING row to DICT for a field. For AGS 4 formats it also fills DICT_DTYP from
        /// the property's display type and format, or with X when no property is given. A null
        /// description becomes the Undefined resource.
        /// </summary>
        private static void AddDictionaryRow(SourceFormat format, DataTable dictTable, string outputGroup, string field, string description, AgsFieldStatus status, string unit, PropertyDefinition propertyDefiniton = null)
        {
            // Runs after PrepareStatus, so for AGS 3.1 SAMP_ID ends up Common in any group that
            // reaches this method.
            if (format == SourceFormat.AGS31 && AGS31_FORCED_COMMON_FIELDS.Contains(field))
            {
                status = AgsFieldStatus.Common;
            }

            switch (format)
            {
                case SourceFormat.AGS31:
                case SourceFormat.AGS4:
                case SourceFormat.AGS4_NZ:
                    DataRow row = dictTable.NewRow();
                    row[FIELD_DICT_TYPE] = DICT_ENTRY_HEADING;
                    row[FIELD_DICT_GRP]  = outputGroup;
                    row[FIELD_DICT_HDNG] = field;
                    row[FIELD_DICT_STAT] = GetDictionaryStatus(format, status);
                    row[FIELD_DICT_DESC] = description ?? ExportResources.Undefined;
                    row[FIELD_DICT_UNIT] = unit;

                    // Only AGS 4 formats fill DICT_DTYP; AGS 3.1 leaves it empty.
                    if (format == SourceFormat.AGS4 || format == SourceFormat.AGS4_NZ)
                    {
                        if (propertyDefiniton != null)
                        {
                            // A missing display type becomes the enum's default before conversion.
                            // A number format that cannot be converted throws from ToAgsDatatype.
                            row[FIELD_DICT_DTYP] = ToAgsDatatype(field, propertyDefiniton.DisplayType.GetValueOrDefault(), propertyDefiniton.DisplayFormat);
                        }
                        else
                        {
                            row[FIELD_DICT_DTYP] = AGS4_TYPE_STRING;
                        }
                    }

                    dictTable.Rows.Add(row);
                    break;
                default:
                    throw new ExportException(ExportException.Type.UnexpectedCondition, format + " is not recognised.");
            }
        }

        /// <summary>
        /// AGS 3.1 gets a DICT heading for DICT_PGRP. AGS 4 schemas already define that heading, so
        /// nothing is added for them. Formats other than these three throw.
        /// </summary>
        private static void AddParentGroupHeaderToDictionary(SourceFormat format, DataTable dictTable)
        {
            string status;
            switch (format)
            {
                case SourceFormat.AGS31:
                    status = AGS_STATUS_COMMON;
                    break;
                case SourceFormat.AGS4:
                case SourceFormat.AGS4_NZ:
                    status = AGS_STATUS_OTHER;
                    break;
                default:
                    throw new ExportException(ExportException.Type.UnexpectedCondition, format + " is not recognised.");
            }

            // Add DICT PGRP to dictionary in ags31 only in ags4 dicttable already contains PGRP
            if (format == SourceFormat.AGS31)
            {
                // The DICT_PGRP heading is described inside DICT itself, with the status chosen
                // above.
                DataRow row = dictTable.NewRow();
                row[FIELD_DICT_TYPE] = DICT_ENTRY_HEADING;
                row[FIELD_DICT_GRP]  = TABLE_DICT;
                row[FIELD_DICT_HDNG] = FIELD_DICT_PGRP;
                row[FIELD_DICT_STAT] = status;
                row[FIELD_DICT_DESC] = DICT_PARENT_GROUP_DESCRIPTION;
                dictTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Adds to target each mapped group and field the schema lacks, with new fields as string
        /// columns. It returns what it added: one created group per entity key, where a later group
        /// replaces an earlier one, and the added fields per entity and group, including fields
        /// added to schema tables.
        /// </summary>
        private PopulatedElements CreateMissingElements(Mappings mappings, DataSet target)
        {
            if (mappings == null) throw new ExportException(ExportException.Type.ArgumentNull, "mappings");
            if (target == null) throw new ExportException(ExportException.Type.ArgumentNull, "target");

            DataTable outputTable = null;
            Type stringType = typeof(string);
            PopulatedElements createdElements = new PopulatedElements();

            foreach (string key in mappings.Tables.Keys)
            {
                foreach (OutputGroup table in mappings.Tables[key])
                {
                    // Table
                    if (target.Tables.Contains(table.Group))
                    {
                        // Schema tables are reused; only groups absent from the schema count as
                        // created.
                        outputTable = target.Tables[table.Group];
                    }
                    else
                    {
                        outputTable = target.Tables.Add(table.Group);
                        createdElements.Tables[key] = table;
                    }

                    // Field
                    foreach (OutputGroupRow row in table.Rows)
                    {
                        foreach (OutputGroupRowField field in row.Fields)
                        {
                            if (!outputTable.Columns.Contains(field.Destination))
                            {
                                // New columns are strings because mapped values are written as
                                // text.
                                outputTable.Columns.Add(field.Destination, stringType);

                                // Keyed by the mapping's entity name, then by group.
                                if (!createdElements.Fields.ContainsKey(key)) // Key should be entity
                                {
                                    createdElements.Fields[key] = new Dictionary<string, List<OutputGroupRowField>>();
                                }

                                if (!createdElements.Fields[key].ContainsKey(table.Group))
                                {
                                    createdElements.Fields[key][table.Group] = new List<OutputGroupRowField>();
                                }

                                createdElements.Fields[key][table.Group].Add(field);
                            }
                        }
                    }
                }
            }

            return createdElements;
        }

        /// <summary>
        /// Deletes the DICT rows of any group that has no table in target, or whose table has no
        /// rows, unless the group is whitelisted. GEOL with zero rows loses its rows, while an
        /// empty PIPE keeps them.
        /// </summary>
        private static void FilterDictionaryDefinitions(DataSet target, IEnumerable<string> groupsWhitelist)
        {
            if (target == null) throw new ExportException(ExportException.Type.ArgumentNull, "target");
            if (groupsWhitelist == null) throw new ExportException(ExportException.Type.ArgumentNull, "groupsToKeep");

            if (!target.Tables.Contains(TABLE_DICT))
            {
                throw new ExportException(ExportException.Type.UnexpectedCondition, "There is no DICT in the DataSet.");
            }

            DataTable dictionary = target.Tables[TABLE_DICT];

            if (!dictionary.Columns.Contains(FIELD_DICT_GRP))
            {
                throw new ExportException(ExportException.Type.UnexpectedCondition, "DICT does not contain the DICT_GRP field.");
            }

            // DBNull groups are skipped, and the set gives one pass per group.
            HashSet<string> dictGroups = new HashSet<string>(dictionary.AsEnumerable().Where(row => row[FIELD_DICT_GRP] != DBNull.Value).Select(row => (string)row[FIELD_DICT_GRP]).AsEnumerable());
            HashSet<string> acceptedGroups = new HashSet<string>(groupsWhitelist);

            foreach (string group in dictGroups)
            {
                if (!target.Tables.Contains(group) || target.Tables[group].Rows.Count == 0)
                {
                    if (!acceptedGroups.Contains(group))
                    {
                        // Group names go into the filter unescaped.
                        dictionary.Select(String.Format("{0} = '{1}'", FIELD_DICT_GRP, group)).ToList().ForEach(row => row.Delete());
                    }
                }
            }
        }

        private static void PrepareTargetDataSet(SourceFormat format, DataSet target)
        {
            if (target == null) throw new ExportException(ExportException.Type.ArgumentNull, "target");
        }

        private DataSet GetTargetDataset(SourceFormat format)
        {
            switch (format)
            {
                case SourceFormat.AGS31:
                    return GetAgs3DataSet();
                case SourceFormat.AGS4:
                    return GetAgs4DataSet();
                case SourceFormat.AGS4_NZ:
                    return Ags4NzDataset();
                default:
                    throw new ExportException(ExportException.Type.UnexpectedCondition, "Cannot convert to " + format.ToString());
            }
        }

        private void WriteToFile(SourceFormat format, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, string path, DataSet target)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new ExportException(ExportException.Type.ArgumentNull, "path");
            if (target == null) throw new ExportException(ExportException.Type.ArgumentNull, "target");

            switch (format)
            {
                case SourceFormat.AGS31:
                    WriteAgs3(target, transmissionOptions, path);
                    break;
                case SourceFormat.AGS4:
                case SourceFormat.AGS4_NZ:
                    WriteAgs4(target, path, transmissionOptions, format);
                    break;
                default:
                    throw new ExportException(ExportException.Type.UnexpectedCondition, "Unrecognised SourceFormat value: " + format.ToString());
            }
        }

        /// <summary>
        /// Sets PROJ_AGS on every PROJ row for AGS 3.1, adding the column when it is missing. AGS 4
        /// formats return before the null check, and an empty PROJ is left alone.
        /// </summary>
        private static void WriteAgsVersion(DataTable projectTable, SourceFormat format)
        {
            if (format == SourceFormat.AGS4 || format == SourceFormat.AGS4_NZ)
            {
                return;
            }

            if (projectTable == null) throw new ExportException(ExportException.Type.ArgumentNull, "projectTable");

            if (projectTable.Rows.Count > 0)
            {
                // The column is added as a string when the schema's PROJ lacks it.
                if (!projectTable.Columns.Contains(PROJ_AGS_FIELD))
                {
                    projectTable.Columns.Add(PROJ_AGS_FIELD, typeof(string));
                }

                foreach (var row in projectTable.Rows)
                {
                    WriteAgsVersion((DataRow)row, format);
                }
            }
        }

        private static void WriteAgsVersion(DataRow projectEntryRow, SourceFormat format)
        {
            if (projectEntryRow == null) throw new ExportException(ExportException.Type.ArgumentNull, "projectEntryRow");

            string agsVersion;
            switch (format)
            {
                case SourceFormat.AGS31:
                    agsVersion = PROJ_AGS_31;
                    break;
                case SourceFormat.AGS4:
                    agsVersion = PROJ_AGS_40;
                    break;
                case SourceFormat.AGS4_NZ:
                    agsVersion = PROJ_AGS_40_NZ;
                    break;
                default:
                    throw new ExportException(ExportException.Type.UnexpectedCondition, "Unrecognised SourceFormat value: " + format.ToString());
            }

            projectEntryRow[PROJ_AGS_FIELD] = agsVersion;
        }

        /// <summary>
        /// Adds tables for custom groups missing from target, and string columns for custom fields
        /// missing from their table. Each added field whose source property exists also gets a DICT
        /// HEADING row. Returns the added field names per group, and the added table names through
        /// createdTables.
        /// </summary>
        private Dictionary<string, List<string>> CreateUserDefinedTables(DataSet target, Mappings mappings, SourceFormat format, out HashSet<string> createdTables)
        {
            if (target == null) throw new ExportException(ExportException.Type.ArgumentNull, "target");
            if (mappings == null) throw new ExportException(ExportException.Type.ArgumentNull, "mappings");

            Dictionary<string, List<string>> userFields = new Dictionary<string, List<string>>();
            createdTables = new HashSet<string>();

            DataTable dict = target.Tables[TABLE_DICT];

            string entityDesc   = null;
            string entityParent = null;

            EntityDefinition entity = null;
            PropertyDefinition property = null;

            DataRow dictRow = null;

            bool isAgs4 = format == SourceFormat.AGS4 || format == SourceFormat.AGS4_NZ;
            // Non-key headings are OTHER in AGS 4 formats and COMMON in AGS 3.1.
            string nonKeyFieldState = isAgs4 ? AGS_STATUS_OTHER : AGS_STATUS_COMMON;

            foreach (string entityName in mappings.Tables.Keys)
            {
                foreach (OutputGroup table in mappings.Tables[entityName])
                {
                    // Custom groups missing from target are added here and recorded in
                    // createdTables.
                    if (table.Custom && !target.Tables.Contains(table.Group))
                    {
                        target.Tables.Add(table.Group);
                        createdTables.Add(table.Group);

                        entity = ServiceLocator.CPM.Model.GetEntity(entityName);

                        if (entity != null)
                        {
                            entityDesc = entity.Description;
                            entityParent = string.Empty;
                            // From here on, entity holds the parent, not the mapped entity.
                            entity = ServiceLocator.CPM.Model.GetParentForEntity(entity);

                            // If file is PerLocation then use the underlying table as the parent.
                            if (mappings.Tables.ContainsKey(entity.EntityName) && mappings.Tables[entity.EntityName].Count > 0)
                            {
                                // The parent's first mapped group becomes the parent group name;
                                // with no mapping for the parent it stays empty.
                                entityParent = mappings.Tables[entity.EntityName][0].Group;
                            }

                            // Create new row
                            dictRow = dict.NewRow();
                            dictRow[FIELD_DICT_TYPE] = DICT_ENTRY_GROUP;
                            dictRow[FIELD_DICT_GRP]  = table.Group;
                            dictRow[FIELD_DICT_DESC] = entityDesc;
                            dictRow[FIELD_DICT_PGRP] = entityParent;

                            // Add a row to surpress AGS export errors..
                            dict.Rows.Add(new object[] { entityParent });
                        }
                    }

                    foreach (OutputGroupRow line in table.Rows)
                    {
                        foreach (OutputGroupRowField field in line.Fields)
                        {
                            // Custom fields already in the table are left as they are and not
                            // reported.
                            if (field.Custom && !target.Tables[table.Group].Columns.Contains(field.Destination))
                            {
                                target.Tables[table.Group].Columns.Add(field.Destination, typeof(string));

                                if (!userFields.ContainsKey(table.Group))
                                {
                                    userFields.Add(table.Group, new List<string>());
                                }

                                userFields[table.Group].Add(field.Destination);
                                
                                // Add to dictionary
                                dictRow = dict.NewRow();

                                dictRow[FIELD_DICT_TYPE] = DICT_ENTRY_HEADING;
                                dictRow[FIELD_DICT_GRP]  = table.Group;
                                dictRow[FIELD_DICT_HDNG] = field.Destination;

                                // Without a model property, the heading gets a column but no DICT
                                // row.
                                property = ServiceLocator.CPM.Model.GetProperty(entityName, field.Source);

                                if (property != null)
                                {
                                    dictRow[FIELD_DICT_DESC] = property.Description;
                                    dictRow[FIELD_DICT_EXMP] = string.Empty;
                                    // Key properties get KEY; others get the format's non-key
                                    // status.
                                    dictRow[FIELD_DICT_STAT] = property.IsKeyColumn ? AGS_STAUS_KEY : nonKeyFieldState;

                                    if (isAgs4)
                                    {
                                        if (property.DisplayType != null)
                                        {
                                            dictRow[FIELD_DICT_DTYP] = ToAgsDatatype(property.PropertyName, property.DisplayType.Value, property.DisplayFormat);
                                        }
                                    }

                                    if (property.uui_unitDefinition != null)
                                    {
                                        // The unit id is resolved through the pick-list service,
                                        // and its Value is the unit code.
                                        dictRow[FIELD_DICT_UNIT] = ServiceLocator.CPM.PickList.GetFromId(property.uui_unitDefinition.Value).Value;
                                    }

                                    dict.Rows.Add(dictRow);
                                }

                            }
                        }
                    }
                }
            }

            return userFields;
        }

        private static bool IsForcedIdField(string field)
        {
            // Exact, case-sensitive match; null is never an id field.
            return field != null && Array.Exists(FORCED_AGS_ID_FIELDS, field.Equals);
        }

        // Converts a display type and format to the AGS4 data type
        private static string ToAgsDatatype(string propertyName, DisplayType displayType, string displayFormat)
        {
            // Converts a display type and format to an AGS 4 type. LOCA_ID and SAMP_ID give ID.
            // Numbers follow the format letter: F2 gives 2DP, G3 gives 3SF and E4 gives 4SCI, and
            // a missing format counts as F0, giving 0DP. Other number formats such as N2 throw.
            // Any exception is rethrown as one ExportException naming the property, the type and
            // the format.
            try
            {
                if (IsForcedIdField(propertyName))
                {
                    return "ID";
                }

                if (displayType == DisplayType.Number)
                {
                    if (displayFormat == null)
                    {
                        // AGS spec says decimal offsets must default to 0.
                        displayFormat = "F0";
                    }
                    // AGS supports 0 - 15 DP, Type - "DP";
                    if (displayFormat.StartsWith("F"))
                    {
                        // F2 gives 2DP, and F0 gives 0DP.
                        return displayFormat.Substring(1) + "DP"; //trim the 'F' and append DP
                    }

                    // AGS supports 1 - 15 Significant Figures, Type - "SF"
                    if (displayFormat.StartsWith("G"))
                    {
                        if (displayFormat.Length > 0)
                        {
                            return displayFormat.Substring(1) + "SF"; //trim the 'G' and append SF
                        }
                        return "0SF";  // Not valid, but return anyway
                    }

                    // AGS supports 1 - 15 DP, Type - "SCI"
                    if (displayFormat.StartsWith("E"))
                    {
                        return displayFormat.Substring(1) + "SCI"; //trim the 'E' and append SCI
                    }
                    // Number formats with any other leading letter stop here.
                    throw new ExportException(ExportException.Type.UnexpectedCondition, "Unable to determine correct AGS data type. Property : " + propertyName + ", Display Type : " + displayType.ToString() + ",  Display Format : " + displayFormat);
                }

                // Dates and date-times give DT, text gives X, time gives T, boolean gives YN,
                // pick-list gives PA, and any other type gives U.
                switch (displayType)
                {
                    case DisplayType.Date:
                    case DisplayType.DateTime:
                        return "DT";
                    case DisplayType.LongText:
                    case DisplayType.ShortText:
                        // Both these get converted to X types
                        return AGS4_TYPE_STRING;
                    case DisplayType.Time:
                        return "T";
                    case DisplayType.Boolean:
                        return "YN";
                    case DisplayType.PickList:
                        return "PA";
                    default:
                        return "U";
                }
            }
            catch (Exception)
            {
                // Any exception in the conversion, including the one above, is replaced by this
                // ExportException with the same message.
                throw new ExportException(ExportException.Type.UnexpectedCondition, "Unable to determine correct AGS data type. Property : " + propertyName + ", Display Type : " + displayType.ToString() + ",  Display Format : " + displayFormat);
            }
           
        }

        /// <summary>
        /// Rebuilds TYPES_STORE and UNITS_STORE for mapped fields. This covers each mapped entity
        /// with recorded formats, and each group the mapping did not leave empty. A field first
        /// gets a type (AGS 4 formats only) and then a unit, unless its destination already has
        /// one, so the first group to claim a destination decides.
        /// </summary>
        private void PopulateUnitTypeTables(DataSet source, DataSet target, Mappings exportMappings, SourceFormat format, Dictionary<string,Dictionary<string,string>> formatTable)
        {
            if (target == null) throw new ExportException(ExportException.Type.ArgumentNull, "target");
            if (exportMappings == null) throw new ExportException(ExportException.Type.ArgumentNull, "exportMappings");

            // For plain AGS 4 only, TYPES_STORE is emptied and TYPE restarts with just U,
            // Undefined. AGS 4 NZ keeps the schema's rows.
            if (format == SourceFormat.AGS4)
            {
                target.Tables[TABLE_TYPES_STORE].Rows.Clear();
                target.Tables[TABLE_TYPE].Rows.Clear();
                target.Tables[TABLE_TYPE].Rows.Add(new object[] { "U", "Undefined" });
            }

            // UNITS_STORE is emptied for every format, which is why the FILE_DATE and TRAN_DATE
            // units are added after this method.
            target.Tables[TABLE_UNITS_STORE].Rows.Clear();

            if (format == SourceFormat.AGS4)
            {
                // Plain AGS 4 gets the '-' no-unit code in UNIT.
                AddNoUnitIfMissing(target);
            }

            string dataType = null;

            foreach (string entity in exportMappings.Tables.Keys)
            {
                // An entity with no formatted columns is skipped whole, so its fields get neither
                // types nor units here.
                if (formatTable.ContainsKey(entity))
                {
                    foreach (OutputGroup table in exportMappings.Tables[entity])
                    {
                        // A group whose table exists but has no rows is skipped. A group with no
                        // table at all is still processed.
                        if (!target.Tables.Contains(table.Group) || target.Tables[table.Group].Rows.Count != 0)
                        {
                            foreach (OutputGroupRow row in table.Rows)
                            {
                                foreach (OutputGroupRowField field in row.Fields)
                                {
                                    // TYPES_STORE is checked by destination name, so a heading
                                    // found in two groups gets one type.
                                    if ((format == SourceFormat.AGS4 || format == SourceFormat.AGS4_NZ) && target.Tables[TABLE_TYPES_STORE].Select(String.Format(QUERY_FIELD_NAME, field.Destination)).Length == 0)
                                    {
                                        // If the mapped Field has a forced declared type then use that instead.
                                        if (!string.IsNullOrWhiteSpace(field.ForcedType))
                                        {
                                            // A forced type on the mapping wins over anything
                                            // derived.
                                            target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, field.ForcedType });
                                        }
                                        // Find out if we are dealing with a picklist in which case the type will be "PA"
                                        else if (field.Mode == OutputGroupRowField.MappingMode.Copy)
                                        {
                                            // For copied fields the type is chosen in this order:
                                            // forced ID heading, pick-list PA, boolean YN, then
                                            // the recorded column format.
                                            PropertyDefinition definition = ServiceLocator.CPM.Model.GetProperty(entity, field.Source);

                                            if (IsForcedIdField(field.Destination))
                                            {
                                                target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] {
                                                    field.Destination, "ID"
                                                });
                                            }
                                            else if (definition != null && definition.Type == DataType.PickList)
                                            {
                                                target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] {
                                                    field.Destination, "PA"
                                                });
                                            }
                                            else if (definition != null && definition.Type == DataType.Boolean)
                                            {
                                                target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] {
                                                    field.Destination, "YN"
                                                });
                                            }
                                            else if (formatTable[entity].ContainsKey(field.Source))
                                            {
                                                dataType = formatTable[entity][field.Source];

                                                // Date formats give DT and the time format gives T.
                                                // A null format, recorded for text and boolean
                                                // columns, gives X. F, G and E number formats go
                                                // through ToAgsDatatype, so F3 gives 3DP. Other
                                                // formats, such as a duration format, add no type
                                                // row.
                                                switch (dataType)
                                                {
                                                    case ISO8601_FORMAT:
                                                    case "yyyy-MM-ddTHH:mm:ss.FFF":
                                                    case "yyyy-MM-dd":
                                                        target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, "DT" });
                                                        break;
                                                    case "HH:mm:ss.FFF":
                                                        target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, "T" });
                                                        break;
                                                    case null:
                                                        target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, AGS4_TYPE_STRING });
                                                        break;
                                                    default:
                                                        if (dataType.StartsWith("F"))
                                                        {
                                                            target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, ToAgsDatatype(field.Destination, DisplayType.Number, dataType) });
                                                        }
                                                        else if (dataType.StartsWith("G"))
                                                        {
                                                            if (dataType.Length > 0)
                                                            {
                                                                target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, ToAgsDatatype(field.Destination, DisplayType.Number, dataType) });
                                                            }
                                                            else
                                                            {
                                                                target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, "0SF" }); // Not valid, but return anyway
                                                            }
                                                        }
                                                        else if (dataType.StartsWith("E"))
                                                        {
                                                            target.Tables[TABLE_TYPES_STORE].Rows.Add(new object[] { field.Destination, ToAgsDatatype(field.Destination, DisplayType.Number, dataType) });
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                    }

                                    // AGS3 & HBSI Import AGS4
                                    if (target.Tables[TABLE_UNITS_STORE].Select(String.Format(QUERY_FIELD_NAME, field.Destination)
                                        ).Length == 0)
                                    {
                                        if (field.Mode == OutputGroupRowField.MappingMode.Copy)
                                        {
                                            // Without a unit source, the unit comes from the
                                            // property. AGS 4 dates get yyyy-mm-dd, date-times get
                                            // yyyy-mm-ddThh:mm:ss and times get hh:mm:ss.sss;
                                            // anything else takes the property's unit definition.
                                            if (string.IsNullOrWhiteSpace(field.UnitSource))
                                            {
                                                PropertyDefinition definition = ServiceLocator.CPM.Model.GetProperty(entity, field.Source);

                                                if (definition != null)
                                                {
                                                    string unitValue = null;
                                                    string unitDescription = null;

                                                    if (format == SourceFormat.AGS4_NZ || format == SourceFormat.AGS4)
                                                    {
                                                        if (
                                                            definition.DisplayType == DisplayType.Date ||
                                                            definition.DisplayType == DisplayType.DateTime ||
                                                            definition.DisplayType == DisplayType.Time)
                                                        {
                                                            if (definition.DisplayType == DisplayType.Date)
                                                            {
                                                                unitValue = "yyyy-MM-dd".ToLower();
                                                                unitDescription = "Date (ISO8601)";
                                                            }
                                                            else if (definition.DisplayType == DisplayType.DateTime)
                                                            {
                                                                // Lowercasing also turns the T separator into t, and
                                                                // Replace restores it: yyyy-MM-ddTHH:mm:ss becomes
                                                                // yyyy-mm-ddThh:mm:ss.
                                                                unitValue = "yyyy-MM-ddTHH:mm:ss".ToLower().Replace("t", "T");
                                                                unitDescription = "Date Time (ISO8601)";
                                                            }
                                                            else if (definition.DisplayType == DisplayType.Time)
                                                            {
                                                                // HH:mm:ss.FFF becomes HH:mm:ss.sss, then
                                                                // hh:mm:ss.sss after lowercasing.
                                                                unitValue = "HH:mm:ss.FFF".Replace(".FFF", ".sss").ToLower();
                                                                unitDescription = "Time (ISO8601)";
                                                            }
                                                        }
                                                    }

                                                    // If it didn't fit one of the above, then go in to this:
                                                    if (unitValue == null)
                                                    {
                                                        
                                                        // Uses the unit definition attached to the property,
                                                        // if any.
                                                        PickList unitDefinition = ServiceLocator.CPM.Unit.GetUnitDefinition(definition);

                                                        if (unitDefinition != null)
                                                        {
                                                            unitValue = unitDefinition.Value;
                                                            unitDescription = unitDefinition.Description;
                                                        }
                                                    }

                                                    // A unit is recorded only when both the code and the
                                                    // description are known.
                                                    if (unitValue != null && unitDescription != null)
                                                    {
                                                        AddUnit(target, field, unitValue, unitDescription);
                                                    }
                                                }
                                            }
                                            else if (!string.IsNullOrWhiteSpace(row.Condition))
                                            {
                                                // With a unit source and a row condition, the first
                                                // source row matching the condition supplies the
                                                // unit, described as Undefined.
                                                DataRow conditionRow = source.Tables[entity].Select(row.Condition).FirstOrDefault();

                                                // The unit source column must exist in the source
                                                // table; a DBNull unit adds nothing.
                                                if (conditionRow != null && conditionRow[field.UnitSource] != DBNull.Value)
                                                {
                                                    AddUnit(target, field, conditionRow[field.UnitSource].ToString(), "Undefined");
                                                }
                                            }
                                        }
                                        else if (field.Mode == OutputGroupRowField.MappingMode.Evaluate)
                                        {
                                            // An evaluated field with a unit source puts each
                                            // distinct unit value of the source table into UNIT,
                                            // without a UNITS_STORE entry. Descriptions come from
                                            // the cached units by exact value, or else Undefined.
                                            if (!string.IsNullOrWhiteSpace(field.UnitSource)) // Value in record
                                            {
                                                string unitValue = null;
                                                string unitDescription = null;
                                                if (_cachedUnits == null)
                                                {
                                                    _cachedUnits = ServiceLocator.CPM.Unit.GetAllUnits();
                                                }

                                                // Scans every row of the entity's source table, so
                                                // UNIT can grow with each distinct unit found.
                                                foreach (DataRow outputRow in source.Tables[entity].Rows)
                                                {
                                                    if (outputRow != null && outputRow[field.UnitSource] != DBNull.Value)
                                                    {
                                                        unitValue = outputRow[field.UnitSource].ToString();
                                                        unitDescription = "Undefined";

                                                        foreach (UnitDefinition cachedUnit in _cachedUnits)
                                                        {
                                                            if (string.Equals(cachedUnit.Value, unitValue))
                                                            {
                                                                unitDescription = cachedUnit.Description;
                                                                break;
                                                            }
                                                        }

                                                        // No field is passed, so the heading gets no
                                                        // UNITS_STORE entry.
                                                        AddUnit(target, null, unitValue, unitDescription);
                                                    }
                                                }
                                                continue;
                                            }
                                            else if (format == SourceFormat.AGS31)
                                            {
                                                // AGS 3.1 evaluated fields that use ExtractDate or
                                                // ExtractTime take the configured date or time
                                                // format, lowercased, as their unit.
                                                string defaultUnit = null;
                                                UnitType? unitType = null;

                                                // Matched case-insensitively anywhere in the
                                                // expression.
                                                if (field.Expression.ToLower().Contains("extractdate"))
                                                {
                                                    defaultUnit = ServiceLocator.CPM.Option.GetOption(OptionKey.DateFormat, false).ToLower();
                                                    unitType = UnitType.Date;
                                                }
                                                else if (field.Expression.ToLower().Contains("extracttime"))
                                                {
                                                    defaultUnit = ServiceLocator.CPM.Option.GetOption(OptionKey.TimeFormat, false).ToLower();
                                                    unitType = UnitType.Time;
                                                }

                                                // Use the global constants for date/time unit if and unit type has been set.
                                                if (defaultUnit != null && unitType != null)
                                                {
                                                    AddUnit(target, field, defaultUnit, GetUnitDescription(defaultUnit, (UnitType)unitType));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the '-' code, described as No unit, unless UNIT already has it.
        /// </summary>
        private static void AddNoUnitIfMissing(DataSet target)
        {
            if (target.Tables[TABLE_UNIT].Select(String.Format("UNIT_UNIT = '-'")).Length == 0)
            {
                target.Tables[TABLE_UNIT].Rows.Add(new object[] { "-", "No unit" });
            }
        }

        /// <summary>
        /// Looks up the description of a unit code among the units of the given type. The last
        /// match wins, and Undefined is returned when none matches. Matching is case-sensitive, and
        /// the callers pass lowercased codes.
        /// </summary>
        private static string GetUnitDescription(string defaultUnit, UnitType unitType)
        {
            string value = "Undefined";

            foreach (UnitDefinition unit in ServiceLocator.CPM.Unit.GetUnitsByType(unitType))
            {
                if (unit.Value.Equals(defaultUnit))
                {
                    value = unit.Description;
                }
            }
            return value;
        }

        /// <summary>
        /// Adds a UNITS_STORE entry when a field is given, and a UNIT row unless that code is
        /// already there, so UNIT holds each code once with the first description seen.
        /// </summary>
        private static void AddUnit(DataSet target, OutputGroupRowField field, string unit, string description)
        {
            if (field != null)
            {
                target.Tables[TABLE_UNITS_STORE].Rows.Add(new object[] { field.Destination, unit });
            }

            // The unit has its quotes escaped before it goes into the filter. Only unique UNIT
            // codes are added.
            if (target.Tables[TABLE_UNIT].Select(String.Format("UNIT_UNIT = '{0}'", unit.Replace(SINGLE_QUOTE, ESCAPED_SINGLE_QUOTE))).Length == 0)
            {
                target.Tables[TABLE_UNIT].Rows.Add(new object[] { unit, description });
            }
        }
        
        /// <summary>
        /// Adds the single TRAN row for AGS 4 formats: issue number, the current date, producer,
        /// status, description and remarks with line breaks flattened, the AGS version, '|' as
        /// delimiter and '+' as concatenator. It then adds a yyyy-mm-dd unit for TRAN_DATE.
        /// </summary>
        private void PopulateTran(DataTable tranTable, HolebaseSI.Model.Export.TransmissionOptions transmissionOptions, SourceFormat format)
        {
            DataRow row = tranTable.NewRow();

            row[TRAN_ISNO] = transmissionOptions.IssueSequenceNumber.ToString();
            // The transmission date is the local current date in ISO form.
            row[TRAN_DATE] = DateTime.Now.Date.ToString("yyyy-MM-dd");
            row[TRAN_PROD] = GetPrintableValue(transmissionOptions.Producer);
            row[TRAN_STAT] = GetPrintableValue(transmissionOptions.Status);
            if (transmissionOptions.Description != null)
                row[TRAN_DESC] = GetPrintableValue(transmissionOptions.Description).Replace(Environment.NewLine, " ");
            // Plain AGS 4 gets 4.0; AGS 4 NZ gets the text AGS4 NZ.
            row[TRAN_AGS]  = format == SourceFormat.AGS4 ? PROJ_AGS_40 : "AGS4 NZ";
            row[TRAN_RECV] = GetPrintableValue(transmissionOptions.Recipient);
            row[TRAN_DLIM] = "|";
            row[TRAN_RCON] = "+";
            if (transmissionOptions.Remarks != null)
                row[TRAN_REM]  = GetPrintableValue(transmissionOptions.Remarks).Replace(Environment.NewLine, " ");

            row[FILE_FSET] = string.Empty;

            tranTable.Rows.Add(row);

            AddUnitStoreEntryIfMissing(tranTable.DataSet.Tables[TABLE_UNITS_STORE], TRAN_DATE, "yyyy-MM-dd".ToLower());
        }

        /// <summary>
        /// Adds a heading-unit pair unless UNITS_STORE already has an entry for the heading. The
        /// heading goes into the filter unescaped.
        /// </summary>
        private static void AddUnitStoreEntryIfMissing(DataTable unitsStore, string field, string unit)
        {
            if (unitsStore.Select(String.Format(QUERY_FIELD_NAME, field)).Length == 0)
            {
                unitsStore.Rows.Add(new object[] { field, unit });
            }
        }

        /// <summary>
        /// Null or blank values become the Undefined resource text, so these fields are not left
        /// empty.
        /// </summary>
        private string GetPrintableValue(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return ExportResources.Undefined;
            }
            return value;
        }

        /// <summary>
        /// Replaces any existing zip, zips the folder, then deletes it. A zip failure is logged and
        /// rethrown, leaving the folder in place; a failure to delete is only logged.
        /// </summary>
        private void ZipCSVFiles(FileInfo targetZipFile, string directoryPath)
        {
            try
            {

                if (targetZipFile.Exists)
                {
                    // An old zip at the target path is removed before writing.
                    targetZipFile.Delete();
                }

                ZipUtil zip = new ZipUtil();
                zip.ZipFiles(directoryPath, targetZipFile.FullName, "");
            }
            catch (Exception e)
            {
                Log.Error("Unable to zip files", e);
                throw;
            }

            // The temporary CSV folder is deleted only after a successful zip. A failure to
            // delete it is logged and not rethrown.
            try
            {
                Directory.Delete(directoryPath, true);
            }
            catch (Exception e)
            {
                Log.Error("Unable to delete temporary CSV folder", e);
            }
        }

        /// <summary>
        /// Writes the CSV files. It stores the location filter as temporary records under a new
        /// session key, writes UnitMappings.csv, then processes the groups in parallel and waits
        /// for all of them before removing the temporary records. Returns the files with the unit
        /// mappings first and the rest in completion order.
        /// </summary>
        private List<FileInfo> GetProjectData(Guid projectId, DirectoryInfo path, IEnumerable<EntityDefinition> groups, IEnumerable<Guid> locations)
        {
            List<FileInfo> fileInfos = new List<FileInfo>();
            
            int progress = 0;
            // Progress counts finished groups against the number of groups.
            int totalProgress = groups.Count();

            // Create locations session, if required.
            Guid? locationSessionKey = null;
            if (locations != null)
            {
                // A fresh key keeps this export's temporary records apart from those of other
                // exports.
                locationSessionKey = Guid.NewGuid();
                var temoraryRecords = new List<Temporary>();

                foreach (var location in locations)
                {
                    Temporary temp = new Temporary(location, locationSessionKey.Value);
                    temoraryRecords.Add(temp);
                }

                // ProcessCSVGroup filters on SYS_Temporary rows with this session key, so the
                // records must be saved before the groups run.
                ServiceLocator.Persistance.Save(temoraryRecords.ToArray());
            }

            CancellationTokenSource cts = new CancellationTokenSource();
            var options = new ParallelOptions() { 
                CancellationToken = cts.Token, 
                MaxDegreeOfParallelism = Environment.ProcessorCount 
            };
            var lockObject = new object();

            var processGroupAction = new Action<EntityDefinition>(group =>
            {
                var info = ProcessCSVGroup(group, locationSessionKey, path);
                // The shared counter and list are not thread-safe, so both are touched under the
                // lock, which also orders the progress events.
                lock (lockObject)
                {
                    RaiseProgressEvent(EXPORT_STAGE_WRITING_FILE, EXPORT_STAGE_FINISHED, ++progress, totalProgress);
                    fileInfos.Add(info);
                }
            });

            // Process Mappings Files.
            var unitMappingsFileInfo = ProcessCSVUnitsMappingFile(path, groups);
            // Added before the parallel part, so it leads the returned list.
            fileInfos.Add(unitMappingsFileInfo);

            // Wait blocks the caller until every group is done; an exception from a group comes
            // back inside an AggregateException.
            Task.Factory.StartNew(() => Parallel.ForEach(groups, options, processGroupAction)).Wait();

            // Delete locations session entries
            if (locationSessionKey.HasValue)
            {
                // The temporary location records are removed after all groups have run.
                ServiceLocator.DirectSQLManager.DeleteTemperaryItems(locationSessionKey.Value);
            }

            return fileInfos;
        }

        private FileInfo ProcessCSVUnitsMappingFile(DirectoryInfo directory, IEnumerable<EntityDefinition> groups)
        {
            // Header row: group, field and unit, each quoted by the CSV manager.
            string[] headers = new string[] { ServiceLocator.Manager.CSV.Quote("Group"), ServiceLocator.Manager.CSV.Quote("Field"), ServiceLocator.Manager.CSV.Quote("Units") };
            List<string[]> unitRows = new List<string[]>();
            foreach (EntityDefinition group in groups)
            {
                // Only decimal number properties that have a unit definition are listed.
                foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetPropertiesForEntity(group).Where(p => p.DisplayType == DisplayType.Number && p.NHibernateType.ToLower() == "decimal" && p.uui_unitDefinition != null))
                {
                    UnitDefinition unit = ServiceLocator.CPM.Unit.GetUnitDefinition(property.uui_unitDefinition.Value);
                    // Columns: the entity title, the CSV header of the property, and the unit
                    // code.
                    string[] row = new string[] { ServiceLocator.Manager.CSV.Quote(group.Title), ServiceLocator.Manager.CSV.GetHeader(property), ServiceLocator.Manager.CSV.Quote(unit.Value) };
                    unitRows.Add(row);
                }
            }

            // Written next to the group files, so it ends up in the zip.
            FileInfo unitsMappingsFile = new FileInfo(Path.Combine(directory.FullName, "UnitMappings.csv"));

            // Creates or overwrites the file, writing UTF-8 through a buffer of BYTES_PER_MB
            // bytes.
            using (var fileStream = new BufferedStream(unitsMappingsFile.Open(FileMode.Create, FileAccess.Write, FileShare.None), BYTES_PER_MB))
            {
                using (var writer = new StreamWriter(fileStream, Encoding.UTF8))
                {
                    writer.WriteLine(ServiceLocator.Manager.CSV.Delimit(headers));

                    foreach (string[] line in unitRows)
                    {
                        writer.WriteLine(ServiceLocator.Manager.CSV.Delimit(line));
                    }
                }
            }

            return unitsMappingsFile;
        }

        /// <summary>
        /// Writes one entity as Title.csv inside a database transaction. Location-related entities
        /// are limited to the locations in the temporary session. The file is written only when the
        /// query returns rows, but its FileInfo is returned either way.
        /// </summary>
        private FileInfo ProcessCSVGroup(EntityDefinition group, Guid? locationsSessionKey, DirectoryInfo path)
        {
            using (HBSQLTransaction transaction = new HBSQLTransaction(HBSQLTransaction.DBType.Main))
            {
                SearchDefinition definition = new SearchDefinition(group);

                List<PropertyDefinition> projection = new List<PropertyDefinition>();

                if (locationsSessionKey != null)
                {
                    EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.Location.EntityName);
                   
                    // Only the location entity and entities related to it are filtered; the others
                    // are exported whole.
                    if (IsLocationOrRelatedToLocation(group.EntityName))
                    {
                        definition.FilterGroup = new FilterGroup();
                        definition.FilterGroup.Or = false;
                        // The session key, a Guid, is written into the subquery text that selects
                        // the location ids.
                        definition.FilterGroup.Filters.Add(new Filter(ServiceLocator.CPM.Model.GetProperty(locationEntity, "Id"), Operator.In, string.Format("SELECT [key] FROM [SYS_Temporary] WHERE [Session] = '{0}'", locationsSessionKey)));

                    }
                }

                var activeProperties = ServiceLocator.CPM.Model.GetActivePropertiesForEntity(group);
                var keyFields = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(group, false, false);

                projection.AddRange(activeProperties.ToList());
                // The projection is built from the active properties, the key tree, and the key
                // trees of each referenced entity. Project properties and reference properties are
                // then removed, the rest sorted by Order, and repeats dropped, keeping the first
                // in sorted order.
                projection.AddRange(keyFields.ToList());

                // Get all alternate key column references.
                foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetReferencePropertiesForEntity(group))
                {
                    EntityDefinition propertyEntity = ServiceLocator.CPM.Model.GetEntity(property.NHibernateType);
                    var otherKeyFields = ServiceLocator.CPM.Model.GetKeyPropertiesForTree(propertyEntity, false, false);
                    projection.AddRange(otherKeyFields);
                }

                // Ensure Project & IsReference properties are removed
                projection.RemoveAll(x => x.EntityName == "Project" || x.IsReference == true);

                // Sorted order
                projection = projection.OrderBy(x => x.Order).ToList();

                // Remove Duplicates (should be none now)
                List<PropertyDefinition> distinctProjection = projection.Distinct().ToList();

                // Pick-lists come back as ids and rows are distinct. Only the data query runs,
                // inside the transaction.
                var criteria = new Cydaria.HolebaseSI.Model.Common.Searching.Criteria(definition)
                {
                    IncludeTotalCountCriteria = false,
                    IncludeDataCriteria = true,
                    IncludeFilteredCountCriteria = false,
                    IncludeGroupCount = false,
                    IncludeMainEntityId = false,
                    TreatPickListAs = TreatPickListAs.Id,
                    Transaction = transaction.Transaction,
                    IsDistinct = true,
                };

                // Add Projections
                foreach (PropertyDefinition propertyDefinition in distinctProjection)
                {
                    criteria.Projections.Add(new Projection(propertyDefinition));
                }

                // The file name is the entity title. Groups run in parallel, so two entities with
                // the same title would write the same file.
                FileInfo file = new FileInfo(Path.Combine(path.FullName, group.Title + ".csv"));
                var results = ServiceLocator.Manager.Model.Execute<object[]>(criteria);

                // An empty result creates no file, so the zip has no CSV for that entity.
                if (results.Results.Count > 0)
                {
                    ExportData(group, distinctProjection, results, file);
                }
                return file;
            }
        }

        /// <summary>
        /// Writes the header and one line per result row. The dereference and metadata dictionaries
        /// are passed to GetDatum for every row of this file.
        /// </summary>
        private void ExportData(EntityDefinition entity, List<PropertyDefinition> properties, CriteriaResult<object[]> data, FileInfo fileInfo)
        {
            Dictionary<PropertyDefinition, PropertyDefinitionDereferences> dereferenceTable = new Dictionary<PropertyDefinition, PropertyDefinitionDereferences>();
            Dictionary<PropertyDefinition, PropertyDefinitionMetadata> metadataTable = new Dictionary<PropertyDefinition, PropertyDefinitionMetadata>();

            using (var fileStream = new BufferedStream(fileInfo.Open(FileMode.Create, FileAccess.Write, FileShare.None), BYTES_PER_MB))
            {
                using (var writer = new StreamWriter(fileStream, Encoding.UTF8))
                {
                    string[] header = properties.Select(ServiceLocator.Manager.CSV.GetHeader).ToArray();
                    writer.WriteLine(ServiceLocator.Manager.CSV.Delimit(header));

                    foreach(object[] objects in data.Results)
                    {
                        // One value per projected property, in header order.
                        string[] output = properties.Select(propertyDefinition => ServiceLocator.Manager.CSV.GetDatum(entity, propertyDefinition, data.Aliases, objects, dereferenceTable,
                                       metadataTable)).ToArray();
                        writer.WriteLine(ServiceLocator.Manager.CSV.Delimit(output));
                    }

                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// FILE_DATE gets its lowercased date format as a unit, and only when documents are linked.
        /// </summary>
        private static void CreateFileUnits(SourceFormat format, Dictionary<string, List<DocumentEntityLinkData>> linkedDocuments, DataSet target)
        {
            if (linkedDocuments.Count > 0)
            {
                AddUnitStoreEntryIfMissing(target.Tables[TABLE_UNITS_STORE], FILE_DATE, GetFileDateFormat(format).ToLower());
            }
        }

        /// <summary>
        /// Declares FILE_TYPE and FILE_DOCT as text (X) when the schema has TYPES_STORE; the table
        /// indexer returns null for a missing table.
        /// </summary>
        private void ResetFileTypes(DataSet target)
        {
            DataTable typesStore = target.Tables[TABLE_TYPES_STORE];

            if (typesStore != null)
            {
                typesStore.Rows.Add(new object[] { FILE_TYPE, AGS4_TYPE_STRING });
                typesStore.Rows.Add(new object[] { FILE_DOCT, AGS4_TYPE_STRING });
            }
        }

        /// <summary>
        /// Downloads each linked document to path\FILE\folder\file name. A file already there is
        /// deleted first, so a document that can no longer be loaded leaves no stale copy. Missing
        /// documents are skipped but still counted.
        /// </summary>
        private void WriteReferencedFiles(string path, Dictionary<string, List<DocumentEntityLinkData>> linkedDocuments)
        {
            string fileFolder = Path.Combine(path, FILE_TABLE);
            CreateIfMissing(fileFolder);

            string groupFolder = null;
            string filePath = null;
            Document document = null;
            int totalCount = linkedDocuments.Keys.Count * linkedDocuments.Values.Sum(list => list.Count);
            RaiseProgressEvent(EXPORT_STAGE_WRITING_REFERENCED_FILES, EXPORT_STAGE_FINISHED, 0, totalCount);
            int currentCount = 0;
            bool isOriginalVersionMissing = false;

            foreach (string fileFolderName in linkedDocuments.Keys)
            {
                groupFolder = Path.Combine(fileFolder, fileFolderName);
                CreateIfMissing(groupFolder);

                foreach (DocumentEntityLinkData link in linkedDocuments[fileFolderName])
                {
                    filePath = Path.Combine(groupFolder, link.FileName);

                    // Make sure that a documents that has been cleared by a previous export is cleared here before downloading or attempting to download again.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    document = ServiceLocator.Manager.Document.GetDocument(link.DocumentId);

                    if (document != null)
                    {
                        RaiseProgressEvent(EXPORT_STAGE_WRITING_REFERENCED_FILES, EXPORT_STAGE_FINISHED, currentCount, totalCount);
                        // isOriginalVersionMissing is shared by reference across all downloads in
                        // the loop.
                        ServiceLocator.Manager.Document.DownloadDocumentToDisk(document, filePath, ref isOriginalVersionMissing);
                    }

                    currentCount++;
                }
            }
        }

        /// <summary>
        /// Returns true only when it had to create the folder.
        /// </summary>
        private bool CreateIfMissing(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds one FILE row per document, skipping a document whose folder and file name already
        /// appear, since AGS FILE needs names unique within a folder. A null file name is compared
        /// as empty.
        /// </summary>
        private void PopulateFile(SourceFormat format, DataTable fileTable, Dictionary<string, List<DocumentEntityLinkData>> linkedDocuments)
        {
            DataRow row = null;

            string filenameFormat = GetFileDateFormat(format);

            foreach (string folder in linkedDocuments.Keys)
            {
                foreach (DocumentEntityLinkData document in linkedDocuments[folder])
                {
                    // We need to check if this file name is not already utilised by a different document under the same folder, which is allowed, however AGS FILE requires that each file name is unique within a folder.
                    if (fileTable.Select(string.Format("FILE_FSET = '{0}' and FILE_NAME = '{1}'", folder.Replace(SINGLE_QUOTE, ESCAPED_SINGLE_QUOTE), (document.FileName ?? string.Empty).Replace(SINGLE_QUOTE, ESCAPED_SINGLE_QUOTE))).Length == 0)
                    {
                        row = fileTable.NewRow();
                        row[FILE_FSET] = folder;
                        row[FILE_NAME] = document.FileName;
                        row[FILE_DESC] = document.Description;
                        row[FILE_TYPE] = document.Extension;
                        row[FILE_PROG] = document.ParentProgram;
                        // The upload date is formatted by GetFileDateFormat, and FILE_TYPE takes
                        // the document extension.
                        row[FILE_DATE] = document.DateUploaded.ToString(filenameFormat);

                        fileTable.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// AGS 4 uses yyyy-MM-dd; AGS 3.1 and AGS 4 NZ use the configured date format.
        /// </summary>
        private static string GetFileDateFormat(SourceFormat format)
        {
            if (format == SourceFormat.AGS4)
            {
                return "yyyy-MM-dd";
            }
            return ServiceLocator.CPM.Option.GetOption(OptionKey.DateFormat, false);
        }

        /// <summary>
        /// Reorders the columns of each group described in DICT, except FILE. Non-key headings go
        /// to the end, key headings named with the group prefix go to the front, and other
        /// unprefixed columns go in front of them, followed by HOLE_ID and LOCA_ID. Moving each
        /// column to position 0 in turn reverses a set: LOCA_ID, GEOL_TOP, GEOL_BASE (keys),
        /// GEOL_DESC gives LOCA_ID, GEOL_BASE, GEOL_TOP, GEOL_DESC.
        /// </summary>
        private void SortFieldOrder(DataSet target)
        {
            DataTable dict = target.Tables[TABLE_DICT];

            HashSet<string> groupNames = new HashSet<string>();

            foreach (DataRow row in dict.Select("DICT_TYPE = 'GROUP'"))
            {
                groupNames.Add(row[FIELD_DICT_GRP].ToString());
            }

            Dictionary<string, Dictionary<bool, HashSet<string>>> groupFields = new Dictionary<string, Dictionary<bool, HashSet<string>>>();

            string group = null;
            bool isKey = false;

            // Headings are split per group into key and non-key sets.
            foreach (DataRow row in dict.Select("DICT_TYPE = 'HEADING'"))
            {
                group = row[FIELD_DICT_GRP].ToString();

                if (!groupFields.ContainsKey(group))
                {
                    groupFields[group] = new Dictionary<bool, HashSet<string>>();
                    groupFields[group][true]  = new HashSet<string>();
                    groupFields[group][false] = new HashSet<string>();
                }

                // The status is compared after uppercasing; anything other than KEY counts as
                // non-key.
                isKey = AGS_STAUS_KEY.Equals(row[FIELD_DICT_STAT].ToString().ToUpper());
                groupFields[group][isKey].Add(row[FIELD_DICT_HDNG].ToString());
            }

            List<DataColumn> others = new List<DataColumn>();
            List<DataColumn> invalid = new List<DataColumn>();
            List<DataColumn> keys = new List<DataColumn>();

            foreach (DataTable table in target.Tables)
            {
                // Tables without DICT headings, and FILE, keep their order.
                if ((!table.TableName.Equals(FILE_TABLE)) && groupFields.ContainsKey(table.TableName))
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        if (groupFields[table.TableName][false].Contains(column.ColumnName))
                        {
                            invalid.Add(column);
                        }

                        if (column.ColumnName.StartsWith(table.TableName))
                        {
                            if (groupFields[table.TableName][true].Contains(column.ColumnName))
                            {
                                keys.Add(column);
                            }
                        }
                        else if (!column.ColumnName.Equals(FILE_FSET))
                        {
                            others.Add(column);
                        }
                    }

                    foreach (DataColumn column in invalid)
                    {
                        column.SetOrdinal(table.Columns.Count - 1);
                    }

                    foreach (DataColumn column in keys)
                    {
                        column.SetOrdinal(0);
                    }

                    foreach (DataColumn column in others)
                    {
                        column.SetOrdinal(0);
                    }

                    // LOCA_ID is moved after HOLE_ID, so it ends up first when both exist.
                    if (table.Columns.Contains("HOLE_ID"))
                    {
                        table.Columns["HOLE_ID"].SetOrdinal(0);
                    }

                    if (table.Columns.Contains("LOCA_ID"))
                    {
                        table.Columns["LOCA_ID"].SetOrdinal(0);
                    }

                    others.Clear();
                    keys.Clear();
                    invalid.Clear();
                }
            }


        }

        /// <summary>
        /// Each entry must have an Id, because Value throws on null.
        /// </summary>
        private static IList<Guid> ExtractLocationInstanceIds(IEnumerable<LocationEntry> locations)
        {
            IList<Guid> outputList = new List<Guid>();
            foreach (LocationEntry entry in locations) 
            {
                outputList.Add(entry.Id.Value);
            }
            return outputList;
        }
        
        /// <summary>
        /// Writes DICT rows for what CreateMissingElements added: a GROUP row per created group,
        /// with its parent's first mapped group as DICT_PGRP, and a HEADING row per created field.
        /// For AGS 3.1, DICT first gets a DICT_PGRP column at the end, plus its heading.
        /// </summary>
        private void PopulateDict(SourceFormat format, DataSet target, PopulatedElements createdElements, Mappings mappings)
        {
            if (target == null) throw new ExportException(ExportException.Type.ArgumentNull, "target");
            if (createdElements == null) throw new ExportException(ExportException.Type.ArgumentNull, "createdElements");
            if (!target.Tables.Contains(TABLE_DICT))
            {
                throw new ExportException(ExportException.Type.UnexpectedCondition, "There is no DICT in the DataSet.");
            }

            DataTable dict = target.Tables[TABLE_DICT];

            // AGS 3.1 DICT may lack DICT_PGRP, so it is added as the last column.
            if (!dict.Columns.Contains(FIELD_DICT_PGRP) && format == SourceFormat.AGS31)
            {
                dict.Columns.Add(FIELD_DICT_PGRP, typeof(string)).SetOrdinal(dict.Columns.Count - 1);
            }

            if (!dict.Columns.Contains(FIELD_DICT_GRP))
            {
                throw new ExportException(ExportException.Type.UnexpectedCondition, "DICT does not contain the DICT_GRP field.");
            }

            // Adds the DICT_PGRP heading row for AGS 3.1 and throws for unknown formats.
            AddParentGroupHeaderToDictionary(format, dict);

            string groupName = null;

            DataRow row = null;

            foreach (string entityName in createdElements.Tables.Keys)
            {
                groupName = createdElements.Tables[entityName].Group;

                EntityDefinition entity = ServiceLocator.CPM.Model.GetEntity(entityName);

                if (entity != null)
                {
                    HierarchyEntityDefinition hierarchy = ServiceLocator.CPM.Model.GetHierarchy(entity);

                    // The parent entity name is kept when the parent has no mapped group.
                    string parent = (hierarchy != null && hierarchy.ParentEntity != null) ? hierarchy.ParentEntity.EntityName : string.Empty;

                    if (!string.IsNullOrWhiteSpace(parent))
                    {
                        if (mappings.Tables.ContainsKey(parent) && mappings.Tables[parent].Count > 0)
                        {
                            parent = mappings.Tables[parent].First().Group;
                        }
                    }

                    // The description falls back to the entity title, then to Undefined.
                    string description = entity.Description;

                    if (string.IsNullOrEmpty(description))
                    {
                        if (!string.IsNullOrWhiteSpace(entity.Title))
                        {
                            description = entity.Title;
                        }
                        else
                        {
                            description = "Undefined";
                        }
                    }

                    row = dict.NewRow();
                    row[FIELD_DICT_TYPE] = DICT_ENTRY_GROUP;
                    row[FIELD_DICT_GRP]  = groupName;
                    // GROUP rows leave the heading and status empty.
                    row[FIELD_DICT_HDNG] = string.Empty;
                    row[FIELD_DICT_STAT] = string.Empty;
                    row[FIELD_DICT_DESC] = description;
                    row[FIELD_DICT_PGRP] = parent;
                    dict.Rows.Add(row);
                }
            }
            
            AgsFieldStatus status = AgsFieldStatus.Common; 

            foreach (string entity in createdElements.Fields.Keys)
            {
                foreach (string createdGroup in createdElements.Fields[entity].Keys)
                {
                    foreach (OutputGroupRowField outputRowField in createdElements.Fields[entity][createdGroup])
                    {
                        // Copied fields with a model property get its unit, its description (or
                        // its name when the description is empty) and its key status.
                        if (outputRowField.Mode == OutputGroupRowField.MappingMode.Copy && outputRowField.Source != null)
                        {
                            PropertyDefinition definition = ServiceLocator.CPM.Model.GetProperty(entity, outputRowField.Source);

                            if (definition != null)
                            {
                                // A property without a unit definition leaves DICT_UNIT empty.
                                PickList unitDefinition = ServiceLocator.CPM.Unit.GetUnitDefinition(definition);
                                string unit = string.Empty;
                                if (unitDefinition != null)
                                {
                                    unit = unitDefinition.Value;
                                }

                                string description = definition.Description;

                                if (string.IsNullOrEmpty(definition.Description))
                                {
                                    description = definition.PropertyName;
                                }

                                // PrepareStatus runs before AddDictionaryRow, which may force AGS
                                // 3.1 fields to Common again.
                                status = definition.IsKeyColumn ? AgsFieldStatus.Key : AgsFieldStatus.Common;

                                AddDictionaryRow(
                                    format, 
                                    dict, 
                                    createdGroup, 
                                    outputRowField.Destination, 
                                    description, 
                                    PrepareStatus(format, createdGroup, outputRowField.Destination, status), 
                                    unit, 
                                    definition);
                            }
                            else
                            {
                                // Rows.Find with three values relies on DICT having a primary key
                                // of type, group and heading, in that order.
                                bool add = dict.Rows.Find(new[] { DICT_ENTRY_HEADING, createdGroup, outputRowField.Destination }) == null;
                                if (add)
                                {
                                    // A copied field without its own property is added as a key.
                                    // Its description comes from the first key property in the
                                    // tree whose name, after RemoveIdPrefixFromPropertyName,
                                    // equals the source and whose description is not blank.
                                    string desc = "Undefined";
                                    EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity);
                                    PropertyDefinition property = null;
                                    if (entityDefinition != null)
                                    {
                                        foreach (PropertyDefinition propertyDefinition in ServiceLocator.CPM.Model.GetKeyPropertiesForTree(entityDefinition, true, false))
                                        {
                                            if (string.Equals(ModelCPM.RemoveIdPrefixFromPropertyName(propertyDefinition.PropertyName), outputRowField.Source) && !string.IsNullOrWhiteSpace(propertyDefinition.Description))
                                            {
                                                desc = propertyDefinition.Description;
                                                property = propertyDefinition;
                                                break;
                                            }
                                        }
                                    }

                                    // Such headings are added with no unit, and only when DICT has
                                    // no row with the same type, group and heading.
                                    AddDictionaryRow(format, dict, createdGroup, outputRowField.Destination, desc, PrepareStatus(format, createdGroup, outputRowField.Destination, AgsFieldStatus.Key), string.Empty, property);
                                }
                            }
                        }
                        else
                        {
                            // Working with expression.
                            if (outputRowField.Mode == OutputGroupRowField.MappingMode.Evaluate && outputRowField.Destination.StartsWith(outputRowField.Parent.Parent.Group))
                            {
                                // An evaluated field whose destination starts with its group name,
                                // and whose expression starts with ExtractDate( or ExtractTime(,
                                // gets the configured date or time format as its unit. Status and
                                // description come from the extracted property when it is found.
                                if (outputRowField.Expression.StartsWith("ExtractDate(", StringComparison.OrdinalIgnoreCase) || outputRowField.Expression.StartsWith("ExtractTime(", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Strips the function: ExtractDate(SampleDate) becomes
                                    // sampledate, which is then looked up as a property under the
                                    // name Parent.Parent.Parent.Group.
                                    string extractValue = outputRowField.Expression.ToLower().Replace("extractdate(", string.Empty).Replace("extracttime(", string.Empty).Replace(")", string.Empty);
                                    PropertyDefinition definition = ServiceLocator.CPM.Model.GetProperty(outputRowField.Parent.Parent.Parent.Group, extractValue);

                                    // Use the global constants for date/time unit if and unit type has been set.
                                    string defaultUnit = string.Empty;

                                    if (outputRowField.Expression.ToLower().Contains("extractdate"))
                                    {
                                        defaultUnit = ServiceLocator.CPM.Option.GetOption(OptionKey.DateFormat, false).ToLower();
                                    }
                                    else if (outputRowField.Expression.ToLower().Contains("extracttime"))
                                    {
                                        defaultUnit = ServiceLocator.CPM.Option.GetOption(OptionKey.TimeFormat, false).ToLower();
                                    }

                                    AddDictionaryRow(
                                        format: format,
                                        dictTable: dict,
                                        outputGroup: createdGroup, 
                                        field: outputRowField.Destination,
                                        description: definition != null ? definition.Description : null,
                                        status: (definition != null && definition.IsKeyColumn) ? AgsFieldStatus.Key : AgsFieldStatus.Common,
                                        unit: defaultUnit);
                                    continue;
                                }
                            }
                            // Any other evaluated field gets a Common heading described as
                            // Undefined, with no unit.
                            AddDictionaryRow(
                                format: format,
                                dictTable: dict,
                                outputGroup: createdGroup,
                                field: outputRowField.Destination,
                                description: "Undefined",
                                status: AgsFieldStatus.Common,
                                unit: string.Empty);
                        }
                    }
                }
            }
        }

        private PropertyDefinition GetPropertyFromParents(string entity, string propertyName)
        {
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity);
            HierarchyEntityDefinition heir = ServiceLocator.CPM.Model.GetHierarchy(entityDefinition);
            EntityDefinition parent = null;
            PropertyDefinition definition = null;

            do
            {
                definition = heir.Properties.FirstOrDefault(property => property.PropertyName.Equals(propertyName));
                heir = ServiceLocator.CPM.Model.GetHierarchy(parent).ParentEntity;

            } while (parent != null || definition == null);

            return definition;
        }

        /// <summary>
        /// For each column backed by a model property, records a converter and a format; converted
        /// columns become strings so the formatted text can be stored. A column's type can change
        /// only while its table has no rows, which is why callers run this before filling or on a
        /// clone.
        /// </summary>
        private static Dictionary<DataColumn, Func<object, string>> ModifyFormattableColumns(
            DataSet dataset, 
            SourceFormat format,
            IFormatTable formattingTable,
            out Dictionary<string, Dictionary<string, string>> formatTable,
            out Dictionary<string, Func<object, string>> formatterTable)
        {
            // List of columns that are being output as Strings.
            Dictionary<DataColumn, Func<object, string>> conversionTable = new Dictionary<DataColumn, Func<object, string>>();
            formatTable = new Dictionary<string, Dictionary<string, string>>();

            PropertyDefinition definition = null;
            formatterTable = new Dictionary<string, Func<object, string>>();

            foreach (DataTable table in dataset.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    definition = ServiceLocator.CPM.Model.GetProperty(table.TableName, column.ColumnName);
                    if (definition != null)
                    {
                        PopulateFormatTable(format, formatTable, conversionTable, definition, formatterTable, table, column);

                        // Modify the global DataColumn so that it now stores strings.
                        if (conversionTable.ContainsKey(column))
                        {
                            column.DataType = typeof(string);
                        }
                    }
                }            
            }

            return conversionTable;
        }

        /// <summary>
        /// Records a converter for a column by display type, and its format per table and column
        /// name. Numbers without a format get no converter. A G format with digits uses significant
        /// figures and is not recorded in formatTable. Display types not listed are left alone.
        /// </summary>
        private static void PopulateFormatTable(SourceFormat format, Dictionary<string, Dictionary<string, string>> formatTable, Dictionary<DataColumn, Func<object, string>> conversionTable, PropertyDefinition property, Dictionary<string, Func<object, string>> formatterTable, DataTable table, DataColumn column)
        {
            if (property.DisplayType.HasValue)
            {
                string propertyFormat;
                switch (property.DisplayType.Value)
                {
                    case DisplayType.Number:
                        // Add Decimal Formatter. - Check for AGS 3 Significant Figures Format
                        if (!string.IsNullOrWhiteSpace(property.DisplayFormat))
                        {
                            if (property.DisplayFormat.StartsWith("G") && property.DisplayFormat.Length > 1)
                            {
                                // G3 gives 3; a bare G is excluded by the length test.
                                int figures = int.Parse(property.DisplayFormat.Replace("G", string.Empty));
                                conversionTable[column] = GetSignificantDigitsFormatter(figures);
                            }
                            else
                            {
                                // One decimal formatter per format string, shared by every column
                                // that uses it.
                                if (!formatterTable.ContainsKey(property.DisplayFormat))
                                {
                                    formatterTable[property.DisplayFormat] = GetFormatter<decimal>(property.DisplayFormat);
                                }

                                if (!formatTable.ContainsKey(table.TableName))
                                {
                                    formatTable.Add(table.TableName, new Dictionary<string, string>());
                                }

                                formatTable[table.TableName][column.ColumnName] = property.DisplayFormat;
                                conversionTable[column] = formatterTable[property.DisplayFormat];
                            }                    
                        }
                        break;
                    case DisplayType.Date:
                    case DisplayType.Time:
                    case DisplayType.DateTime:
                        propertyFormat = property.DisplayFormat;

                        // Override formatter for AGS4
                        if (format == SourceFormat.AGS4 || format == SourceFormat.AGS4_NZ)
                        {
                            // AGS 4 formats use fixed ISO forms in place of the configured format.
                            if (property.DisplayType == DisplayType.Date)
                            {
                                propertyFormat = "yyyy-MM-dd";
                            }
                            else if (property.DisplayType == DisplayType.DateTime)
                            {
                                propertyFormat = "yyyy-MM-ddTHH:mm:ss.FFF";
                            }
                            else if (property.DisplayType == DisplayType.Time)
                            {
                                propertyFormat = "HH:mm:ss.FFF";
                            }
                        }
                        
                        // The converter applies the chosen format to DateTime values and ToString
                        // to anything else.
                        conversionTable[column] = GetFormatter<DateTime>(propertyFormat);
                        
                        if (!formatTable.ContainsKey(table.TableName))
                        {
                            formatTable.Add(table.TableName, new Dictionary<string, string>());
                        }
                        formatTable[table.TableName][column.ColumnName] = propertyFormat;
                        break;
                    case DisplayType.Duration:
                        // Durations, stored as milliseconds, use the configured format unchanged
                        // for every target format.
                        conversionTable[column] = GetTimespanFormatter(property.DisplayFormat);
                        if (!formatTable.ContainsKey(table.TableName))
                        {
                            formatTable.Add(table.TableName, new Dictionary<string, string>());
                        }
                        formatTable[table.TableName][column.ColumnName] = property.DisplayFormat;
                        break;
                    case DisplayType.LongText:
                    case DisplayType.ShortText:
                        // Text gets its line breaks flattened; its null format later marks it as
                        // type X.
                        conversionTable[column] = RemoveNewLines;
                        if (!formatTable.ContainsKey(table.TableName))
                        {
                            formatTable[table.TableName] = new Dictionary<string, string>();
                        }
                        formatTable[table.TableName][column.ColumnName] = null;
                        break;
                    case DisplayType.Boolean:
                        // Booleans become Y or N.
                        conversionTable[column] = FormatBoolean;
                        if (!formatTable.ContainsKey(table.TableName))
                        {
                            formatTable[table.TableName] = new Dictionary<string, string>();
                        }
                        formatTable[table.TableName][column.ColumnName] = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Non-decimal input, including null and DBNull, gives an empty string. Decimals are
        /// converted to double before being rounded to the given figures.
        /// </summary>
        private static Func<object, string> GetSignificantDigitsFormatter(int figures)
        {
            return raw =>
            {
                if (raw == null || !(raw is decimal))
                {
                    return string.Empty;
                }
                else
                {
                    // Fix for AGS Format G (Significant Figures)
                    SignificantFigures value = new SignificantFigures(decimal.ToDouble((decimal)raw));
                    value.SetNumberSignificantFigures(figures);
                    value.UseScientificNotation = false;
                    return value.ToString();
                }
            };
        }

        /// <summary>
        /// Replaces only Environment.NewLine sequences, so on Windows a lone line feed stays.
        /// </summary>
        private static string RemoveNewLines(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString().Replace(Environment.NewLine, " ");
        }

        /// <summary>
        /// Only a boxed true gives Y; false, null and DBNull give N.
        /// </summary>
        private static string FormatBoolean(object value)
        {
            if (value is bool && (bool)value)
            {
                return "Y";
            }
            return "N";
        }

        /// <summary>
        /// Formats T values with the invariant culture, so 1.5m with F2 gives 1.50 on any machine.
        /// Null gives an empty string, and other values give their own ToString, which is empty for
        /// DBNull.
        /// </summary>
        private static Func<object, string> GetFormatter<T>(string format) where T : IFormattable
        {
            return raw =>
            {
                if (raw is T)
                {
                    // Called with the invariant culture, so separators do not depend on the machine.
                    return ((T)raw).ToString(format, CultureInfo.InvariantCulture);
                }
                else if (raw == null)
                {
                    return string.Empty;
                }
                else
                {
                    return raw.ToString();
                }
            };
        }

        /// <summary>
        /// Treats a long as milliseconds: 90000 times 10000 ticks is 90 seconds, then formatted
        /// with format. Null gives an empty string, and other values give their ToString.
        /// </summary>
        private static Func<object, string> GetTimespanFormatter(string format)
        {
            return raw =>
            {
                if (raw is long)
                {
                    var timespan = new TimeSpan((long)raw * 10000);
                    return timespan.ToString(format);
                }
                else if (raw == null)
                {
                    return string.Empty;
                }
                else
                {
                    return raw.ToString();
                }
            };
        }

        /// <summary>
        /// Copies the stored project's Id into OBJECT_ID, and each non-null model value whose name
        /// matches a column.
        /// </summary>
        private static void PopulateProjectRow(Guid projectId, DataTable projectTable, DataRow row)
        {
            DynamicModel projectModel = ServiceLocator.Persistance.Load<DynamicModel>("Project", projectId);
            row["OBJECT_ID"] = projectModel.Id;

            foreach (DataColumn column in projectTable.Columns)
            {
                if (projectModel[column.ColumnName] != null)
                {
                    row[column.ColumnName] = projectModel[column.ColumnName];
                }
            }
        }

        /// <summary>
        /// For each pick-list property, the column named without the reference prefix becomes a
        /// string column, or is added as one, to hold the pick-list text. Runs before rows are
        /// added, since column types cannot change afterwards.
        /// </summary>
        private static void CreatePicklistEquivalentColumns(DataTable dataTable)
        {
            PropertyDefinition[] picklistProperties = ServiceLocator.CPM.Model.GetPickListPropertiesForEntity(ServiceLocator.CPM.Model.GetEntity(dataTable.TableName));
            string cleanName = null;

            foreach (PropertyDefinition property in picklistProperties)
            {
                cleanName = property.PropertyName.Replace(REFERENCE_PREFIX, string.Empty);
                if (dataTable.Columns.Contains(cleanName))
                {
                    dataTable.Columns[cleanName].DataType = typeof(string);
                }
                else
                {
                    dataTable.Columns.Add(cleanName, typeof(string));
                }
            }
        }

        /// <summary>
        /// True for the location entity itself, or when the model's IsAncestorOf holds with this
        /// entity first and the location entity second. The entity name must be known to the model.
        /// </summary>
        private static bool IsLocationOrRelatedToLocation(string entity)
        {
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity);
            EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location.EntityName);
            return  (entityDefinition.EntityName.Equals(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location.EntityName) ||
                    (ServiceLocator.CPM.Model.IsAncestorOf(entityDefinition, locationEntity)));
            
        }

        /// <summary>
        /// Queries one entity's rows as name-value dictionaries, ordered by its key tree and made
        /// distinct. Static entities whose parent is Project, and excluded entities, give an empty
        /// list. With locations, location-related entities are limited to those ids.
        /// </summary>
        private static List<Dictionary<string, object>> RetrieveEntityInstances(string entity, IEnumerable<Guid> locations = null, SearchDefinition searchDefinition = null)
        {
            List<Dictionary<string, object>> dataStore = new List<Dictionary<string, object>>();
            // Column Tracker - Linked to columnIndexTable. Being referenced throughout query.
            int columnIndex = 0;

            // Get the Metadata for the entity type.
            EntityDefinition entityDefinition = ServiceLocator.CPM.Model.GetEntity(entity);

            EntityDefinition parent = ServiceLocator.CPM.Model.GetParentForEntity(entityDefinition);

            PropertyDefinition locationId = null;

            // The query is skipped only for a static entity whose parent is Project; entities
            // without a parent are queried.
            if ((parent == null) || (!entityDefinition.IsStatic) || (parent.EntityName != "Project"))
            {
                // Excluded entities return before any query.
                if (ENTITY_EXCLUDE_LIST.Contains(entity))
                {
                    return dataStore;
                }

                if (searchDefinition == null)
                {
                    searchDefinition = new SearchDefinition(entityDefinition);
                }
                else
                {
                    // Re-use the provided searchDefinition from the user.
                    searchDefinition = (SearchDefinition)searchDefinition.Clone();
                }
                // The caller's definition is cloned, so setting the entity name and filters here
                // does not change it.
                searchDefinition.EntityName = entity;

                // Do filtering for locations here:
                if (locations != null)
                {
                    // Does this entity have a reference to a Location?
                   
                    EntityDefinition locationEntity = ServiceLocator.CPM.Model.GetEntity(Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location.EntityName);

                    if (IsLocationOrRelatedToLocation(entity))
                    {
                        // For location-related entities under a location filter, the location's
                        // LOCATION_ID is also projected.
                        locationId = ServiceLocator.CPM.Model.GetProperty(locationEntity, Cydaria.HolebaseSI.Manager.Persistance.ModelNames.Location.LOCATION_ID);
                    
                        // Append filters to the user filters. LocationID and LocationId are separate, yet should be ignored for cacading filtering here.
                        searchDefinition.FilterGroup = new FilterGroup();
                        // The new filter group replaces any filters of the cloned definition, so
                        // for this entity the location filter stands in place of the caller's
                        // search filters.
                        searchDefinition.FilterGroup.Or = true;
                        searchDefinition.FilterGroup.Filters.Add(new Filter(ServiceLocator.CPM.Model.GetProperty(locationEntity, "Id"), Operator.In, locations));
                    }
                }

                var criteria = new Cydaria.HolebaseSI.Model.Common.Searching.Criteria(searchDefinition)
                {
                    TreatPickListAs = TreatPickListAs.Id,
                    IncludeDataCriteria = true,
                    IncludeFilteredCountCriteria = true,
                    IncludeTotalCountCriteria = true,
                    IncludeMainEntityId = false
                };

                // Maps each property name to its position in the result row.
                var columnIndexTable = new Dictionary<string, int>();

                foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetPropertiesForEntity(entityDefinition))
                {
                    if (property.IsActive && (property.Type != DataType.None))
                    {
                        // Projections.Add returns false for a repeat, so the index advances only
                        // for new columns, which keeps indices aligned with result positions.
                        if (criteria.Projections.Add(new Projection(property)))
                        {
                            columnIndexTable[property.PropertyName] = columnIndex++;
                        }
                    }
                }

                List<PropertyDefinition> propertySort = new List<PropertyDefinition>();
                // Orderings follow the key tree in reverse, skipping inactive, reference and
                // TimeSpan keys.
                foreach (PropertyDefinition property in ServiceLocator.CPM.Model.GetKeyPropertiesForTree(entityDefinition, true, false).Reverse())
                {
                    if (property.IsActive && !property.IsReference && (property.Type != DataType.TimeSpan)) // Drop Timespan for ordering.
                    {
                        criteria.SearchDefinition.Orderings.Add(new Ordering(property, true));
                        propertySort.Add(property);
                    }
                }

                if (locationId != null)
                {
                    if (criteria.Projections.Add(new Projection(locationId)))
                    {
                        columnIndexTable[locationId.PropertyName] = columnIndex++;
                    }
                    else
                    {
                        // When the location id is already projected, its existing index is reused.
                        columnIndexTable[locationId.PropertyName] = columnIndexTable[columnIndexTable.Keys.FirstOrDefault(k => k == locationId.PropertyName)];
                    }
                }

                // Add ID from the given entity for using with Document (New) reporting.
                PropertyDefinition entityIdProperty = ServiceLocator.CPM.Model.GetProperty(entity, "Id");

                // The entity's Id is projected as OBJECT_ID for document linking; when it is
                // already present, the existing index for Id is reused.
                if (criteria.Projections.Add(new Projection(entityIdProperty, "OBJECT_ID")))
                {
                    columnIndexTable["OBJECT_ID"] = columnIndex++;
                } else
                {
                    columnIndexTable["OBJECT_ID"] = columnIndexTable[columnIndexTable.Keys.FirstOrDefault(k => k == entityIdProperty.PropertyName)];
                }

                // Ordering columns are projected when missing, after the indexed ones, so they are
                // not copied into the rows.
                foreach (PropertyDefinition orderingPropertyDefinition in propertySort)
                {
                    if (!criteria.Projections.Any(projection => projection.EntityName == orderingPropertyDefinition.EntityName &&
                                                                projection.PropertyName == orderingPropertyDefinition.PropertyName))
                    {
                        criteria.Projections.Add(new Projection(orderingPropertyDefinition));
                    }
                }

                criteria.IsDistinct = true;
                
                var results = ServiceLocator.Manager.Model.Build(criteria);
                
                // The data query runs only when the count query finds rows.
                if (ServiceLocator.DirectSQLManager.Load<int>(results.TotalCountCriteria) > 0)
                {
                    Stopwatch watch = Stopwatch.StartNew();

                    IList queryRows = ServiceLocator.DirectSQLManager.List(results.DataCriteria);

                    Console.WriteLine("{0} = {1}", entity, watch.ElapsedMilliseconds);

                    object[] row;
                    Dictionary<string, object> dataRow;
                    dataStore = new List<Dictionary<string, object>>();

                    // Each row becomes a dictionary from property name to value, using the
                    // recorded indices.
                    for (int index = 0; index < queryRows.Count; index++)
                    {
                        row = (object[])queryRows[index];
                        dataStore.Add(dataRow = new Dictionary<string, object>());
                        foreach (string key in columnIndexTable.Keys)
                        {
                            // Dictionary keys are property names, which match DataTable column
                            // names where those exist.
                            dataRow[key] = row[columnIndexTable[key]];
                        }
                        dataRow["OBJECT_ID"] = row[columnIndexTable["OBJECT_ID"]];
                    }
                }
            }

            return dataStore;
        }

        /// <summary>
        /// Adds and fills columns for parent key values: direct hierarchical parents other than the
        /// table's own entity, and reference parents. A missing hierarchical parent row throws,
        /// while a missing reference parent is skipped.
        /// </summary>
        private static void PopulateParentKeyFields(SourceFormat format, DataTable dataTable, Dictionary<string, Dictionary<string, string>> formatTable, Dictionary<DataColumn, Func<object, string>> conversionTable, Dictionary<string, Func<object, string>> formatterTable)
        {
            // Import Hierarchical Parent Key fields (direct parents only).
            List<PropertyDefinition> parents = new List<PropertyDefinition>(ImportManager.GetHierarchicalKeyFields(dataTable.TableName, false));

            // Import Reference Parent Key Fields.
            List<PropertyDefinition> otherParents = ImportManager.GetReferenceParents(dataTable.TableName);

            List<PropertyDefinition> actualParents = new List<PropertyDefinition>();

            // Remove redundant parent entries (e.g. the definition is a parent field, as well as a self-reference field).
            foreach (PropertyDefinition parent in parents)
            {
                // Keys whose entity is the table's own are dropped from the hierarchical list.
                if (!parent.EntityName.Equals(dataTable.TableName))
                {
                    actualParents.Add(parent);
                }
            }

            parents = actualParents;

            // Columns for both lists are created before any rows are filled.
            CreateParentKeyFields(parents, format, dataTable, formatTable, conversionTable, formatterTable);
            CreateParentKeyFields(otherParents, format, dataTable, formatTable, conversionTable, formatterTable);

            foreach (DataRow tableRow in dataTable.Rows)
            {
                ProcessKeyFields(parents, tableRow, dataTable, false);
                ProcessKeyFields(otherParents, tableRow, dataTable, true);
            }
        }

        /// <summary>
        /// Adds a column for each parent key not already present, named without the reference
        /// prefix: pick-list keys as object, dynamic keys as string, and others with their CLR
        /// type. Converters are registered for them, but these columns keep their type because they
        /// are added after ModifyFormattableColumns.
        /// </summary>
        private static void CreateParentKeyFields(List<PropertyDefinition> parents, SourceFormat format, DataTable dataTable, Dictionary<string, Dictionary<string, string>> formatTable, Dictionary<DataColumn, Func<object, string>> conversionTable, Dictionary<string, Func<object, string>> formatterTable)
        {
            // Create new columns for parent fields.
            DataColumn newColumn = null;
            string cleansedName;

            foreach (PropertyDefinition parent in parents)
            {
                cleansedName = parent.PropertyName.Replace(REFERENCE_PREFIX, string.Empty);
                if (!dataTable.Columns.Contains(cleansedName))
                {
                    newColumn = dataTable.Columns.Add(cleansedName, parent.CLRType == typeof(PickList) ? typeof(object) : parent.Type == DataType.Dynamic ? typeof(string) : parent.CLRType);
                    PopulateFormatTable(format, formatTable, conversionTable, parent, formatterTable, dataTable, newColumn);
                }
            }
        }
        
        /// <summary>
        /// Copies parent key values into a row. The first parent is found from the row itself. When
        /// the next parent belongs to another entity, its lookup starts from the parent row found
        /// last, so a list for B then A walks from the row to B, then from B to A. Each lookup
        /// needs exactly one match, unless allowNullResult permits none.
        /// </summary>
        private static void ProcessKeyFields(List<PropertyDefinition> parents, DataRow tableRow, DataTable dataTable, bool allowNullResult)
        {
            // Populate parent columns.
            DataTable parentTable = null;
            DataRow localRow = null;
            DataRow parentRow = null;
            DataRow[] results = null;
            string targetCleanedName = null;

            foreach (PropertyDefinition parent in parents)
            {
                // Rows parent keys are relative to the row in context, and not relative to the row that was last copied. The first row is an exception as it should be relative to the original record.
                if (parentTable == null)
                {
                    parentRow = tableRow;
                }
                else if (!parentTable.TableName.Equals(parent.EntityName))
                {
                    parentRow = localRow;
                }

                // Parent table will be determined on the parents entity field.
                parentTable = dataTable.DataSet.Tables[parent.EntityName];

                // Select from the target parent table where the key system reference matching the value found in the target row.
                if (parentTable != null && parentRow != null)
                {    
                    // The parent's OBJECT_ID is the value held in the prefixed column named after
                    // the parent entity.
                    results = parentTable.Select(String.Format(LOCATE_PARENT_QUERY, parentRow[REFERENCE_PREFIX + parent.EntityName].ToString()));
         
                    // Check if parent entry is the one that is expected and is not missing.
                    if (!allowNullResult || results.Length != 0)
                    {
                        // Hierarchical parents need exactly one match; reference parents may have
                        // none but not several.
                        if (results.Length != 1)
                        {
                            Log.Error("There are zero or multiple parents for an entity. {0} -> {1}", dataTable.TableName, parentRow[REFERENCE_PREFIX + parent.EntityName]);
                            throw new ExportException(ExportException.Type.UnexpectedCondition, "There are zero or multiple parents for an entity.");
                        }
                    
                        // The found parent row becomes the starting point for the next parent
                        // lookup of another entity.
                        localRow = results[0];
                        targetCleanedName = parent.PropertyName.Replace(REFERENCE_PREFIX, string.Empty);
                        // Pick-list keys copy the parent's text column named without the prefix;
                        // other keys copy the property column.
                        tableRow[targetCleanedName] = localRow[(parent.CLRType.Equals(typeof(PickList)) ? targetCleanedName : parent.PropertyName)];
                    }
                }
            }
        }

        /// <summary>
        /// Fills a table from RetrieveEntityInstances through the converters and returns its linked
        /// documents grouped by folder name. Location-related tables with more than 500 selected
        /// locations are queried in batches.
        /// </summary>
        private static Dictionary<string, List<DocumentEntityLinkData>> PopulateTable(DataTable dataTable, Dictionary<DataColumn, Func<object, string>> formattersTable, IEnumerable<Guid> locations = null, SearchDefinition searchDefinition = null, bool linkDocuments = true)
        {
            // This will hold the raw data instead of database rows (faster).
            List<Dictionary<string, object>> dataStore = null;
            // Document links for this entity, keyed by object id; empty for entities not related
            // to location.
            var linkedDocuments = GetLinksForEntityType(dataTable.TableName);

            // Yeah do it by streaming.
            if (IsLocationOrRelatedToLocation(dataTable.TableName))
            {
                int locationCount = 0;
                if (locations != null)
                    locationCount = locations.Count();

                // Up to 500 locations go into one query; more are batched.
                if (locations != null && locationCount > LOCATION_QUERY_BATCH_SIZE)
                {
                    IList<Guid> itemList = locations.ToList();
                    List<Guid> batch = new List<Guid>();
                    dataStore = new List<Dictionary<string, object>>();
                    for (int index = 0; index < locationCount; index++)
                    {
                        batch.Add(itemList[index]);
                        if (batch.Count == LOCATION_QUERY_BATCH_SIZE)
                        {
                            // PerformBatchQuery clears batch, so the list refills for the next
                            // 500, and the remainder is queried after the loop.
                            PerformBatchQuery(dataTable, dataStore, batch, searchDefinition);
                        }
                    }

                    if (batch.Count > 0)
                    {
                        PerformBatchQuery(dataTable, dataStore, batch, searchDefinition);
                   }
                }
                else
                {
                    // With 500 or fewer locations, or none, one query covers the table.
                    dataStore = RetrieveEntityInstances(dataTable.TableName, locations, searchDefinition);
                }
            }
            else
            {
                // Tables not related to location ignore the location filter.
                dataStore = RetrieveEntityInstances(dataTable.TableName, null, searchDefinition);
            }

            DataRow outputRow = null;
            string cleanName = null;
            string columnName = null;
            Guid? instanceId = null;
            string fileFolderName = null;
            Dictionary<string, List<DocumentEntityLinkData>> linkedDocumentTable = new Dictionary<string, List<DocumentEntityLinkData>>();
            // For the given entity, fetch the data as part of the following step of data conversion, but don't fetch columns that are base entity references since they need to be turned in to strings anyway.
            // Foreach entry in the data store, create a new DataRow in the dataTable and copy over the relevant columns.
            foreach (Dictionary<string, object> row in dataStore)
            {
                outputRow = dataTable.NewRow();

                // Each stored row carries OBJECT_ID; when documents are linked, Value below needs
                // it to be non-null.
                instanceId = (Guid?)row["OBJECT_ID"];
                
                outputRow["OBJECT_ID"] = instanceId;

                // Does the entity have a location and is linked to a file?
                if (linkDocuments && linkedDocuments.ContainsKey(instanceId.Value) && dataTable.Columns.Contains("AssociatedFileReference"))
                {
                    // A row's documents share one folder: the common fileset name or the first
                    // link's identifier, with invalid path characters replaced.
                    fileFolderName = GetReference(linkedDocuments[instanceId.Value]);

                    fileFolderName = SanitizePathElement(fileFolderName);

                    foreach (DocumentEntityLinkData doc in linkedDocuments[instanceId.Value])
                    {
                        // Only documents flagged for AGS export are listed and set the row's
                        // AssociatedFileReference.
                        if (doc.IncludeInAGSExport)
                        {
                            outputRow["AssociatedFileReference"] = fileFolderName;

                            if (!linkedDocumentTable.ContainsKey(fileFolderName))
                            {
                                linkedDocumentTable.Add(fileFolderName, new List<DocumentEntityLinkData>());
                            }
                            linkedDocumentTable[fileFolderName].Add(doc);
                        }
                    }
                }

                foreach (DataColumn column in dataTable.Columns)
                {
                    // The stripped name is checked too, so a value stored under either name is
                    // found.
                    cleanName = column.ColumnName.Replace(REFERENCE_PREFIX, string.Empty);

                    columnName = null;

                    // A prefixed reference column whose stripped twin exists sends its non-null
                    // value to the twin. Other non-null values are written when a converter exists
                    // or their runtime type equals the column type, so a decimal headed for a
                    // string column without a converter is skipped and stays DBNull.
                    if ((row.ContainsKey(column.ColumnName)) || row.ContainsKey(cleanName))
                    {
                        // Strings in the dataTable will be padded - avoid parents should be avoided and handled uses other methods.
                        if (column.ColumnName.StartsWith(REFERENCE_PREFIX) && dataTable.Columns.Contains(cleanName) && row[column.ColumnName] != null)
                        {
                            columnName = cleanName;
                        }
                        else if (row[column.ColumnName] != null)
                        {
                            if ((formattersTable.ContainsKey(column)) || (column.DataType.Equals(row[column.ColumnName].GetType())))
                            {
                                columnName = column.ColumnName;
                            }
                        }

                        if (columnName != null)
                        {
                            if (formattersTable.ContainsKey(column) && row[column.ColumnName] != null)
                            {
                                outputRow[columnName] = formattersTable[column](row[column.ColumnName]);
                            }
                            else
                            {
                                outputRow[columnName] = row[column.ColumnName] == null ? DBNull.Value : row[column.ColumnName];
                            }
                        }
                    }
                }

                dataTable.Rows.Add(outputRow);
            }

            return linkedDocumentTable;
        }

        /// <summary>
        /// Returns the fileset name when every link carries the same non-blank one, or else the
        /// first link's Identifier. Three links all in SET1 give SET1; if one is blank, the
        /// identifier is used. An empty list throws.
        /// </summary>
        private static string GetReference(List<DocumentEntityLinkData> list)
        {
            // Criteria: Is there more than n entries where we have different fileFolderReferences?
            if (list.Count > 0)
            {
                HashSet<string> uniqueFilesetNames = new HashSet<string>(list.Where(entry => !string.IsNullOrWhiteSpace(entry.FileFSETReference)).Distinct().Select(entry => entry.FileFSETReference));
                if (uniqueFilesetNames.Count == 1 && list.Count(entry => string.Equals(entry.FileFSETReference, uniqueFilesetNames.First())) == list.Count)
                {
                    return uniqueFilesetNames.First();
                }
                return list.First().Identifier;
            }
            throw new ExportException(ExportException.Type.UnexpectedCondition, "list does not have any entries");
        }

        /// <summary>
        /// Replaces each invalid path or file-name character with an underscore, so BH/01 becomes
        /// BH_01.
        /// </summary>
        private static string SanitizePathElement(string reference)
        {
            // The invalid path and file-name characters are combined for the platform running the
            // export.
            HashSet<char> invalidPathChars = new HashSet<char>(Path.GetInvalidPathChars());
            foreach (char extraInvalidPathChar in Path.GetInvalidFileNameChars())
            {
                invalidPathChars.Add(extraInvalidPathChar);
            }
            StringBuilder sanitizedPathElement = new StringBuilder(reference.Length);
            foreach (char item in reference)
            {
                if (invalidPathChars.Contains(item))
                {
                    sanitizedPathElement.Append('_');
                }
                else
                {
                    sanitizedPathElement.Append(item);
                }
            }
            return sanitizedPathElement.ToString();
        }

        /// <summary>
        /// Groups the object-attached document links of a location-related entity by object id;
        /// other entities get an empty dictionary.
        /// </summary>
        private static Dictionary<Guid, List<DocumentEntityLinkData>> GetLinksForEntityType(string entityType)
        {
            EntityDefinition requestedEntity = ServiceLocator.CPM.Model.GetEntity(entityType);
            Dictionary<Guid, List<DocumentEntityLinkData>> links = new Dictionary<Guid, List<DocumentEntityLinkData>>();

            if (requestedEntity != null && IsLocationOrRelatedToLocation(requestedEntity.EntityName))
            {
                foreach (DocumentEntityLinkData link in ServiceLocator.Manager.Document.GetDocumentsEntityLinkData(DocumentType.objectAttachedDoc, requestedEntity, null))
                {
                    // Current exports only save files with the first row with a Location associated with the data.
                    if (!links.ContainsKey(link.ObjectId))
                    {
                        links.Add(link.ObjectId, new List<DocumentEntityLinkData>());
                    }
                    // One object may carry several document links.
                    links[link.ObjectId].Add(link);
                }
            }
            return links;
        }

        private static void PerformBatchQuery(DataTable dataTable, List<Dictionary<string, object>> resultTables, List<Guid> batch, SearchDefinition searchDefinition)
        {
            resultTables.AddRange(RetrieveEntityInstances(dataTable.TableName, batch, searchDefinition));
            // Clearing lets the caller reuse the same list for the next batch.
            batch.Clear();
        }

        /// <summary>
        /// True when the output table and column exist, the value occurs in the column, and ABBR
        /// has no row for this heading and value. The value is escaped for the filters; the column
        /// name is not.
        /// </summary>
        private static bool ShouldAbbrEntryBeCreated(DataSet storage, string outputTable, DataTable abbrTable, OutputGroupRowField field, string picklistValue)
        {
            // This escapes single quote characters so they don't cause problems when passed to other methods.
            // (Additionally the data is persisted like this for outputing to AGS3/4 output files, details concerning this requirement can be obtained from the spec.)
            picklistValue = picklistValue.Replace(SINGLE_QUOTE, ESCAPED_SINGLE_QUOTE);

            return storage.Tables.Contains(outputTable) &&                                                              // 1. Include any data that relates to the output mapping we have.
                    storage.Tables[outputTable].Columns.Contains(field.Destination) &&                                  // 2. Only include records that relate to a particular output mapping column.
                    storage.Tables[outputTable].Select(String.Format("{0} = '{1}'", field.Destination, picklistValue)).Length != 0 &&                 // 3. Only include data that is picklist relevant data.
                    !IsAbbrEntryPresent(abbrTable, field.Destination, picklistValue);                                             // 4. Only include data that hasn't been persisted.
        }

        private static bool IsAbbrEntryPresent(DataTable abbrTable, string field, string value)
        {
            // Values go into the filter as given, so callers must escape single quotes first.
            return (abbrTable.Select(String.Format(ABBR_HDNG + " = '{0}' and " + ABBR_CODE + " = '{1}'", field, value)).Length != 0);
        }
    }
}
