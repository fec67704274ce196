namespace Cydaria.HolebaseSI.Model.ConfigurationPack.Options
{
    /// <summary>
    /// Keys of configuration options. Values are implicit, so inserting a key anywhere except at
    /// the end shifts every later value.
    /// </summary>
    public enum OptionKey
    {
        DateTimeFormat,
        DateFormat,
        TimeFormat,
        CompanyAddress,
        CSVDelimiter,
        CSVQuoteCharacter,
        AtMisUrl,
        AtMisWebServiceUrl,
        DefaultProfile,
        DefaultCrossSectionTemplate,
        DefaultSitePlanTemplate,
        pLogServiceUrl,
        AssistRootURL,
        UserGuideURLHBSI,
        UserGuideURLCivil,
        UserGuideURLStudio,
        UserGuideURLExcel,
        UserGuideURLDataEntry,
        UserGuideURLGeoMod,
        RequireProjectIdMatch,
        WMSProvider_BGS_URL,
        WMSProvider_BGS_ACCOUNT_URL,
        ProjectCreatorDefaultProjectSecurityGroupId,
        BGSIngestionFormMetadataUrl,
        BGSImportArcUrl,
        BGSImportAgsUrl,
        BGSImportAgs_WMS_URL,
        BGSIngestionUserAccessToken,
        WindowsAuthenticationEnabled,
        WindowsAuthenticationHBLoginEnabled,
        DefaultDomain,
        ActiveDirectoryGroup,
        CPTServiceUrl,
        ChemTestAPI_URL,
        WMSProviderBGSServiceURL,
        WMSProviderBGSCapabilitiesURL,
        DefaultPlaneUnit,
        DefaultLevelUnit,
        ImportMappingDefaultDatePattern,
        ImportMappingDefaultTimespanFormat,
        DistanceUnit,
        SmallDistanceUnit,
        MeasurementUnit,
    }
}
