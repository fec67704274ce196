/*
 * A point with coordinates, location identifiers and an array of attached values, with value
 * equality. Equals compares the identifiers and coordinates first, then compares Vs element by
 * element through a nested comparer that treats null and empty strings alike. GetHashCode uses
 * only LocationId and Z, which objects that pass Equals always share.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Model.XYZ
{
    public class XYZMVPointValues
    {
        public Guid LocationDBId { get; set; }
        public string LocationId { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public object[] Vs { get; set; }

        public override int GetHashCode()
        {
            // The anonymous type hashes LocationId and Z together. Points that differ only in X,
            // Y, LocationDBId or Vs get the same hash but still compare unequal.
            var subkey = new { LocationId, Z };
            return subkey.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var equals = false;
            var other = obj as XYZMVPointValues;
            if (other != null)
            {
                if (other.LocationDBId == LocationDBId && other.LocationId == LocationId && other.X == X && other.Y == Y && other.Z == Z)
                {
                    var isOtherVsEmpty = (other.Vs == null || other.Vs.Length == 0);
                    var isVsEmpty = (Vs == null || Vs.Length == 0);
                    // A null array and a zero-length array count as the same empty state. If only
                    // one side is empty, equals stays false.
                    if (isOtherVsEmpty && isVsEmpty)
                        equals = true;
                    else if (!isOtherVsEmpty && !isVsEmpty)
                        equals = Vs.SequenceEqual(other.Vs, new XYZMVPointValuesEqualityComparer());
                }
            }

            return equals;
        }

        /// <summary>
        /// Comparer which treats empty strings and string in which is null as
        /// equal values.
        /// </summary>
        private class XYZMVPointValuesEqualityComparer : IEqualityComparer<object>
        {
            public bool Equals(object value1, object value2)
            {
                if (value1 is string && value2 == null || value1 == null && value2 is string)
                {
                    // Here one side is null and the other is a string, so this is true exactly
                    // when the string is empty. For example, null against "" returns true, while
                    // null against "a" falls through to object.Equals and returns false.
                    if (string.IsNullOrEmpty(value1 as string).Equals(string.IsNullOrEmpty(value2 as string)))
                        return true;
                }
                return object.Equals(value1, value2);
            }

            public int GetHashCode(object obj)
            {
                // Null and empty strings both hash to 0, so values this comparer treats as equal
                // share a hash.
                if ( obj == null || obj is string && string.IsNullOrEmpty(obj as string))
                    return 0;
                return obj.GetHashCode();
            }
        }
    }
}
