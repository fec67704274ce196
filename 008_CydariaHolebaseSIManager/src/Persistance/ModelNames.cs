/*
 * Central table of entity and property name strings for the dynamic model, used by code such as
 * OfficeManager to build queries and read fields by name instead of with literals. Nested static
 * classes group the names per entity, most with an EntityName plus column names. Beside them sit
 * two helpers that pull a property name out of a lambda expression, and regexes for checking
 * names. Names declared const are compiled into callers, while the plain static fields are read at
 * run time and can be reassigned.
 */
using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Cydaria.HolebaseSI.Manager.Persistance
{
    public static class ModelNames
    {
        /// <summary>
        /// Public const values like these are copied into each calling assembly at compile time, so
        /// a caller only sees a changed value after it is rebuilt.
        /// </summary>
        public const string DYNAMIC_INSTANCE_IDENTIFIER = "Id";
        public const string SAMPLE_ID_DESTINATION_FIELD = "SampleID";
        public const string VIEW_PREFIX = "VIEW_";
        public const string ASSOCIATED_FILE_REFERENCE = "AssociatedFileReference";

        /// <summary>
        /// Not a constant: each read asks ServiceLocator.CPM.Model for its project id property
        /// name, so the value follows whatever model ServiceLocator.CPM holds at the moment of the
        /// read.
        /// </summary>
        public static string PROJECT_ID_PROPERTY_NAME
        {
            get { return ServiceLocator.CPM.Model.ProjectIdPropertyName; }
        }

        /// <summary>
        /// Accepts lambdas typed to return object, where a value-type property is wrapped in a
        /// Convert node. For x =&gt; x.Count the body is Convert(x.Count); TryFindMemberExpression
        /// unwraps it and the method returns "Count".
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> lambda)
        {
            MemberExpression memberExpression = null;

            // Throws for bodies that are neither a member access nor a conversion of one; a method
            // call such as x => x.ToString() lands here.
            if (!TryFindMemberExpression(lambda.Body, out memberExpression))
            {
                throw new HBBaseException("Unable to find property name of expression : " + lambda.Body);
            }

            // Only property members yield a name. A field member makes the as cast produce null,
            // and reading Name then throws NullReferenceException rather than HBBaseException.
            return (memberExpression.Member as PropertyInfo).Name;
        }

        /// <summary>
        /// The source argument is never read; it only lets the compiler infer TSource and
        /// TProperty, so a call like GetPropertyName(item, i =&gt; i.Name) needs no explicit type
        /// arguments.
        /// </summary>
        public static string GetPropertyName<TSource, TProperty>(TSource source, Expression<Func<TSource, TProperty>> propertyLambda)
        {
            Type type = typeof(TSource);

            // Unlike the first overload, there is no Convert unwrapping here. A body boxed to
            // object fails this cast and gets the "refers to a method" message.
            var member = propertyLambda.Body as MemberExpression;
            if (member == null)
                throw new ArgumentException(string.Format(
                    "Expression '{0}' refers to a method, not a property.",
                    propertyLambda.ToString()));

            var propInfo = member.Member as PropertyInfo;
            if (propInfo == null)
                throw new ArgumentException(string.Format(
                    "Expression '{0}' refers to a field, not a property.",
                    propertyLambda.ToString()));

            // Passes when the property's ReflectedType is TSource itself or a base class of it,
            // for example a property on base class B read through a TSource derived from B.
            // Interfaces never pass the second test, since IsSubclassOf does not consider
            // interface inheritance.
            if (type != propInfo.ReflectedType &&
                !type.IsSubclassOf(propInfo.ReflectedType))
                throw new ArgumentException(string.Format(
                    "Expression '{0}' refers to a property that is not from type {1}.",
                    propertyLambda.ToString(),
                    type));

            return propInfo.Name;
        }

        private static bool TryFindMemberExpression(Expression exp, out MemberExpression memberExp)
        {
            // A bare member access such as x.Name is returned as it is.
            memberExp = exp as MemberExpression;
            if (memberExp != null)
            {
                return true;
            }

            // Unwraps exactly one level of Convert or ConvertChecked, which covers value-type
            // properties boxed to object. A nested conversion, or a conversion of something other
            // than a member access, returns false.
            if (IsConversion(exp) && exp is UnaryExpression)
            {
                memberExp = ((UnaryExpression)exp).Operand as MemberExpression;
                if (memberExp != null)
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsConversion(Expression exp)
        {
            // Both checked and unchecked conversion nodes count, so lambdas compiled in a checked
            // context are handled the same way.
            return (exp.NodeType == ExpressionType.Convert || exp.NodeType == ExpressionType.ConvertChecked);
        }

        /// <summary>
        /// Anchored at both ends and allows only letters, digits and underscores from any script,
        /// so "Bore_Hole1" matches and "Bore Hole" fails on the space. The field is static but not
        /// readonly, so it can be replaced at run time.
        /// </summary>
        public static Regex ENTITYNAME_REGEX = new Regex(@"^[_\p{L}\p{N}]*$");
        /// <summary>
        /// Matches one or more words of letters, digits, underscores or hyphens separated by
        /// whitespace, with '#' allowed only in the first word. So "#1 Site-A" matches, "Site #1"
        /// does not, and any leading or trailing space fails because each \s+ must be followed by
        /// another word.
        /// </summary>
        public static Regex NAME_REGEX = new Regex(@"^[-_\p{L}\p{N}#]+(\s+[-_\p{L}\p{N}]+)*$");
        /// <summary>
        /// Same pattern as ENTITYNAME_REGEX but a separate object, so reassigning one field leaves
        /// the other unchanged.
        /// </summary>
        public static Regex AGSNAME_REGEX = new Regex(@"^[_\p{L}\p{N}]*$");
        /// <summary>
        /// A plain static string, unlike the const values at the top, so callers read its current
        /// value at run time.
        /// </summary>
        public static string SNAPSHOT = "Snapshot";

        public static class Audit
        {
            /// <summary>
            /// static readonly: read from this assembly at run time, unlike const, and not
            /// reassignable. The same sysAction column name appears as a literal in
            /// OfficeManager.GetOfficeFromName.
            /// </summary>
            public static readonly String SysAction = "sysAction";
            public static readonly String SysActionDesc = "sysActionDesc";
            public static readonly String SysDate = "sysDate";
            public static readonly String SysUser = "sysUser";
        }

        public static class Location
        {
            /// <summary>
            /// The entity name differs from the class name. LocationDetails is also the name that
            /// reference fields elsewhere carry with a uui_ prefix, as in
            /// SampleInformation.LOCATION and Stratum.LOCATION.
            /// </summary>
            public static string EntityName = "LocationDetails";

            /// <summary>
            /// Unique identifier for the borehole
            /// </summary>
            public static string LOCATION_ID = "LocationID";
            /// <summary>
            /// British National Grid Easting Co-ordinates
            /// </summary>
            public static string EASTING = "Easting";
            /// <summary>
            /// British National Grid Northing Co-ordinates
            /// </summary>
            public static string NORTHING = "Northing";

            /// <summary>
            /// The type of hole drilled/performed
            /// </summary>
            public static string TYPE = "uui_LocationType";
            /// <summary>
            /// The hole status
            /// </summary>
            public static string STATUS = "uui_Status";
            /// <summary>
            /// The maximum depth of the borehole in metres
            /// </summary>
            public static string FINAL_DEPTH = "FinalDepth";

            public static string CAD_DEFINITION = "uui_BoreholeCADDefinition";

            /// <summary>
            /// The plain LocationType name sits beside TYPE's uui_LocationType, so the two
            /// spellings exist as separate fields.
            /// </summary>
            public static string TYPE_NON_REFERENCE = "LocationType";
            public static string GROUND_LEVEL = "GroundLevel";
            public static string START_DATE = "DateStart";
            public static string END_DATE = "DateEnd";
            public static string REMARKS = "Remarks";
            public static string LATITUDE = "Latitude";
            public static string LONGITUDE = "Longitude";
            public static string LATITUDE_NUMERIC = "LatitudeNumeric";
            public static string LONGITUDE_NUMERIC = "LongitudeNumeric";
            public static string CHECKED_BY = "CheckedBy";
            public static string STYLE = "uui_GraphSeriesStyleDefinition";

            public static string ORIGINAL_ID = "OriginalId";
            public static string CENTROID = "Centroid";
            public static string LONG_LAT_CENTROID = "LongLatCentroid";
            public static string BING_CENTROID = "BingCentroid";
        }

        public static class SampleInformation
        {
            /// <summary>
            /// This one is const while the rest of the class are static fields, so only it can be
            /// used where C# demands a constant, such as a case label or an attribute argument.
            /// </summary>
            public const string LOCATION = "uui_LocationDetails";

            public static string EntityName = "SampleInformation";
            /// <summary>
            /// Repeats the value of the top-level SAMPLE_ID_DESTINATION_FIELD as an independent
            /// field; changing one does not change the other.
            /// </summary>
            public static string SampleId = "SampleID";
            public static string SampleReference = "SampleReference";
            public static string Type = "uui_Type";
            public static string DepthTop = "DepthTop";
        }

        public static class Contaminants
        {
            public static string EntityName = "Contaminants";
            /// <summary>
            /// Upper-case static name fields, each reassignable at run time, unlike const names.
            /// </summary>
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

        public static class Temporary
        {
            /// <summary>
            /// Holds no EntityName, only the two names Key and Session.
            /// </summary>
            public static string KEY = "Key";
            public static string SESSION = "Session";
        }

        public static class ProjectUser
        {
            public const string EntityName = "ProjectUser";
            public static string ProjectId = "ProjectId";
            /// <summary>
            /// A bool rather than a name. As a writable static field, any assignment changes it for
            /// all code in the process.
            /// </summary>
            public static bool IsStarred = false;
        }

        public static class TestingSchedule
        {
            /// <summary>
            /// LABORATORY has the same uui_Laboratory value as TestType.LABORATORY, and both end in
            /// Laboratory.EntityName.
            /// </summary>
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
            /// Same uui_Status value as Location.STATUS and Project.STATUS, but each class keeps
            /// its own separate copy.
            /// </summary>
            public const string STATUS = "uui_Status";
            public static string EntityName = "TestingScheduleDetails";
            public static string TEST_COUNT = "TestCount";
            /// <summary>
            /// Same "TestName" value as TestType.NAME, held in a separate field.
            /// </summary>
            public static string TEST_NAME = "TestName";
            public static string TEST_METHOD = "Method";
        }

        public static class Laboratory
        {
            public static string EntityName = "Laboratory";
            /// <summary>
            /// NAME is "LaboratoryName", not the plain "Name" used by Office, MapCoordinateSystem
            /// and SectionDefinitionLine.
            /// </summary>
            public static string NAME = "LaboratoryName";
        }

        public static class TestType
        {
            public static string EntityName = "TestType";

            /// <summary>
            /// Unique ID used for identification between laboratory testing components
            /// </summary>
            public static string CODE = "TestCode";

            /// <summary>
            /// Used for INCLUDE EXTERNAL - needed becuase names are too long for that format.
            /// </summary>
            public static string NAME = "TestName";

            /// <summary>
            /// Used to display on labels etc.
            /// </summary>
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
            /// SHIFT_ID contains an underscore, unlike the other column names in this file.
            /// </summary>
            public static string SHIFT_ID = "Shift_Id";
            public static string SHIFT_START = "ShiftStart";
        }

        public static class Discontinuities
        {
            public static string EntityName = "Discontinuities";

            /// <summary>
            /// These fields use Pascal case instead of the upper-case style of most other classes,
            /// but they carry the same DepthTop and DepthBase values as Stratum's constants.
            /// </summary>
            public static string DepthTop = "DepthTop";
            public static string DepthBase = "DepthBase";
            public static string Dip = "Dip";
        }

        public static class SPT
        {
            /// <summary>
            /// SPT, Coring, OnSitePID and EnvironmentalData each hold only an EntityName equal to
            /// the class name.
            /// </summary>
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

        /// <summary>
        /// TimeRelatedRemarks at Location Level
        /// </summary>
        public static class TimeRelatedRemarksLocation
        {
            public static string EntityName = "TimeRelatedRemarksLocation";
        }

        /// <summary>
        /// TimeRelatedRemarks at Project Level
        /// </summary>
        public static class TimeRelatedRemarksProject
        {
            public static string EntityName = "TimeRelatedRemarksProject";
        }

        public static class HistoricProject
        {
            /// <summary>
            /// PROJECT holds uui_Project, the same uui_ plus entity name form as uui_Office, which
            /// OfficeManager reads from a project to find its office.
            /// </summary>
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
            /// <summary>
            /// NAME is the column GetOfficeFromName filters on, and LOGO is the field GetLogoBytes
            /// expects to hold a byte array.
            /// </summary>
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

            /// <summary>
            /// Static rather than const, unlike the column names above. OfficeManager passes it to
            /// both GetEntity and SQLCriteria.ForEntity.
            /// </summary>
            public static string EntityName = "Office";
        }

        public static class AuthUser
        {
            public const string EntityName = "AuthUser";
            public const string EntityFormName = "User";
            public const string AccountDetailsFormTitle = "Account Details";

            public const string EMAIL = "Email";
            public const string EXPIRY_DATE = "ExpiryDate";
            public const string FIRST_NAME = "FirstName";
            public const string IS_ACTIVE = "IsActive";
            public const string IS_EXTERNAL = "IsExternal";
            public const string LANDLINE_NUMBER = "LandlineNumber";
            public const string MOBILE_NUMBER = "MobileNumber";
            /// <summary>
            /// A plain "Office", not the uui_Office name that Project.PROJ_OFF uses for a project's
            /// office field.
            /// </summary>
            public const string OFFICE = "Office";
            public const string PASSWORD = "Password";
            public const string SURNAME = "Surname";
            public const string TITLE = "uui_Title";
            public const string USERNAME = "Username";
            public const string DEFAULT_GROUP = "uui_AuthGroup";
            public const string DOMAIN_USERNAME = "DomainUsername";
            public const string DOMAIN = "Domain";
            public const string WINDOWS_AUTHENTICATION = "WindowsAuthentication";
            public const string IS_SYS_ADMIN = "IsSysAdmin";
            public const string GRID_ROWS_COUNT = "GridRowsCount";
            public const string SHOW_EMPTY_TREE_NODES = "ShowEmptyTreeNodes";
            public const string SHOW_IN_USE_PICKLISTS = "ShowInUsePicklists";
            public const string ZOOM_LEVEL = "ZoomLevel";
            public const string LATITUDE = "Latitude";
            public const string LONGITUDE = "Longitude";
            public const string ATMIS_USERNAME = "AtMisUsername";
            public const string ATMIS_PASSWORD = "AtMisPassword";
            public const string PLOG_USERNAME = "PLogUsername";
            public const string PLOG_PASSWORD = "PLogPassword";
        }

        public static class AuthUserGroup
        {
            /// <summary>
            /// No EntityName here. The two values repeat AuthUser.EntityName, and
            /// AuthUser.DEFAULT_GROUP without its uui_ prefix.
            /// </summary>
            public const string AUTH_USER = "AuthUser";
            public const string AUTH_GROUP = "AuthGroup";
        }

        public static class Backfill
        {

            public const string EntityName = "BackfillDetails";
            public const string LEGEND_CODE = "LegendCode";

        }

        public static class ChainOfCustody
        {
            public const string EntityName = "ChainOfCustody";
            public const string REFERENCE = "COCReference";
            public const string NUMBER_OF_CONTAINERS = "NumberofContainers";
            public const string SAMPLE_INFORMATION = "uui_SampleInformation";
        }

        public static class Documents
        {
            /// <summary>
            /// These values contain a space, so ENTITYNAME_REGEX and AGSNAME_REGEX would reject
            /// them, while NAME_REGEX would accept them.
            /// </summary>
            public const string DOCUMENT_CATEGORY = "Document Category";
            public const string DOCUMENT_STATUS = "Document Status";

        }

        public static class LinkedDocumentsMetadata
        {
            public const string EntityName = "LinkedDocumentsMetadata";
            public const string NAME = "Name";
            public const string DESCRIPTION = "Description";
            public const string FILENAME = "FileName";
            public const string EXTENSION = "Extension";
            public const string FILESIZE = "FileSize";
            public const string VERSION = "Version";
            public const string IS_ACTIVE = "IsActive";
            public const string PROJECT = "Project";
            public const string CONFIG_PACK = "ConfigPack";
            public const string PARENT_VERSION_ID = "ParentVersionId";
            /// <summary>
            /// SysDate and SysUser differ only by letter case from Audit's sysDate and sysUser.
            /// </summary>
            public const string SYSDATE = "SysDate";
            public const string SYSUSER = "SysUser";
            public const string CATEGORY_VALUE = "CategoryValue";
            public const string STATUS_VALUE = "StatusValue";
            public const string OBJECT_ID = "ObjectId";
            /// <summary>
            /// ENTITY holds a column literally called EntityName, not the name of this entity.
            /// </summary>
            public const string ENTITY = "EntityName";
            public const string USER_UPLOADED = "UserUploadedName";
            public const string DATE_UPLOADED = "DateUploaded";
            public const string FILE_FSET_REFERENCE = "FileFSETReference";
            public const string INCLUDE_IN_AGS_EXPORT = "IncludeInAGSExport";
            public const string SECURED = "Secured";
            public const string PARENT_PROGRAM = "ParentProgram";
            public const string CATEGORY = "Category";
            public const string STATUS = "Status";
            public const string REPORT_OUTPUT = "ReportOutput";
            /// <summary>
            /// USER_UPLOADED_ID ("UserUploaded") sits beside USER_UPLOADED ("UserUploadedName"), so
            /// the two are easy to confuse.
            /// </summary>
            public const string USER_UPLOADED_ID = "UserUploaded";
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
            /// Both link fields are uui_ plus the EntityName values of Location and LocationGroup.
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
            /// <summary>
            /// Same PipeReference value as MonitoringInstallationPipeWork.PIPE_REFERENCE.
            /// </summary>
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

        public static class Project
        {
            public const string EntityName = "Project";
            /// <summary>
            /// The only TableName in this file; it differs from EntityName, and
            /// BING_CENTROID_SPATIAL_INDEX embeds it.
            /// </summary>
            public const string TableName = "COR_Project";

            public const string PROJ_ID = "ProjectID";
            public const string PROJ_NAME = "ProjectTitle";
            public const string Longitude = "Longitude";
            public const string Latitude = "Latitude";
            public const string CoordinateSystem = "uui_MapCoordinateSystem";
            public const string PROJ_LOC = "SiteLocation";
            public const string PROJ_CLNT = "ClientName";
            public const string PROJ_CONT = "ContractorsName";
            public const string PROJ_ENG = "ProjectEngineer";
            /// <summary>
            /// OfficeManager.GetOfficeForProject reads this as a Guid? holding the office Id; null
            /// there means no office is assigned.
            /// </summary>
            public const string PROJ_OFF = "uui_Office";
            public const string PROJ_MEMO = "Remarks";
            /// <summary>
            /// Same value as the top-level ASSOCIATED_FILE_REFERENCE, held in a separate field.
            /// </summary>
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
            /// <summary>
            /// Same value as Location.BING_CENTROID.
            /// </summary>
            public const string BING_CENTROID = "BingCentroid";
            public const string BING_CENTROID_SPATIAL_INDEX = "SIX_COR_Project_BingCentroid";
            public const string PICKLIST_SET_DEFINITION = "uui_PickListSetDefinition";

            /// <summary>
            /// Same value as Office.LOGO. OfficeManager reads logos only through Office.LOGO on the
            /// office row.
            /// </summary>
            public const string LOGO = "Logo";
        }

        //Map Overlays
        public static class SectionDefinitionLine
        {
            public const string EntityName = "SectionDefinitionLine";
            public const string GEOMETRY = "Geometry";
            public const string NAME = "Name";
            public const string SOURCE = "Source";
        }

        public static class Stratum
        {
            /// <summary>
            /// Like Location and Backfill, the entity name carries a Details suffix that the class
            /// name lacks.
            /// </summary>
            public const string EntityName = "StratumDetails";
            public const string LEGEND_CODE = "uui_LegendCode";
            public const string LOCATION = "uui_LocationDetails";
            public const string DEPTH_TOP = "DepthTop";
            public const string DEPTH_BASE = "DepthBase";
            public const string GEOLOGY_CODE = "uui_GeologyCode";
            public const string GEOLOGY_CODE2 = "uui_GeologyCode2";
            public const string BOUNDARY_CONDITION = "uui_BoundaryCondition";
        }

        public static class StratumDetailDescriptions
        {
            public const string EntityName = "StratumDetailDescriptions";
            /// <summary>
            /// These three values match Stratum's LOCATION, DEPTH_TOP and DEPTH_BASE, and
            /// OrientationAndInclination's, but each class keeps its own copy.
            /// </summary>
            public const string LOCATION = "uui_LocationDetails";
            public const string DEPTH_TOP = "DepthTop";
            public const string DEPTH_BASE = "DepthBase";
        }

        public static class WaterStrikeGeneral
        {
            public const string EntityName = "WaterStrikeGeneral";
            /// <summary>
            /// These two depth names do not follow the DepthTop and DepthBase pair used by the
            /// other depth-ranged classes above.
            /// </summary>
            public const string DEPTH_STRIKE = "DepthStrike";
            public const string DEPTH_SEALED = "DepthSealed";
        }


    }
}
