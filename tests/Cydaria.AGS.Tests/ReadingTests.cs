/*
 * Reads AGS files built from text lines and checks what lands in each submission's DataSet and
 * DataAnalysis. The cases are version 4 groups, headings, units and types; version 2 and 3 files
 * matched to a dictionary by their PROJ_AGS text; and input taken from a stream. The remaining
 * cases are a malformed line, a cut quote, a missing TRAN group and a short type line. Several
 * tests call LoadFiles and then StoreFiles, so load errors can be checked before any row is
 * stored, and stored tables show which rows survived.
 */
using System.Data;
using System.IO;
using System.Linq;
using Cydaria.AGS.dictionary;
using Xunit;

namespace Cydaria.AGS.Tests
{
    public class ReadingTests
    {
        [Fact]
        public void Ags4FileIsReadIntoGroupsHeadingsUnitsAndData()
        {
            AGSAnalyser analyser = AgsText.Store(AgsText.Write(AgsText.SiteFile()));

            Assert.Empty(analyser.ReturnErrors("site"));
            DataSet data = analyser.GetSubmissionDataset("site");
            Assert.Equal("AGSv4", data.DataSetName);

            DataAnalysis analysis = analyser.Analysis;
            // SetProject chooses the submission that the later analysis calls answer for.
            analysis.SetProject("site");
            Assert.Subset(analysis.ReturnGroupNames(true).ToHashSet(), new[] { "PROJ", "LOCA", "GEOL" }.ToHashSet());
            Assert.Equal(new[] { "LOCA_ID", "GEOL_TOP", "GEOL_BASE", "GEOL_DESC" }, analysis.ReturnGroupHeadersNew(true, true, "GEOL"));
            Assert.Equal("m", analysis.ReturnUnit("GEOL_TOP"));
            Assert.Equal("2DP", analysis.ReturnType("GEOL_TOP"));
            // Rows are records and columns follow the heading order checked above. [1,3] is
            // therefore the second stratum's GEOL_DESC.
            string[,] strata = analysis.ReturnRecords("GEOL");
            Assert.Equal(3, strata.GetLength(0));
            Assert.Equal("Sand", strata[1, 3]);
        }

        /// <summary>
        /// Each PROJ_AGS text selects its own dictionary: "3" gives v3, "3.1 RTA" gives v3_1_RTA
        /// and "07/94" gives v2.
        /// </summary>
        [Theory]
        [InlineData("3", Dict.VersionType.v3)]
        [InlineData("3.1 RTA", Dict.VersionType.v3_1_RTA)]
        [InlineData("07/94", Dict.VersionType.v2)]
        public void Version2And3FilesAreReadIntoTheirGroupsWithTheirVersionsDictionary(string version, Dict.VersionType dictionary)
        {
            string path = AgsText.Write(AgsText.Group3("PROJ", "PROJ_ID,PROJ_NAME,PROJ_AGS", ",,", "P1,Test site," + version)
                .Concat(AgsText.Group3("UNIT", "UNIT_UNIT,UNIT_DESC", null, "m,metre"))
                .Concat(AgsText.Group3("HOLE", "HOLE_ID,HOLE_FDEP", ",m", "BH1,10.00", "BH2,12.50"))
                .Concat(AgsText.Group3("GEOL", "HOLE_ID,GEOL_TOP,GEOL_BASE,GEOL_DESC", ",m,m,", "BH1,0.00,1.20,Clay", "BH2,0.00,2.00,Gravel")));

            AGSAnalyser analyser = AgsText.Store(path);

            Assert.Empty(analyser.ReturnErrors("site"));
            DataAnalysis analysis = analyser.Analysis;
            analysis.SetProject("site");
            Assert.Equal(dictionary, analysis.Dictionary.Version);
            // Intersecting with the four names and sorting means extra groups and their order
            // don't affect the check.
            Assert.Equal(new[] { "GEOL", "HOLE", "PROJ", "UNIT" }, analysis.ReturnGroupNames(true).Intersect(new[] { "GEOL", "HOLE", "PROJ", "UNIT" }).OrderBy(g => g));
            // The stored GEOL table keeps the version 3 heading HOLE_ID; reading doesn't rename
            // it.
            Assert.Equal(new[] { "BH1|0.00|1.20|Clay", "BH2|0.00|2.00|Gravel" }, analyser.GetSubmissionDataset("site").Tables["GEOL"].Rows.Cast<DataRow>()
                .Select(r => r["HOLE_ID"] + "|" + r["GEOL_TOP"] + "|" + r["GEOL_BASE"] + "|" + r["GEOL_DESC"]));
        }

        [Fact]
        public void BadlyFormedLineIsReportedAndNotStored()
        {
            var lines = AgsText.SiteFile().ToList();
            // IndexOf needs the exact text of the Gravel DATA line, which Line builds the same way
            // the file does.
            int geolData = lines.IndexOf(AgsText.Line("DATA", "BH2,0.00,2.00,Gravel"));
            // The last field loses its quotes, which makes the line malformed.
            lines[geolData] = "\"DATA\",\"BH2\",\"0.00\",\"2.00\",Gravel";
            var analyser = new AGSAnalyser();
            analyser.CreateSubmission("site", true);
            analyser.LoadFiles(new[] { AgsText.Write(lines) }, "site");

            Assert.True(analyser.IsLoadErrors("site"));
            Information error = Assert.Single(analyser.ReturnLoadErrors("site"));
            Assert.Equal(46, error.MessageNumber);
            // LineNumber counts from 1 and the list index counts from 0, hence geolData + 1.
            Assert.Equal(geolData + 1, error.LineNumber);
            Assert.Equal("GEOL", error.GroupName);

            // StoreFiles still runs after the load error. GEOL keeps 2 of its 3 rows, so only the
            // malformed line is dropped.
            analyser.StoreFiles("site");
            Assert.Equal(2, analyser.GetSubmissionDataset("site").Tables["GEOL"].Rows.Count);
        }

