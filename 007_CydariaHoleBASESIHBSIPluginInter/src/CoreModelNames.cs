/*
 * Holds the string names used to address entities and their fields, plus regular expressions that
 * check names. Each nested static class groups one entity: its EntityName value and the field
 * names read or written on it, so callers share one spelling of each name instead of repeating
 * literals. Members declared const are compiled into the calling assemblies. Plain static fields
 * are read at run time and any code can reassign them. The Audit fields are static readonly, so
 * they stay fixed once the type is initialised. Only the string values reach the data, so renaming
 * a member leaves its string unchanged.
 */
using System.Text.RegularExpressions;

namespace Cydaria.HoleBASESI.HBSIPluginInterface
{
	public static class CoreModelNames
	{
		/// <summary>
		/// Same string as HBSIDataRow.ID_COLUMN_NAME, the Guid column that every HBSIDataTable adds
		/// in its constructor.
		/// </summary>
		public const string DYNAMIC_INSTANCE_IDENTIFIER = "Id";
		/// <summary>
		/// Same value as SampleInformation.SampleId.
		/// </summary>
		public const string SAMPLE_ID_DESTINATION_FIELD = "SampleID";
		public const string VIEW_PREFIX = "VIEW_";
		public const string ASSOCIATED_FILE_REFERENCE = "AssociatedFileReference";
		/// <summary>
		/// The star lets the empty string match. Otherwise only letters, digits and underscores are
		/// allowed, so "Sample_01" passes while "Sample-01" and "Sample 01" fail.
		/// </summary>
		public static Regex ENTITYNAME_REGEX = new Regex(@"^[_\p{L}\p{N}]*$");
		/// <summary>
		/// At least one character is needed, with no leading or trailing whitespace. Words made of
		/// letters, digits, hyphens and underscores are joined by whitespace, and '#' is allowed
		/// only in the first word. "BH#1 Main" matches, "Main BH#1" fails at the second word's '#',
		/// and "BH1 " fails on the trailing space.
		/// </summary>
		public static Regex NAME_REGEX = new Regex(@"^[-_\p{L}\p{N}#]+(\s+[-_\p{L}\p{N}]+)*$");
		/// <summary>
		/// The pattern is identical to ENTITYNAME_REGEX, so both accept the same strings, including
		/// the empty string.
		/// </summary>
		public static Regex AGSNAME_REGEX = new Regex(@"^[_\p{L}\p{N}]*$");
		/// <summary>
		/// Neither const nor readonly, so any code can reassign it for the whole process.
		/// </summary>
		public static string PROJECT_ID_PROPERTY_NAME = "uui_Project";

		/// <summary>
		/// Declared static readonly rather than const, so the values are read from this type at run
		/// time and cannot be reassigned.
		/// </summary>
		public static class Audit
		{
			public static readonly string SysAction = "sysAction";
			public static readonly string SysActionDesc = "sysActionDesc";
			public static readonly string SysDate = "sysDate";
			public static readonly string SysUser = "sysUser";
		}

		/// <summary>
		/// Every field here is a plain static string, so unlike the const groups further down these
		/// can be changed at run time.
		/// </summary>
		public static class Location
		{
			public static string EntityName = "LocationDetails";
			public static string LOCATION_ID = "LocationID";
			public static string EASTING = "Easting";
			public static string NORTHING = "Northing";
			public static string TYPE = "LocationType";
			public static string STATUS = "Status";
			public static string FINAL_DEPTH = "FinalDepth";
			public static string CAD_DEFINITION = "uui_BoreholeCADDefinition";
			public static string GROUND_LEVEL = "GroundLevel";
			public static string START_DATE = "DateStart";
			public static string END_DATE = "DateEnd";
			public static string REMARKS = "Remarks";
			public static string LATITUDE = "Latitude";
			public static string LONGITUDE = "Longitude";
			public static string CHECKED_BY = "CheckedBy";
		}

