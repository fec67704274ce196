/*
 * Holds field, entity and table name strings for the model, grouped into nested static classes,
 * one per entity or area such as locations, samples, projects or audit columns. Nothing here runs
 * logic; it only supplies exact string values. The classes mix const, static readonly and plain
 * static fields, which behave differently. A const is compiled into each caller, so callers must
 * be rebuilt to see a change. A static readonly field is read at run time. A plain static field
 * can also be reassigned at run time. Several values are repeated across classes, so identical
 * names do not imply the same entity.
 */
namespace Cydaria.HoleBASESI.Web.Model
{
    using System;

    public static class ModelNames
    {
        public const string DYNAMIC_INSTANCE_IDENTIFIER = "Id";

        /// <summary>
        /// Has the same value, SampleID, as SampleInformation.SampleId, which is a plain static
        /// field rather than a const.
        /// </summary>
        public const string SAMPLE_ID_DESTINATION_FIELD = "SampleID";

        /// <summary>
        /// Ends with an underscore, so joining it with Location.EntityName would give
        /// VIEW_LocationDetails without adding any separator.
        /// </summary>
        public const string VIEW_PREFIX = "VIEW_";

        /// <summary>
        /// Holds the same value as Project.ASSOCIATED_FILE_REFERENCE. The two are separate
        /// literals, so changing one leaves the other as it was.
        /// </summary>
        public const string ASSOCIATED_FILE_REFERENCE = "AssociatedFileReference";

        /// <summary>
        /// These fields are static readonly rather than const. They cannot be reassigned after the
        /// type is initialised, and they cannot serve as switch case labels or attribute arguments.
        /// Callers read them at run time, so a changed value needs no rebuild of callers.
        /// </summary>
        public static class Audit
        {
            public static readonly string SysAction = "sysAction";

            public static readonly string SysActionDesc = "sysActionDesc";

            public static readonly string SysDate = "sysDate";

            public static readonly string SysUser = "sysUser";
        }

        /// <summary>
        /// Fields here are plain static strings. Any code can reassign them at run time, and every
        /// later reader in the process then sees the new value. They also cannot appear where a
        /// constant expression is required.
        /// </summary>
        public static class Location
        {
            /// <summary>
            /// The value is LocationDetails, not Location, so matching on entity names must use
            /// this value rather than the nested class name. Stratum and Backfill follow the same
            /// pattern with StratumDetails and BackfillDetails.
            /// </summary>
            public static string EntityName = "LocationDetails";

            public static string LOCATION_ID = "LocationID";

            public static string EASTING = "Easting";

            public static string NORTHING = "Northing";

            public static string TYPE = "uui_LocationType";

            public static string STATUS = "uui_Status";

            public static string FINAL_DEPTH = "FinalDepth";

            public static string CAD_DEFINITION = "uui_BoreholeCADDefinition";

            /// <summary>
            /// TYPE and TYPE_NON_REFERENCE hold two distinct field names, uui_LocationType and
            /// LocationType, so the two are not interchangeable.
            /// </summary>
            public static string TYPE_NON_REFERENCE = "LocationType";

            public static string GROUND_LEVEL = "GroundLevel";

            public static string START_DATE = "DateStart";

            public static string END_DATE = "DateEnd";

            public static string REMARKS = "Remarks";

            public static string LATITUDE = "Latitude";

            public static string LONGITUDE = "Longitude";
            
            public static string CHECKED_BY = "CheckedBy";

            public static string STYLE = "uui_GraphSeriesStyleDefinition";

            public static string ORIGINAL_ID = "OriginalId";
        }

        public static class SampleInformation
        {
            /// <summary>
            /// LOCATION is the only const in this class, so it is the only member usable in a
            /// switch case label or attribute. Its value, uui_LocationDetails, is shared with
            /// Stratum, StratumDetailDescriptions, OrientationAndInclination and LocationGroupLink.
            /// </summary>
            public const string LOCATION = "uui_LocationDetails";

            public static string EntityName = "SampleInformation";

            public static string SampleId = "SampleID";

            public static string SampleReference = "SampleReference";

            public static string Type = "uui_Type";

            public static string DepthTop = "DepthTop";
        }

        public static class Contaminants
        {
            public static string EntityName = "Contaminants";

            public static string DETERMINAND = "Determinand";

            public static string TESTTYPE = "TestType";

            public static string RESULTVALUE = "ResultValue";

            public static string RESULTUNIT = "ResultUnit";
        }

        /// <summary>
        /// This class and the later SPT, Coring, OnSitePID, EnvironmentalData and both
        /// TimeRelatedRemarks classes carry only an EntityName, and each value equals its class
        /// name.
        /// </summary>
        public static class DepthRelatedExploratoryInformation
        {
            public static string EntityName = "DepthRelatedExploratoryInformation";
        }

        public static class EnvironmentalContainerDetails
        {
            public static string EntityName = "EnvironmentalContainerDetails";

