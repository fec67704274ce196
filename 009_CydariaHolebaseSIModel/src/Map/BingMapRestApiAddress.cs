/*
 * Holds the address parts of a Bing Maps REST location result as plain settable strings. Nothing
 * is validated, and every part stays null until it is assigned.
 */
namespace Cydaria.HolebaseSI.Model.Map
{
    public sealed class BingMapRestApiAddress
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BingMapRestApiAddress" /> class.
        /// </summary>
        public BingMapRestApiAddress()
        {
        }

        public string AddressLine { get; set; }

        public string AdminDistrict { get; set; }

        public string AdminDistrict2 { get; set; }

        public string CountryRegion { get; set; }

        public string CountryRegionIso2 { get; set; }

        /// <summary>
        /// Stored on its own; nothing here builds it from the other parts.
        /// </summary>
        public string FormattedAddress { get; set; }

        public string Landmark { get; set; }

        public string Locality { get; set; }

        public string Neighborhood { get; set; }

        public string PostalCode { get; set; }
    }
}
