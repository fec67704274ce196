using System.Globalization;

namespace Cydaria.HolebaseSI.Model.Map
{
    /// <summary>
    /// Settings shared by all Bing REST requests: culture and key. Both are null unless set.
    /// </summary>
    public abstract class BingMapRestApiRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BingMapRestApiRequest" /> class.
        /// </summary>
        public BingMapRestApiRequest()
        {
        }

        public CultureInfo Culture { get; set; }

        public string Key { get; set; }
    }
}