            public static string CONTAINER_ID = "ContainerID";
        }

        /// <summary>
        /// Unlike most classes here, this one has no EntityName; it only names the Key and Session
        /// fields.
        /// </summary>
        public static class Temporary
        {
            public static string KEY = "Key";

            public static string SESSION = "Session";
        }

        public static class ProjectUser
        {
            public const string EntityName = "ProjectUser";

            public static string ProjectId = "ProjectId";

            public static bool IsStarred = false;
        }

        public static class TestingSchedule
        {
            public static string EntityName = "TestingSchedule";

            public static string SCHEDULE_TYPE = "uui_ScheduleType";

            public static string EXTERNAL_REFERENCE = "ExternalReference";

            public static string EXTERNAL_CUSTOMER_REFERENCE = "ExternalCustomerReference";

            public static string LABORATORY = "uui_Laboratory";

            public static string REFERENCE = "ScheduleReference";
        }

        public static class TestingScheduleDetails
        {
            /// <summary>
            /// Shares the value uui_Status with Location.STATUS and Project.STATUS, so the string
            /// alone does not say which entity a field belongs to.
            /// </summary>
            public const string STATUS = "uui_Status";

            public static string EntityName = "TestingScheduleDetails";

            public static string TEST_COUNT = "TestCount";

            /// <summary>
            /// Has the same value, TestName, as TestType.NAME.
            /// </summary>
            public static string TEST_NAME = "TestName";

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

            public static string CATEGORY = "uui_Category";

            public static string TESTINSTRUCTIONS = "TestInstructions";

            public static string TESTORDER = "TestOrder";
        }

        public static class Shift
        {
            public static string EntityName = "Shift";

            /// <summary>
            /// The value keeps its underscore, Shift_Id, unlike the unseparated form of LocationID
            /// and ProjectID.
            /// </summary>
            public static string SHIFT_ID = "Shift_Id";

            public static string SHIFT_START = "ShiftStart";
        }

        public static class Discontinuities
        {
            public static string EntityName = "Discontinuities";

            public static string DepthTop = "DepthTop";

            public static string DepthBase = "DepthBase";

            public static string Dip = "Dip";
        }

        public static class SPT
        {
            public static string EntityName = "SPT";
        }

        public static class Coring
        {
            public static string EntityName = "Coring";
        }

        public static class OnSitePID
        {
            public static string EntityName = "OnSitePID";
        }

        public static class EnvironmentalData
        {
            public static string EntityName = "EnvironmentalData";
        }

        public static class TimeRelatedRemarksLocation
        {
            public static string EntityName = "TimeRelatedRemarksLocation";
        }

        public static class TimeRelatedRemarksProject
        {
            public static string EntityName = "TimeRelatedRemarksProject";
        }

        /// <summary>
        /// Values here differ from their near-equivalents on Project. CONTRACTOR_NAME is
        /// ContractorName while Project.PROJ_CONT is ContractorsName. MEMO is Memo while
        /// Project.PROJ_MEMO is Remarks. LOCATION is Location while Project.PROJ_LOC is
        /// SiteLocation.
        /// </summary>
        public static class HistoricProject
        {
            public const string REFERENCE = "Reference";

            public const string TITLE = "Title";

            public const string LOCATION = "Location";

            public const string CLIENT_NAME = "ClientName";

            public const string CONTRACTOR_NAME = "ContractorName";

            public const string ENGINEER = "Engineer";

            public const string MEMO = "Memo";

            public const string PROJECT = "uui_Project";

            public static string EntityName = "HistoricProject";
        }

        public static class Office
        {
            public const string NAME = "Name";

            public const string OFFICE_ADDRESS = "OfficeAddress";

            public const string POSTAL_ADDRESS = "PostalAddress";

            public const string REGION = "Region";

            public const string COUNTRY = "Country";

            public const string TELEPHONE = "Telephone";

            public const string FAX = "Fax";

            public const string EMAIL = "Email";

            public const string WEBSITE = "Website";

            public const string MANAGER = "Manager";

            public const string LOGO = "Logo";

            public const string NOTES = "Notes";

            public static string EntityName = "Office";
        }

        public static class Backfill
        {
            public const string EntityName = "BackfillDetails";

            /// <summary>
            /// Is LegendCode, while Stratum.LEGEND_CODE is uui_LegendCode. The constant names
            /// match, but the values do not.
            /// </summary>
            public const string LEGEND_CODE = "LegendCode";
        }

        public static class ChainOfCustody
        {
            public const string EntityName = "ChainOfCustody";

            public const string REFERENCE = "COCReference";

            public const string NUMBER_OF_CONTAINERS = "NumberofContainers";

            public const string SAMPLE_INFORMATION = "uui_SampleInformation";
        }

