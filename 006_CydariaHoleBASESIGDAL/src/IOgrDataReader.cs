/*
 * Extends IDataReader with a feature count and the column indexes of the geometry, id and style
 * columns.
 */
using System.Data;

namespace Cydaria.HoleBASESI.GDAL
{
    public interface IOgrDataReader : IDataReader
    {
        int FeatureCount { get; }

        int GeometryColumnIndex { get; }

        int IdColumnIndex { get; }

        int StyleColumnIndex { get; }
    }
}