		public static class SampleInformation
		{
			/// <summary>
			/// Only this member is const in this class. Like LocationGroupLink.LOCATION_ID and
			/// OrientationAndInclination.LOCATION, its value is uui_ followed by
			/// Location.EntityName.
			/// </summary>
			public const string LOCATION = "uui_LocationDetails";
			public static string EntityName = "SampleInformation";
			public static string SampleId = "SampleID";
			public static string SampleReference = "SampleReference";
			public static string Type = "Type";
			public static string DepthTop = "DepthTop";
			public static string DepthBase = "DepthBase";
		}

		public static class Contaminants
		{
			public static string EntityName = "Contaminants";
			public static string DETERMINAND = "Determinand";
			public static string TESTTYPE = "TestType";
			public static string RESULTVALUE = "ResultValue";
			public static string RESULTUNIT = "ResultUnit";
		}

		public static class DepthRelatedExploratoryInformation
		{
			public static string EntityName = "DepthRelatedExploratoryInformation";
		}

		public static class EnvironmentalContainerDetails
		{
			public static string EntityName = "EnvironmentalContainerDetails";
			public static string CONTAINER_ID = "ContainerID";
		}

		public static class ChainOfCustody
		{
			public static string EntityName = "ChainOfCustody";
			public static string REFERENCE = "COCReference";
		}

		public static class TestingSchedule
		{
			public static string EntityName = "TestingSchedule";
			public static string SCHEDULE_TYPE = "uui_ScheduleType";
			public static string EXTERNAL_REFERENCE = "ExternalReference";
			public static string EXTERNAL_CUSTOMER_REFERENCE = "ExternalCustomerReference";
			/// <summary>
			/// Same value as TestType.LABORATORY.
			/// </summary>
			public static string LABORATORY = "uui_Laboratory";
			public static string REFERENCE = "ScheduleReference";
		}

		public static class TestingScheduleDetails
		{
			public static string EntityName = "TestingScheduleDetails";
			public static string TEST_COUNT = "TestCount";
			public static string TEST_NAME = "TestName";
			/// <summary>
			/// The member name and value differ: the field in the data is named Method.
			/// </summary>
			public static string TEST_METHOD = "Method";
		}

		public static class Laboratory
		{
			public static string EntityName = "Laboratory";
			public static string NAME = "LaboratoryName";
		}

		public static class TestType
		{
			public static string EntityName = "TestType";
			public static string CODE = "TestCode";
			public static string NAME = "TestName";
			public static string DISPLAYNAME = "DisplayName";
			public static string DESCRIPTION = "Description";
			public static string LABORATORY = "uui_Laboratory";
			public static string CATEGORY = "Category";
			public static string TESTINSTRUCTIONS = "TestInstructions";
			public static string TESTORDER = "TestOrder";
		}

		public static class Shift
		{
			public static string EntityName = "Shift";
			/// <summary>
			/// The value contains an underscore, unlike the other field names in this class.
			/// </summary>
			public static string SHIFT_ID = "Shift_Id";
			public static string SHIFT_START = "ShiftStart";
		}

		public static class Backfill
		{
			public const string EntityName = "BackfillDetails";
			public const string LEGEND_CODE = "LegendCode";
		}

		public static class LocationGroup
		{
			public const string EntityName = "LocationGroup";
			public const string GROUP_NAME = "GroupName";
		}

		public static class LocationGroupLink
		{
			public const string EntityName = "LocationGroupLink";
			/// <summary>
			/// LOCATION_ID here maps to uui_LocationDetails, not to Location.LOCATION_ID
			/// ("LocationID"), so the two are not interchangeable.
			/// </summary>
			public const string LOCATION_ID = "uui_LocationDetails";
			public const string GROUP_ID = "uui_LocationGroup";
		}

		public static class MonitoringInstallationPipeWork
		{
			public const string EntityName = "MonitoringInstallationPipeWork";
			public const string DEPTH_TOP = "DepthTop";
			public const string DEPTH_BASE = "DepthBase";
			public const string PIPE_TYPE = "PipeType";
			public const string PIPE_REFERENCE = "PipeReference";
		}

