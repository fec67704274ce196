using System;
using System.Collections;

namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// Represents an XYZ Result
    /// </summary>
    public class XYZMVResult
    {
        /// <summary>
        /// Options and results can only be set through the constructor. Map can be reassigned
        /// later.
        /// </summary>
        private XYZOptions _xyzOptions;
        private ArrayList _resultsList;
        private XYZMVTransformerMap _map;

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
        public XYZMVTransformerMap Map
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
        public XYZMVResult(XYZOptions options,XYZMVTransformerMap map, ArrayList results)
        {
            // The arguments are stored without any null check. The results list is held by
            // reference.
            _xyzOptions = options;
            _map = map;
            _resultsList = results;
        }

     }
}
