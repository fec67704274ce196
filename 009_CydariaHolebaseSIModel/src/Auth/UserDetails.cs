/*
 * Wraps a dynamic user record and exposes its named fields as typed properties. Each property
 * reads and writes the record through Get and Set, using a string key from the constants near the
 * end. The record holds the data and this class keeps no copy, so changes made through the
 * properties and through AuthUser are the same data. Nullable reads let missing settings fall back
 * to fixed defaults. The record must be supplied through the constructor before any property is
 * used.
 */
using Cydaria.HolebaseSI.Model.Dynamic;
using System;


namespace Cydaria.HolebaseSI.Model.Auth
{
    public class UserDetails
    {
		public Guid Id
		{
			get { return AuthUser.Id; }
		}

		public string FirstName
		{
			get { return AuthUser.Get<string>(FIRST_NAME); }
			set { AuthUser.Set(FIRST_NAME, value); }
		}

		public string Surname
		{
			get { return AuthUser.Get<string>(SURNAME); }
			set { AuthUser.Set(SURNAME, value); }
		}

		public string Username
		{
			get { return AuthUser.Get<string>(USERNAME); }
			set { AuthUser.Set(USERNAME, value); }
		}

		public string Email
		{
			get { return AuthUser.Get<string>(EMAIL); }
			set { AuthUser.Set(EMAIL, value); }
		}

		public string LandlineNumber
		{
			get { return AuthUser.Get<string>(LANDLINE_NUMBER); }
			set { AuthUser.Set(LANDLINE_NUMBER, value); }
		}

		public string MobileNumber
		{
			get { return AuthUser.Get<string>(MOBILE_NUMBER); }
			set { AuthUser.Set(MOBILE_NUMBER, value); }
		}

		public bool ShowInUsePicklists
		{
			// A missing or null value reads as false. The setter casts to bool? so that Set
			// receives the same nullable type the getter reads with.
			get { return AuthUser.Get<bool?>(SHOW_IN_USE_PICKLISTS) ?? false; }
			set { AuthUser.Set(SHOW_IN_USE_PICKLISTS, (bool?)value); }
		}


		public bool ShowEmptyTreeNodes
		{
			// Unlike the other flags, a missing value reads as true, so empty tree nodes show by
			// default.
			get { return AuthUser.Get<bool?>(SHOW_EMPTY_TREE_NODES) ?? true; }
			set { AuthUser.Set(SHOW_EMPTY_TREE_NODES, (bool?)value); }
		}

		public int GridRowsCount
		{
			// Falls back to 50 when the record holds no value; for example, a user who has never
			// stored a count gets 50 rows.
			get { return AuthUser.Get<int?>(GRID_ROWS_COUNT) ?? 50; }
			set { AuthUser.Set(GRID_ROWS_COUNT, (int?)value); }
		}

		/// <summary>
		/// There is no default here: null means no zoom has been stored, and callers must handle
		/// that case.
		/// </summary>
		public int? ZoomLevel
		{
			get { return AuthUser.Get<int?>(ZOOM_LEVEL); }
			set { AuthUser.Set(ZOOM_LEVEL, value); }
		}

		/// <summary>
		/// Latitude and Longitude are read and written separately, so one can hold a value while
		/// the other is null.
		/// </summary>
		public decimal? Latitude
		{
			get { return AuthUser.Get<decimal?>(LATITUDE); }
			set { AuthUser.Set(LATITUDE, value); }
		}

		public decimal? Longitude
		{
			get { return AuthUser.Get<decimal?>(LONGITUDE); }
			set { AuthUser.Set(LONGITUDE, value); }
		}

        public string PLogUsername
        {
            get { return AuthUser.Get<string>(PLOG_USERNAME); }
            set { AuthUser.Set(PLOG_USERNAME, value); }
        }

        public string PLogPassword
        {
            get { return AuthUser.Get<string>(PLOG_PASSWORD); }
            set { AuthUser.Set(PLOG_PASSWORD, value); }
        }

        public string AtMisUsername
        {
            get { return AuthUser.Get<string>(ATMIS_USERNAME); }
            set { AuthUser.Set(ATMIS_USERNAME, value); }
        }

        public string AtMisPassword
        {
            get { return AuthUser.Get<string>(ATMIS_PASSWORD); }
            set { AuthUser.Set(ATMIS_PASSWORD, value); }
        }

        /// <summary>
        /// The properties say WMSProvider but the keys they use include BGS. Changing those
        /// constants changes which stored fields these properties reach.
        /// </summary>
        public string WMSProviderUsername
        {
            get { return AuthUser.Get<string>(WMS_PROVIDER_BGS_USERNAME); }
            set { AuthUser.Set(WMS_PROVIDER_BGS_USERNAME, value); }
        }

        public string WMSProviderPassword
        {
            get { return AuthUser.Get<string>(WMS_PROVIDER_BGS_PASSWORD); }
            set { AuthUser.Set(WMS_PROVIDER_BGS_PASSWORD, value); }
        }

        /// <summary>
        /// There is no setter here, and a missing or null value counts as not being an admin.
        /// </summary>
        public bool IsSysAdmin
        {
            get { return (AuthUser.Get<bool?>(IS_SYS_ADMIN) ?? false); }
        }

        public DynamicModel AuthUser { get { return _authUser; } }

		public UserDetails(DynamicModel authUser)
		{
			_authUser = authUser;
		}

		/// <summary>
		/// Field keys passed to Get and Set on the record. Changing a value changes which stored
		/// field a property maps to.
		/// </summary>
		public const string EMAIL = "Email";
		public const string FIRST_NAME = "FirstName";
		public const string LANDLINE_NUMBER = "LandlineNumber";
		public const string MOBILE_NUMBER = "MobileNumber";
		public const string SURNAME = "Surname";
		public const string USERNAME = "Username";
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
        public const string WMS_PROVIDER_BGS_USERNAME = "WMSProviderBGSUsername";
        public const string WMS_PROVIDER_BGS_PASSWORD = "WMSProviderBGSPassword";
        public const string IS_SYS_ADMIN = "IsSysAdmin";
        /// <summary>
        /// No property in this class reads or writes these three keys.
        /// </summary>
        public const string DOMAIN = "Domain";
        public const string DOMAIN_USERNAME = "DomainUsername";
        public const string WINDOWS_AUTHENTICATION = "WindowsAuthentication";

        DynamicModel _authUser;
	}
}