		public static class MonitoringInstallationsAndInstruments
		{
			public const string EntityName = "MonitoringInstallationsAndInstruments";
			public const string DISTANCE = "Distance";
			public const string PIPE_REFERENCE = "PipeReference";
			public const string INSTRUMENT_TYPE = "InstrumentType";
		}

		public static class OrientationAndInclination
		{
			public const string EntityName = "OrientationAndInclination";
			public const string INCLINATION = "Inclination";
			public const string ORIENTATION = "Orientation";
			public const string DEPTH_TOP = "DepthTop";
			public const string DEPTH_BASE = "DepthBase";
			public const string LOCATION = "uui_LocationDetails";
		}

		/// <summary>
		/// Several member names here differ from their values (PROJ_NAME is ProjectTitle, PROJ_MEMO
		/// is Remarks), so search by value when tracing a field through the data.
		/// </summary>
		public static class Project
		{
			public const string EntityName = "Project";
			public const string PROJ_ID = "ProjectID";
			public const string PROJ_NAME = "ProjectTitle";
			public const string Longitude = "Longitude";
			public const string Latitude = "Latitude";
			public const string CoordinateSystem = "uui_MapCoordinateSystem";
			public const string PROJ_LOC = "SiteLocation";
			public const string PROJ_CLNT = "ClientName";
			public const string PROJ_CONT = "ContractorsName";
			public const string PROJ_ENG = "ProjectEngineer";
			public const string PROJ_OFF = "Office";
			public const string PROJ_MEMO = "Remarks";
			/// <summary>
			/// Duplicates the value of the top-level ASSOCIATED_FILE_REFERENCE.
			/// </summary>
			public const string ASSOCIATED_FILE_REFERENCE = "AssociatedFileReference";
			public const string PROJ_REQUIRES_REBUILD = "RequiresDbRebuild";
			public const string PROJ_REQUIRES_RECALCULATION = "RequiresReCalculation";
			public const string AUTOMATICALLY_IMPORT_ABBREVIATIONS = "AutomaticallyImportAbbreviations";
			public const string AUTOMATICALLY_CREATE_UNDEFINED_PICKLIST_ENTRIES = "AutomaticallyCreateUndefinedPicklistEntries";
			public const string STATUS = "Status";
			public const string CATEGORY = "Category";
			public const string HAS_DATA = "HasData";
			public const string IS_CUSTOMISED = "IsCustomised";
			public const string CONFIG_PACK_ID = "uui_ConfigPack";
			public const string INITIAL_LONGITUDE = "InitialLongitude";
			public const string INITIAL_LATITUDE = "InitialLatitude";
			public const string INITIAL_ZOOMLEVEL = "InitialZoomLevel";
			public const string EXTERNAL_ID = "ExternalId";
			public const string PLOG_LAST_UPDATED = "PLogLastUpdated";
		}

		public static class Stratum
		{
			/// <summary>
			/// The entity name StratumDetails differs from the class name; the data uses the value.
			/// </summary>
			public const string EntityName = "StratumDetails";
			public const string LEGEND_CODE = "LegendCode";
			public const string LOCATION = "uui_LocationDetails";
			/// <summary>
			/// DepthTop and DepthBase recur in several groups, so a filter or projection must pair
			/// them with the right EntityName.
			/// </summary>
			public const string DEPTH_TOP = "DepthTop";
			public const string DEPTH_BASE = "DepthBase";
			public const string GEOLOGY_CODE = "GeologyCode";
			public const string GEOLOGY_CODE2 = "GeologyCode2";
			public const string STRATUM_REFERENCE = "StratumReference";
			public const string DESCRIPTION = "Description";
		}

		public static class StratumDetailDescriptions
		{
			public const string EntityName = "StratumDetailDescriptions";
			public const string LOCATION = "uui_LocationDetails";
			public const string DEPTH_TOP = "DepthTop";
			public const string DEPTH_BASE = "DepthBase";
		}

		public static class WaterStrikeGeneral
		{
			public const string EntityName = "WaterStrikeGeneral";
			public const string DEPTH_STRIKE = "DepthStrike";
			public const string DEPTH_SEALED = "DepthSealed";
		}
	}
}
