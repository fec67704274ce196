/*
 * Writes AGS files and reads them back. A version 4 file that has been read and written again by
 * AGSConversion must give the same rows in each listed group. A version 3.1 file built line by
 * line with AGSExport must hold the HOLE rows it was given. Rows compares tables as sorted
 * strings, so row order never affects a match.
 */
using System.Data;
using System.IO;
using System.Linq;
using Cydaria.AGS.dictionary;
using Cydaria.AGS.excel;
using Cydaria.AGS.Export;
using Xunit;

namespace Cydaria.AGS.Tests
{
    public class WritingTests
    {
        [Fact]
        public void ReadFileWrittenBackOutReadsAgainToTheSameData()
        {
            DataSet read = AgsText.Store(AgsText.Write(AgsText.SiteFile())).GetSubmissionDataset("site");
            string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ags");

            var conversion = new AGSConversion(read);
            // The conversion is given an AGS4 dictionary before CreateAGSFile writes the file,
            // which must return true.
            conversion.AddDictionary(new Dict { Version = Dict.VersionType.AGS4 });
            Assert.True(conversion.CreateAGSFile(output, false));

            AGSAnalyser again = AgsText.Store(output);
            Assert.Empty(again.ReturnErrors("site"));
            DataSet reread = again.GetSubmissionDataset("site");
            foreach (string group in new[] { "PROJ", "TRAN", "UNIT", "TYPE", "ABBR", "LOCA", "GEOL" })
                Assert.Equal(Rows(read.Tables[group]), Rows(reread.Tables[group]));
        }

        [Fact]
        public void Version31ExportHoldsTheLocationRowsItWasGiven()
        {
            var export = new AGSExport();
            export.SpecifyGroup("PROJ", "PROJ_ID,PROJ_NAME", ",", ",");
            export.AddLine("PROJ", "P1,Test site", ",");
            export.SpecifyGroup("HOLE", "HOLE_ID,HOLE_TYPE,HOLE_FDEP", ",,m", ",");
            export.AddLine("HOLE", "BH1,CP,10.00", ",");
            export.AddLine("HOLE", "BH2,CP,12.50", ",");
            // Validate must return null for these two groups before CreateAGS is called.
            Assert.Null(export.Validate());
            string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ags");

            Assert.True(export.CreateAGS(output, false));

            DataSet written = AgsText.Store(output).GetSubmissionDataset("site");
            // PROJ was specified without a PROJ_AGS heading, yet the written file carries "3.1" in
            // it.
            Assert.Equal("3.1", written.Tables["PROJ"].Rows[0]["PROJ_AGS"]);
            // Sorting lets the HOLE rows match whatever order they were written in.
            Assert.Equal(new[] { "BH1|CP|10.00", "BH2|CP|12.50" }, written.Tables["HOLE"].Rows.Cast<DataRow>()
                .Select(r => r["HOLE_ID"] + "|" + r["HOLE_TYPE"] + "|" + r["HOLE_FDEP"]).OrderBy(r => r));
        }

        private static string[] Rows(DataTable table)
        {
            // Each row becomes its values joined by "|", and the strings are sorted. For example,
            // BH1, 0.00, 1.20, Clay becomes "BH1|0.00|1.20|Clay", so two tables match when they
            // hold the same rows in any order.
            return table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).OrderBy(r => r).ToArray();
        }
    }
}
