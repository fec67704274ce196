namespace Cydaria.HolebaseSI.Model.License
{

    /// <summary>
    /// Indicates whether the license connection is OK or not
    /// </summary>
    public enum LicenseStatus
    {
        /// <summary>
        /// Connected + hasLicence
        /// </summary>
        OK,

        /// <summary>
        /// Not Connected
        /// </summary>
        RemoteServerNotFound,
        /// <summary>
        /// Not connected, as with RemoteServerNotFound, but for the local server.
        /// </summary>
        LocalServerNotFound,

        /// <summary>
        /// The licence was found but can no longer be used.
        /// </summary>
        Expired,

        /// <summary>
        /// Connected + !hasLicence
        /// </summary>
        AllLicensesInUse,

        /// <summary>
        /// Other unknown error status
        /// </summary>
        UnknownError,

        /// <summary>
        /// The product stated is not present in the DLM
        /// </summary>
        ProductNotFound,

        /// <summary>
        /// The product has already been added to this DLM instance.
        /// </summary>
        LicenseAlreadyAdded,

        /// <summary>
        /// The session has ended
        /// </summary>
        SessionEnded,

        /// <summary>
        /// We don't know the KeyIds for this version of the product
        /// </summary>
        NoKeyIds,

        /// <summary>
        /// Restart required.
        /// </summary>
        RestartRequired,

        /// <summary>
        /// No licence was asked for.
        /// </summary>
        NULL

    }

    /// <summary>
    /// Values are explicit and not in declaration order, so stored or transmitted codes stay
    /// stable; GEOTECHNICAL_MODULE is 1, while the others run from 110 to 410 in steps of ten.
    /// </summary>
    public enum ProductCode
    {
        /// <summary>
        /// Ordering by value puts STANDARD at 110 before PROFESSIONAL at 120, although PROFESSIONAL
        /// is declared first.
        /// </summary>
        PROFESSIONAL = 120,
        STANDARD = 110,
        CIVIL3D_EXTENSION = 130,
        EXCEL_EXTENSION = 140,
        STUDIO = 150,
        DATAENTRY = 160,
        GEOTECHNICAL_MODULE = 1,
        TASK_SERVICE = 170,
        WEB_API = 180,
        TABLET_DATAENTRY = 190,
        SQLProxy = 200,
        Tracker = 210,
        Checker = 220,
        Runtime = 230,
        HSR = 240,
        HBC = 250,
        HBCD = 260,
        HoleBASEXplore = 270,
        SpatialImporter = 280,
        MobileDesktop = 290,
        Server_Online = 300,
        Server_Portal = 310,
        HolebaseMobileLocalAccess = 320,
        HolebaseMobileToolboxAccess = 330,
        HolebaseMobileSmartPhoneAccess = 340,
        MapInfo = 350,
        PortalCore = 360,
        AuthorCore = 370,
        EnterpriseCore = 380,
        ServiceCore = 390,
        InteractCore = 400,
        IntegrityManagerCore = 410,
    }
}
