using System;

namespace Cydaria.HolebaseSI.Model.XYZ
{
    /// <summary>
    /// Class to represent an X Y Z Value
    /// </summary>
    public class XYZValue
    {
        /// <summary>
        /// The location db id
        /// </summary>
        public Guid LocationDBId { get; set; }

        /// <summary>
        /// The location ID
        /// </summary>
        public string LocationID{ get; set; }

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
        /// The operator value
        /// </summary>
        public string OperatorValue { get; set; }

        /// <summary>
        /// default constructor
        /// </summary>
        public XYZValue(){}

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="locationID">The location ID</param>
        /// <param name="x">The X</param>
        /// <param name="y">The Y</param>
        /// <param name="z">The Z</param>
        /// <param name="value">The Value</param>
        public XYZValue(string locationID, string x, string y, string z, string value)
        {
            // LocationDBId is not set by this constructor and stays Guid.Empty. The value argument
            // is stored as OperatorValue.
            LocationID = locationID;
            X = x;
            Y = y;
            Z = z;
            OperatorValue = value;
        }


    }
}
