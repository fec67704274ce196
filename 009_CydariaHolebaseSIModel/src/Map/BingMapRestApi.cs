/*
 * Enumerations for request options and response fields of the Bing Maps REST location service,
 * giving typed values in place of raw strings. Members without an explicit value count up from
 * zero in the order they are declared, so reordering or inserting one changes the stored numbers
 * of the members after it. Only the confidence and maximum-results enums fix their values
 * explicitly.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Names the REST resource to call; Locations is its only member and has value 0.
    /// </summary>
    public enum BingMapRestApi
    {
        Locations
    }

    /// <summary>
    /// How a returned coordinate was computed; the members take values 0 to 3 in the order
    /// declared.
    /// </summary>
    public enum BingMapRestApiCalculationMethod
    {
        Interpolation,
        InterpolationOffset,
        Parcel,
        Rooftop,
    }

    /// <summary>
    /// The explicit values rise with confidence even though the members are declared from high to
    /// low, so an int cast or a test such as confidence &gt;= Medium orders results; a
    /// zero-initialized value names no member.
    /// </summary>
    public enum BingMapRestApiConfidence
    {
        High = 3,
        Medium = 2,
        Low = 1,
    }

    /// <summary>
    /// Place kinds that a result can describe, kept in alphabetical order; because the values are
    /// implicit, inserting a name at its sorted position shifts the number of every member after
    /// it, and Zoo is currently the last and highest.
    /// </summary>
    public enum BingMapRestApiEntityType
    {
        Address,
        AdminDivision1,
        AdminDivision2,
        AdminDivision3,
        AdministrativeBuilding,
        AdministrativeDivision,
        AgriculturalStructure,
        Airport,
        AirportRunway,
        AmusementPark,
        AncientSite,
        Aquarium,
        Archipelago,
        Autorail,
        Basin,
        Battlefield,
        Bay,
        Beach,
        BorderPost,
        Bridge,
        BusinessCategory,
        BusinessCenter,
        BusinessName,
        BusinessStructure,
        BusStation,
        Camp,
        Canal,
        Cave,
        CelestialFeature,
        Cemetery,
        Census1,
        Census2,
        CensusDistrict,
        Channel,
        Church,
        CityHall,
        Cliff,
        ClimateRegion,
        Coast,
        CommunityCenter,
        Continent,
        ConventionCenter,
        CountryRegion,
        Courthouse,
        Crater,
        CulturalRegion,
        Current,
        Dam,
        Delta,
        Dependent,
        Desert,
        DisputedArea,
        DrainageBasin,
        Dune,
        EarthquakeEpicenter,
        Ecoregion,
        EducationalStructure,
        ElevationZone,
        Factory,
        FerryRoute,
        FerryTerminal,
        FishHatchery,
        Forest,
        FormerAdministrativeDivision,
        FormerPoliticalUnit,
        FormerSovereign,
        Fort,
        Garden,
        GeodeticFeature,
        GeoEntity,
        GeographicPole,
        Geyser,
        Glacier,
        GolfCourse,
        GovernmentStructure,
        Heliport,
        Hemisphere,
        HigherEducationFacility,
        HistoricalSite,
        Hospital,
        HotSpring,
        Ice,
        IndigenousPeoplesReserve,
        IndustrialStructure,
        InformationCenter,
        InternationalDateline,
        InternationalOrganization,
        Island,
        Isthmus,
        Junction,
        Lake,
        LandArea,
        Landform,
        LandmarkBuilding,
        LatitudeLine,
        Library,
        Lighthouse,
        LinguisticRegion,
        LongitudeLine,
        MagneticPole,
        Marina,
        Market,
        MedicalStructure,
        MetroStation,
        MilitaryBase,
        Mine,
        Mission,
        Monument,
        Mosque,
        Mountain,
        MountainRange,
        Museum,
        NauticalStructure,
        NavigationalStructure,
        Neighborhood,
        Oasis,
        ObservationPoint,
        Ocean,
        OfficeBuilding,
        Park,
        ParkAndRide,
        Pass,
        Peninsula,
        Plain,
        Planet,
        Plate,
        Plateau,
        PlayingField,
        Pole,
        PoliceStation,
        PoliticalUnit,
        PopulatedPlace,
        Postcode,
        Postcode1,
        Postcode2,
        Postcode3,
        Postcode4,
        PostOffice,
        PowerStation,
        Prison,
        Promontory,
        RaceTrack,
        Railway,
        RailwayStation,
        RecreationalStructure,
        Reef,
        Region,
        ReligiousRegion,
        ReligiousStructure,
        ResearchStructure,
        Reserve,
        ResidentialStructure,
        RestArea,
        River,
        Road,
        RoadBlock,
        RoadIntersection,
        Ruin,
        Satellite,
        School,
        ScientificResearchBase,
        Sea,
        SeaplaneLandingArea,
        ShipWreck,
        ShoppingCenter,
        Shrine,
        Site,
        SkiArea,
        Sovereign,
        SpotElevation,
        Spring,
        Stadium,
        StatisticalDistrict,
        Structure,
        TectonicBoundary,
        TectonicFeature,
        Temple,
        TimeZone,
        TouristStructure,
        Trail,
        TransportationStructure,
        Tunnel,
        UnderwaterFeature,
        UrbanRegion,
        Valley,
        Volcano,
        Wall,
        Waterfall,
        WaterFeature,
        Well,
        Wetland,
        Zoo,
    }

    /// <summary>
    /// How closely a result matched the query; Good is 0, so it is also the default value.
    /// </summary>
    public enum BingMapRestApiMatchCode
    {
        Good,
        Ambiguous,
        UpHierarchy,
    }

    /// <summary>
    /// Each value equals the count in its name, from 1 to 20, so casting to int gives the result
    /// limit directly; for example, Max05 gives 5. The zero-padded names keep alphabetical and
    /// numeric order the same. No member has value 0, so default(BingMapRestApiMaxResults) falls
    /// outside the named range.
    /// </summary>
    public enum BingMapRestApiMaxResults
    {
        Max01 = 1,
        Max02 = 2,
        Max03 = 3,
        Max04 = 4,
        Max05 = 5,
        Max06 = 6,
        Max07 = 7,
        Max08 = 8,
        Max09 = 9,
        Max10 = 10,
        Max11 = 11,
        Max12 = 12,
        Max13 = 13,
        Max14 = 14,
        Max15 = 15,
        Max16 = 16,
        Max17 = 17,
        Max18 = 18,
        Max19 = 19,
        Max20 = 20,
    }

    /// <summary>
    /// Intended use of the returned results; Display is 0 and Route is 1.
    /// </summary>
    public enum BingMapRestApiUsageType
    {
        Display,
        Route,
    }
}
