/*
 * Reads and writes feature column values as typed values, using the type converter registered for
 * T.
 */
using System.ComponentModel;
using ThinkGeo.MapSuite.Core;

namespace Cydaria.HolebaseSI.Manager.Map.ThinkGeo
{
    public static class FeatureExtensions
    {
        public static T Get<T>(this Feature feature, string property)
        {
            string value;
            // Both a missing column and text the converter rejects give default(T). For example,
            // reading 'abc' as an int returns 0.
            if (feature.ColumnValues.TryGetValue(property, out value))
            {
                TypeConverter decimalConverter = TypeDescriptor.GetConverter(typeof(T));
                if (decimalConverter.IsValid(value)) return (T) decimalConverter.ConvertFromString(value);

                return default(T);
            }
            return default(T);
        }

        public static void Set<T>(this Feature feature, string property, T value)
        {
            TypeConverter decimalConverter = TypeDescriptor.GetConverter(typeof(T));
            // Adds the column, or overwrites it if present, with the converter's string form of
            // the value.
            feature.ColumnValues[property] = decimalConverter.ConvertToString(value);
        }
    }
}
