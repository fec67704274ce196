/*
 * Writes a two-feature CSV with a matching .csvt type file into a fresh temporary folder and reads
 * it through the reader that GdalFactory creates. The test checks the schema, each feature's
 * fields and the rotation taken from its style, then deletes the folder. The parameter names the
 * id, geometry, style and rotation columns and the extended properties for width and precision,
 * and the assertions look them up by those names.
 */
using System;
using System.IO;
using Microsoft.SqlServer.Types;
using Xunit;

namespace Cydaria.HoleBASESI.GDAL.Tests
{
    public class OgrDataReaderTests
    {
        [Fact]
        public void ReadsFeaturesAndFieldsOfAFileThroughTheFactorysReader()
        {
            // A GUID-named folder lets the file keep a fixed name without clashing between runs.
            // The finally block deletes the folder with its contents.
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            var file = Path.Combine(directory.FullName, "features.csv");
            // Row one holds a decomposed "e" plus combining accent and a LABEL style with angle
            // a:30. Row two has an empty Text and a PEN style with no angle.
            File.WriteAllText(file, "WKT,Layer,Text,Depth,OGR_STYLE\n" +
                "\"POINT (10 20)\",Boreholes,Cafe\u0301,12.5,\"LABEL(f:\"\"Arial\"\",t:{Text},s:2.5g,a:30)\"\n" +
                "\"LINESTRING (0 0, 5 5)\",Sections,,3,\"PEN(c:#FF0000,w:0.35mm)\"\n");
            // Real(10.2) types Depth, which the reader should give as a double with width 10 and
            // precision 2.
            File.WriteAllText(Path.ChangeExtension(file, ".csvt"), "\"WKT\",\"String(20)\",\"String\",\"Real(10.2)\",\"String\"\n");
            var parameter = new OgrDataReaderParameter
            {
                Fields = new[] { "Layer", "Text", "Depth" },
                FileInfo = new FileInfo(file),
                GeometryColumnName = "Geometry",
                IdColumnName = "Id",
                NormaliseTextField = 1,
                PrecisionExtendedPropertyName = "Precision",
                RotationColumnName = "Rotation",
                StyleColumnName = "Style",
                WidthExtendedPropertyName = "Width"
            };

            try
            {
                using (var reader = GdalFactory.Create().GetIOgrDataReader(parameter))
                {
                    var schema = reader.GetSchemaTable();
                    Assert.Equal(new[] { schema.Columns["Id"] }, schema.PrimaryKey);
                    Assert.Equal(typeof(SqlGeometry), schema.Columns[reader.GeometryColumnIndex].DataType);
                    Assert.Equal(typeof(double), schema.Columns["Depth"].DataType);
                    Assert.Equal(10, schema.Columns["Depth"].ExtendedProperties["Width"]);
                    Assert.Equal(2, schema.Columns["Depth"].ExtendedProperties["Precision"]);
                    Assert.Equal(2, reader.FeatureCount);

                    Assert.True(reader.Read());
                    // The first feature's id is 1, read as a long.
                    Assert.Equal(1L, reader[reader.IdColumnIndex]);
                    Assert.Equal(20.0, ((SqlGeometry)reader[reader.GeometryColumnIndex]).STY.Value);
                    Assert.Equal("Boreholes", reader[reader.GetOrdinal("Layer")]);
                    Assert.Equal("Caf\u00e9", reader[reader.GetOrdinal("Text")]);
                    Assert.Equal(12.5, reader[reader.GetOrdinal("Depth")]);
                    // Rotation 30.0 comes from the LABEL style's a:30, not from a CSV column.
                    Assert.Equal(30.0, reader[reader.GetOrdinal("Rotation")]);

                    Assert.True(reader.Read());
                    Assert.True(reader.IsDBNull(reader.GetOrdinal("Text")));
                    Assert.Equal("PEN(c:#FF0000,w:0.35mm)", reader[reader.StyleColumnIndex]);
                    // The PEN style has no angle, so Rotation is null, while the style text itself
                    // is returned unchanged.
                    Assert.True(reader.IsDBNull(reader.GetOrdinal("Rotation")));
                    Assert.False(reader.Read());
                }
            }
            finally
            {
                directory.Delete(true);
            }
        }
    }
}