        [Fact]
        public void FileWithoutTranGroupIsReportedAndStillReadAsVersion4()
        {
            // With TRAN left out, the file gives exactly one load error. It is still stored as
            // version 4 (DataSetName "AGSv4").
            string path = AgsText.Write(AgsText.Definitions(withTran: false).Concat(AgsText.Loca("BH1,CP,10.00")));
            var analyser = new AGSAnalyser();
            analyser.CreateSubmission("site");
            analyser.LoadFiles(new[] { path }, "site");

            Information error = Assert.Single(analyser.ReturnLoadErrors("site"));
            Assert.Equal("No TRAN group was found.", error.Message);
            analyser.StoreFiles("site");
            Assert.Equal("AGSv4", analyser.GetSubmissionDataset("site").DataSetName);
        }

        [Fact]
        public void Version3FileGivenAsAStreamIsReadWhole()
        {
            string path = AgsText.Write(AgsText.Group3("PROJ", "PROJ_ID,PROJ_NAME,PROJ_AGS", ",,", "P1,Test site,3.1")
                .Concat(AgsText.Group3("UNIT", "UNIT_UNIT,UNIT_DESC", null, "m,metre"))
                .Concat(AgsText.Group3("HOLE", "HOLE_ID,HOLE_FDEP", ",m", "BH1,10.00", "BH2,12.50")));
            var analyser = new AGSAnalyser();
            analyser.CreateSubmission("site", true);
            // The stream overload takes the streams and their file names side by side. The bytes
            // are read into a MemoryStream first.
            analyser.LoadFiles(new Stream[] { new MemoryStream(File.ReadAllBytes(path)) }, new[] { path }, "site");
            analyser.StoreFiles("site");

            Assert.Equal(new[] { "BH1", "BH2" }, analyser.GetSubmissionDataset("site").Tables["HOLE"].Rows.Cast<DataRow>().Select(r => (string)r["HOLE_ID"]));
        }

        [Fact]
        public void LineWithAQuoteErrorIsLeftOutButTheLinesAfterItAreStored()
        {
            var lines = AgsText.Group3("PROJ", "PROJ_ID,PROJ_NAME,PROJ_AGS", ",,", "P1,Test site,3.1")
                .Concat(AgsText.Group3("UNIT", "UNIT_UNIT,UNIT_DESC", null, "m,metre"))
                .Concat(AgsText.Group3("HOLE", "HOLE_ID,HOLE_FDEP", ",m", "BH1,10.00", "BH2,12.50", "BH3,11.00")).ToList();
            int bad = lines.IndexOf(AgsText.Line(null, "BH1,10.00"));
            // The line stops inside a quoted field, which is expected as error 10 at its 1-based
            // line.
            lines[bad] = "\"BH1\",\"10.00";
            var analyser = new AGSAnalyser();
            analyser.CreateSubmission("site", true);
            analyser.LoadFiles(new[] { AgsText.Write(lines) }, "site");

            Information error = Assert.Single(analyser.ReturnLoadErrors("site"));
            Assert.Equal((10, bad + 1), (error.MessageNumber, error.LineNumber));
            analyser.StoreFiles("site");
            // BH1 is dropped, but BH2 and BH3 after it are stored, so reading carries on past the
            // bad line.
            Assert.Equal(new[] { "BH2", "BH3" }, analyser.GetSubmissionDataset("site").Tables["HOLE"].Rows.Cast<DataRow>().Select(r => (string)r["HOLE_ID"]));
        }

        [Fact]
        public void GroupWithATypeLineShorterThanItsHeadingsIsReportedAndStored()
        {
            // SAMP has six headings but its type line lists only five types, while GEOL's type
            // line is complete.
            string path = AgsText.Write(AgsText.Definitions().Concat(AgsText.Loca("BH1,CP,10.00"))
                .Concat(AgsText.Group("GEOL", "LOCA_ID,GEOL_TOP,GEOL_BASE,GEOL_STAT", ",m,m,", "ID,2DP,2DP,X", "BH1,0.00,1.00,A"))
                .Concat(AgsText.Group("SAMP", "LOCA_ID,SAMP_TOP,SAMP_REF,SAMP_TYPE,SAMP_ID,GEOL_STAT", ",m,,,,", "ID,2DP,X,PA,ID", "BH1,1.00,1,CP,S1,A")));

            AGSAnalyser analyser = AgsText.Store(path);

            // Error 75 is expected for the short type line, yet the SAMP row S1 is still stored.
            Assert.Contains(analyser.ReturnErrors("site"), e => e.MessageNumber == 75);
            Assert.Equal(new[] { "S1" }, analyser.GetSubmissionDataset("site").Tables["SAMP"].Rows.Cast<DataRow>().Select(r => (string)r["SAMP_ID"]));
        }
    }
}
