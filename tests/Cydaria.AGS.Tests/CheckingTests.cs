/*
 * Checks that an AGS file is validated against its dictionary, its type and unit definitions and
 * its parent groups. Each test writes a small file with the AgsText helpers, loads it through
 * AgsText.Store, and reads the results back by message number. Results come back as errors, as
 * warnings, or as a text report. Two of the tests define a user group through DICT rows.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Cydaria.AGS.Tests
{
    public class CheckingTests
    {
        [Fact]
        public void FileIsCheckedAgainstTheDictionaryAndItsDefinitionGroups()
        {
            // Several problems are planted at once. 'km' is not in UNIT, 'XX' is not an allowed
            // LOCA_TYPE, 'abc' sits under a 2DP heading, and the GEOL row for BH9 has no LOCA
            // parent.
            string path = AgsText.Write(AgsText.Definitions()
                .Concat(AgsText.Group("LOCA", "LOCA_ID,LOCA_TYPE,LOCA_FDEP", ",,km", "ID,PA,2DP", "BH1,XX,10.00", "BH1,CP,12.50"))
                .Concat(AgsText.Group("GEOL", "LOCA_ID,GEOL_TOP,GEOL_BASE,GEOL_DESC", ",m,m,", "ID,2DP,3DP,X", "BH1,abc,1.20,Clay", "BH9,0.00,2.00,Gravel")));

            AGSAnalyser analyser = AgsText.Store(path);

            Information[] errors = analyser.ReturnErrors("site");
            // The distinct, sorted set must match exactly, so any message number that is added or
            // lost fails the test, not only the four checked below.
            Assert.Equal(new[] { 27, 30, 31, 32, 60, 66 }, errors.Select(e => e.MessageNumber).Distinct().OrderBy(n => n));
            Assert.Contains(errors, e => e.MessageNumber == 31 && e.Message == "Unit 'km' is not defined in the UNIT group.");
            Assert.Contains(errors, e => e.MessageNumber == 30 && e.GroupName == "LOCA" && e.Message.Contains("'XX' under header LOCA_TYPE"));
            // The parent failure names the orphan row through its key as [heading:value] pairs in
            // ExtraMessage.
            Assert.Contains(errors, e => e.MessageNumber == 32 && e.GroupName == "GEOL" && e.ExtraMessage.Contains("[LOCA_ID:BH9]"));
            // A non-numeric value under a 2DP heading is an error 60, while the next test shows
            // that a number with too many places raises 60 only as a warning.
            Assert.Contains(errors, e => e.MessageNumber == 60 && e.ExtraMessage == "abc");
        }

        [Fact]
        public void ValueWithMoreDecimalPlacesThanItsTypeIsOnlyAWarning()
        {
            string path = AgsText.Write(AgsText.Definitions().Concat(AgsText.Loca("BH1,CP,10.125")));

            AGSAnalyser analyser = AgsText.Store(path);

            // 10.125 under 2DP has three places against two, and nothing else in the file fails.
            Assert.Empty(analyser.ReturnErrors("site"));
            Information warning = Assert.Single(analyser.ReturnWarnings("site"));
            Assert.Equal(60, warning.MessageNumber);
            Assert.Equal("10.125", warning.ExtraMessage);
        }

        [Fact]
        public void ErrorReportHoldsEachMessageTextUnderItsHeading()
        {
            string path = AgsText.Write(AgsText.Definitions()
                .Concat(AgsText.Group("LOCA", "LOCA_ID,LOCA_TYPE,LOCA_FDEP", ",,km", "ID,PA,2DP", "BH1,CP,10.125")));
            AGSAnalyser analyser = AgsText.Store(path);
            string report = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");

            analyser.CreateErrorReport("site", report);

            string text = File.ReadAllText(report);
            // All three IndexOf results must be positive, so the check fails if any text is
            // missing (-1). It also fails if the warning opens the file, because the report starts
            // with the file's path.
            int warning = text.IndexOf("Value '10.125' does not match the data type of its heading.");
            int errors = text.IndexOf("Integrity Errors");
            int error = text.IndexOf("Unit 'km' is not defined in the UNIT group.");
            Assert.Contains(path, text);
            // The whole report is passed as the failure message so that a misordered report can be
            // read in the test output.
            Assert.True(0 < warning && warning < errors && errors < error, text);
        }

        [Fact]
        public void UserGroupDefinedInDictIsStoredWithItsParent()
        {
            // The DICT rows declare WELL with LOCA as its parent and give it two KEY headings.
            // WELL's BH2 row has no matching LOCA row.
            string path = AgsText.Write(AgsText.Definitions()
                .Concat(AgsText.Group("DICT", "DICT_TYPE,DICT_GRP,DICT_HDNG,DICT_STAT,DICT_DTYP,DICT_DESC,DICT_UNIT,DICT_EXMP,DICT_PGRP", ",,,,,,,,", "PA,X,X,PA,PT,X,PU,X,X",
                    "GROUP,WELL,,,,Well readings,,,LOCA", "HEADING,WELL,LOCA_ID,KEY,ID,Location,,,", "HEADING,WELL,WELL_DPTH,KEY,2DP,Depth to water,m,,"))
                .Concat(AgsText.Loca("BH1,CP,10.00"))
                .Concat(AgsText.Group("WELL", "LOCA_ID,WELL_DPTH", ",m", "ID,2DP", "BH1,3.40", "BH2,1.10")));

            AGSAnalyser analyser = AgsText.Store(path);

            // Both WELL rows are stored even though BH2 fails its parent check, so the check
            // reports the row without dropping it.
            Assert.Equal(2, analyser.GetSubmissionDataset("site").Tables["WELL"].Rows.Count);
            Information error = Assert.Single(analyser.ReturnErrors("site"));
            Assert.Equal(32, error.MessageNumber);
            Assert.Contains("[LOCA_ID:BH2]", error.ExtraMessage);
        }

        [Fact]
        public void BlankValueUnderARequiredDictHeadingIsAnError()
        {
            // WELL_REM is REQUIRED, and the second WELL row leaves it blank. The two rows share
            // BH1 but differ in WELL_DPTH, so their keys do not clash.
            string path = AgsText.Write(AgsText.Definitions()
                .Concat(AgsText.Group("DICT", "DICT_TYPE,DICT_GRP,DICT_HDNG,DICT_STAT,DICT_DTYP,DICT_DESC,DICT_UNIT,DICT_EXMP,DICT_PGRP", ",,,,,,,,", "PA,X,X,PA,PT,X,PU,X,X",
                    "GROUP,WELL,,,,Well readings,,,LOCA", "HEADING,WELL,LOCA_ID,KEY,ID,Location,,,", "HEADING,WELL,WELL_DPTH,KEY,2DP,Depth to water,m,,",
                    "HEADING,WELL,WELL_REM,REQUIRED,X,Remarks,,,"))
                .Concat(AgsText.Loca("BH1,CP,10.00"))
                .Concat(AgsText.Group("WELL", "LOCA_ID,WELL_DPTH,WELL_REM", ",m,", "ID,2DP,X", "BH1,3.40,Dry", "BH1,1.10,")));

            AGSAnalyser analyser = AgsText.Store(path);

            // Only one error is raised: the blank REQUIRED value, reported against WELL and not
            // LOCA.
            Information error = Assert.Single(analyser.ReturnErrors("site"));
            Assert.Equal(70, error.MessageNumber);
            Assert.Equal("WELL", error.GroupName);
        }
    }
}
