using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HoleBASESI_CAD.Model.XYZ
{
    /// <summary>
    /// A 3D point of a location carrying a row of values in Vs.
    /// </summary>
    public class XYZMVPointValues
    {
        public Guid LocationDBId { get; set; }
        public string LocationId { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public object[] Vs { get; set; }

        /// <summary>
        /// Hashes only LocationId and Z, a subset of the fields Equals compares, so equal points
        /// always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            var subkey = new { LocationId, Z };
            return subkey.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var equals = false;
            var pnt = obj as XYZMVPointValues;
            if (pnt != null)
            {
                // Exact double comparison of X, Y and Z, so values that differ by rounding are
                // unequal.
                if (pnt.LocationDBId == LocationDBId && pnt.LocationId == LocationId && pnt.X == X && pnt.Y == Y && pnt.Z == Z)
                {
                    // A null Vs and an empty Vs count as the same.
                    var isVsNull = (pnt.Vs == null || pnt.Vs.Length == 0);
                    var checkingVsNull = (Vs == null || Vs.Length == 0);
                    if (isVsNull && checkingVsNull)
                        equals = true;
                    else if (!isVsNull && !checkingVsNull)
                        equals = Vs.SequenceEqual(pnt.Vs, new XYZMVPointValuesEqualityComparer());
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
            public bool Equals(object point1, object point2)
            {
                // Only a string paired with null reaches here; two nulls or two strings go to
                // object.Equals.
                if (point1 is string && point2 == null || point1 == null && point2 is string)
                {
                    if (string.IsNullOrEmpty(point1 as string).Equals(string.IsNullOrEmpty(point2 as string)))
                        return true;
                }
                return object.Equals(point1, point2);
            }

            public int GetHashCode(object obj)
            {
                // Null and the empty string both hash to 0 so they stay consistent with Equals.
                if ( obj == null || obj is string && string.IsNullOrEmpty(obj as string))
                    return 0;
                return obj.GetHashCode();
            }
        }
    }
}
