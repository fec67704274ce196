/*
 * Checks the comparison of two stored submissions and the analysis queries on one of them.
 * Submissions are stored under project names, and one of them may be passed to Store to share a
 * single analyser. SetProject chooses the baseline, and then Compare, the record counts and the
 * header lookups all read from that project. Differences come back as CompareInfo objects that
 * SaveMessages writes to a text report. The last test edits a versioned Dict directly.
 */
using System.IO;
using System.Linq;
using Cydaria.AGS.dictionary;
using Xunit;

namespace Cydaria.AGS.Tests
{
    public class ComparisonTests
    {
        [Fact]
        public void TwoFilesAreComparedRowByRow()
        {
            // The first submission is the shared site file. Its GEOL rows include BH1 0.00–1.20,
            // BH1 1.20–3.00 and BH2 0.00–2.00.
            AGSAnalyser analyser = AgsText.Store(AgsText.Write(AgsText.SiteFile()), "first");
            // Passing the analyser stores the second file beside the first, under "second", so
            // that Compare can find it.
            AgsText.Store(AgsText.Write(AgsText.Definitions()
                .Concat(AgsText.Loca("BH1,CP,10.00", "BH2,CP,12.50"))
                .Concat(AgsText.Geol("BH1,0.00,1.20,Silty clay", "BH1,1.20,3.00,Sand", "BH1,3.00,5.00,Rock"))), "second", analyser);

            // The project set here is the side that Compare measures the named project against.
            analyser.Analysis.SetProject("first");
            CompareInfo[] differences = analyser.Analysis.Compare("second").Cast<CompareInfo>().ToArray();

            // LOCA is the same in both files, so only GEOL rows differ.
            Assert.All(differences, d => Assert.Equal("GEOL", d.GroupName));
            // Each entry is its message number followed by its key. BH2 0.00–2.00 is only in the
            // first file, BH1 3.00–5.00 is only in the second, and BH1 0.00–1.20 is keyed in both,
            // so it differs in a non-key value. Every key pair ends with a space.
            Assert.Equal(new[] {
                "1 [LOCA_ID:BH1] [GEOL_TOP:0.00] [GEOL_BASE:1.20] ",
                "2 [LOCA_ID:BH2] [GEOL_TOP:0.00] [GEOL_BASE:2.00] ",
                "3 [LOCA_ID:BH1] [GEOL_TOP:3.00] [GEOL_BASE:5.00] " }, differences.Select(d => d.MessageNumber + " " + d.ExtraMessage));
        }

        [Fact]
        public void ComparisonReportHoldsEachDifferenceWithItsText()
        {
            AGSAnalyser analyser = AgsText.Store(AgsText.Write(AgsText.SiteFile()), "first");
            // The second file has only BH1 in LOCA and no GEOL, so BH2 and every GEOL row of the
            // first file are missing from it.
            AgsText.Store(AgsText.Write(AgsText.Definitions().Concat(AgsText.Loca("BH1,CP,10.00"))), "second", analyser);
            analyser.Analysis.SetProject("first");
            CompareInfo[] differences = analyser.Analysis.Compare("second").Cast<CompareInfo>().ToArray();
            string report = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");

            // The report takes each side's name and submission files along with the differences,
            // so it can show what was compared.
            var save = new SaveMessages(SaveMessages.MessageType.Compare, "first", analyser.ReturnSubmissionFiles("first"),
                "second", analyser.ReturnSubmissionFiles("second"), differences);
            save.Save(false, report);

            Assert.True(save.Result());
            string text = File.ReadAllText(report);
            // The double space comes from ExtraMessage's trailing space, which sits before the
            // text that follows.
            Assert.Contains("Record [LOCA_ID:BH2]  is in the first submission but not in the second.", text);
            Assert.Contains("Record [LOCA_ID:BH1] [GEOL_TOP:1.20] [GEOL_BASE:3.00]  is in the first submission but not in the second.", text);
            // A difference's ToString ends with its message text after a "~Message: " marker.
            Assert.EndsWith("~Message: Record [LOCA_ID:BH2]  is in the first submission but not in the second.", differences.Single(d => d.GroupName == "LOCA").ToString());
        }

        [Fact]
        public void SubmissionIsAnalysedByGroupAndHeading()
        {
            AGSAnalyser analyser = AgsText.Store(AgsText.Write(AgsText.SiteFile()));
            DataAnalysis analysis = analyser.Analysis;
            analysis.SetProject("site");

            Assert.Equal(Dict.VersionType.v4, analysis.Dictionary.Version);
            // The site file holds three GEOL rows, and the filter below matches the two that
            // belong to BH1.
            Assert.Equal(3, analysis.TotalRecords("GEOL"));
            Assert.Equal(2, analysis.TotalSpecificRecords("GEOL", "LOCA_ID = 'BH1'"));
            Assert.Equal(new[] { "BH1", "BH2" }, analysis.ReturnDistinctColumnRecords("GEOL", "LOCA_ID"));
            // The header data comes from the dictionary, not from the file, so description, status
            // and unit are the dictionary's values for GEOL_TOP.
            Header top = analysis.ReturnGroupHeadersInfo(true, true, "GEOL").Single(h => h.Heading == "GEOL_TOP");
            Assert.Equal("Depth to the top of the stratum", top.Description);
            Assert.Equal("KEY", top.Status);
            Assert.Equal("m", top.Unit);
        }

        // Renaming a group in one version of the dictionary moves that version's headers to the new
        // name and leaves the same group's headers in other versions where they were
        [Fact]
        public void GroupRenamedInOneVersionKeepsTheHeadersOfOtherVersions()
        {
            var dictionary = new Dict { Version = Dict.VersionType.v4 };
            // The count is taken from a separate v3_1 dictionary before the edit, so it reflects
            // the headers as they stood without the rename.
            int version3Headers = new Dict { Version = Dict.VersionType.v3_1 }.ReturnHeaders("GEOL").Length;

            dictionary.EditGroup("GEOL", "STRA", "Strata", "LOCA");

            // After the rename, the v4 dictionary finds GEOL_TOP under STRA.
            Assert.Contains(dictionary.ReturnHeaders("STRA"), h => h.Heading == "GEOL_TOP");
            dictionary.Version = Dict.VersionType.v3_1;
            Assert.Equal(version3Headers, dictionary.ReturnHeaders("GEOL").Length);
            // This guards against the check above passing vacuously with zero headers on both
            // sides.
            Assert.NotEqual(0, version3Headers);
        }
    }
}
