using System;

namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// Class to represent an X Y Z Value
    /// </summary>
    public class XYZMVValue
    {
        /// <summary>
        /// The location db id
        /// </summary>
        public Guid LocationDBId { get; set; }

        /// <summary>
        /// The location ID
        /// </summary>
        public string LocationID { get; set; }

        /// <summary>
        /// The X
        /// </summary>
        public string X { get; set; }

        /// <summary>
        /// The Y
        /// </summary>
        public string Y { get; set; }

        /// <summary>
        /// The Z
        /// </summary>
        public string Z { get; set; }

        /// <summary>
        /// The values
        /// </summary>
        public String[] Vs { get; set; }

        /// <summary>
        /// default constructor
        /// </summary>
        public XYZMVValue() { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="locationID">The location ID</param>
        /// <param name="x">The X</param>
        /// <param name="y">The Y</param>
        /// <param name="z">The Z</param>
        /// <param name="vs">The Values</param>
        public XYZMVValue(string locationID, string x, string y, string z, string[] vs)
        {
            // LocationDBId is not set by this constructor and stays Guid.Empty until it is
            // assigned.
            LocationID = locationID;
            X = x;
            Y = y;
            Z = z;
            // The array reference is stored as given, with no copy. Its entries line up with the
            // indices in XYZMVTransformerMap.VIndices.
            Vs = vs;
        }


    }
}