        /// <summary>
        /// Unlike the other names here, these values contain a space, so they must be matched as
        /// written, for example Document Category rather than DocumentCategory.
        /// </summary>
        public static class Documents
        {
            public const string DOCUMENT_CATEGORY = "Document Category";

            public const string DOCUMENT_STATUS = "Document Status";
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
            /// Although it is named LOCATION_ID, the value is uui_LocationDetails, not the
            /// LocationID held by Location.LOCATION_ID. GROUP_ID likewise holds uui_LocationGroup.
            /// </summary>
            public const string LOCATION_ID = "uui_LocationDetails";
            
            public const string GROUP_ID = "uui_LocationGroup";
        }

        public static class MapCoordinateSystem
        {
            public const string EntityName = "MapCoordinateSystem";

            public const string NAME = "Name";
        }

        public static class MonitoringInstallationPipeWork
        {
            public const string EntityName = "MonitoringInstallationPipeWork";

            public const string DEPTH_TOP = "DepthTop";

            public const string DEPTH_BASE = "DepthBase";

            public const string PIPE_TYPE = "uui_PipeType";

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
        /// Every member here is const, so each value is compiled into any assembly that uses it,
        /// and a change takes effect there only after a rebuild.
        /// </summary>
        public static class Project
        {
            public const string EntityName = "Project";

            /// <summary>
            /// The table name, COR_Project, differs from EntityName, Project, so code must pick the
            /// one matching the layer it addresses.
            /// </summary>
            public const string TableName = "COR_Project";

            public const string PROJ_ID = "ProjectID";

            /// <summary>
            /// The project name is stored in the field ProjectTitle, not ProjectName.
            /// </summary>
            public const string PROJ_NAME = "ProjectTitle";
            
            public const string Longitude = "Longitude";
            
            public const string Latitude = "Latitude";
            
            public const string CoordinateSystem = "uui_MapCoordinateSystem";

            public const string PROJ_LOC = "SiteLocation";

            public const string PROJ_CLNT = "ClientName";

            public const string PROJ_CONT = "ContractorsName";

            public const string PROJ_ENG = "ProjectEngineer";

            public const string PROJ_OFF = "uui_Office";

            public const string PROJ_MEMO = "Remarks";

            public const string ASSOCIATED_FILE_REFERENCE = "AssociatedFileReference";

            public const string PROJ_REQUIRES_REBUILD = "RequiresDbRebuild";

            public const string PROJ_REQUIRES_RECALCULATION = "RequiresReCalculation";

            public const string AUTOMATICALLY_IMPORT_ABBREVIATIONS = "AutomaticallyImportAbbreviations";

            public const string AUTOMATICALLY_CREATE_UNDEFINED_PICKLIST_ENTRIES = "AutomaticallyCreateUndefinedPicklistEntries";

            public const string STATUS = "uui_Status";

            public const string CATEGORY = "uui_Category";

            public const string HAS_DATA = "HasData";

            public const string IS_CUSTOMISED = "IsCustomised";

            public const string CONFIG_PACK_ID = "uui_ConfigPack";

            public const string INITIAL_LONGITUDE = "InitialLongitude";

            public const string INITIAL_LATITUDE = "InitialLatitude";

            public const string INITIAL_ZOOMLEVEL = "InitialZoomLevel";

            public const string EXTERNAL_ID = "ExternalId";

            public const string PLOG_LAST_UPDATED = "PLogLastUpdated";

            public const string BING_CENTROID = "BingCentroid";

            /// <summary>
            /// Combines other values here: SIX_ plus TableName COR_Project, an underscore, then
            /// BING_CENTROID BingCentroid gives SIX_COR_Project_BingCentroid. It is a separate
            /// literal, so it does not follow changes to either part.
            /// </summary>
            public const string BING_CENTROID_SPATIAL_INDEX = "SIX_COR_Project_BingCentroid";

            public const string PICKLIST_SET_DEFINITION = "uui_PickListSetDefinition";

            public const string LOGO = "Logo";
        }

        public static class SectionDefinitionLine
        {
            public const string EntityName = "SectionDefinitionLine";

            public const string GEOMETRY = "Geometry";

            public const string NAME = "Name";

            public const string SOURCE = "Source";
        }

        public static class Stratum
        {
            public const string EntityName = "StratumDetails";

            public const string LEGEND_CODE = "uui_LegendCode";

            public const string LOCATION = "uui_LocationDetails";

            /// <summary>
            /// DepthTop and DepthBase recur with these exact values in Discontinuities,
            /// MonitoringInstallationPipeWork, OrientationAndInclination and
            /// StratumDetailDescriptions.
            /// </summary>
            public const string DEPTH_TOP = "DepthTop";

            public const string DEPTH_BASE = "DepthBase";

            public const string GEOLOGY_CODE = "uui_GeologyCode";

            public const string GEOLOGY_CODE2 = "uui_GeologyCode2";

            public const string BOUNDARY_CONDITION = "BoundaryCondition";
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
