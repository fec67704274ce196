using System;
using System.Collections;

namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// Represents an XYZResult
    /// </summary>
    public class XYZResult
    {
        /// <summary>
        /// Same shape as XYZMVResult, but for single-value results, using XYZTransformerMap.
        /// </summary>
        private XYZOptions _xyzOptions;
        private ArrayList _resultsList;
        private XYZTransformerMap _map;

        /// <summary>
        /// The request date
        /// </summary>
        public DateTime RequestDate { get; set; }

        /// <summary>
        /// The XYZ Options
        /// </summary>
        public XYZOptions XYZOptions
        {
            get { return _xyzOptions; }
        }

        /// <summary>
        /// The result list
        /// </summary>
        public ArrayList ResultsList
        {
            get { return _resultsList; }
        }

        /// <summary>
        /// The transformer map
        /// </summary>
        public XYZTransformerMap Map
        {
            get { return _map; }
            set { _map = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="options"></param>
        /// <param name="map"></param>
        /// <param name="results"></param>
        public XYZResult(XYZOptions options,XYZTransformerMap map, ArrayList results)
        {
            // The arguments are stored without any null check. The results list is held by
            // reference.
            _xyzOptions = options;
            _map = map;
            _resultsList = results;
        }

     }
}
