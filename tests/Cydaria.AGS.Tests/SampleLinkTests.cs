/*
 * Reads version 4 files whose samples carry SAMP_LINK values. The links are stored as written,
 * whether they point at a location in the file, a missing one or nothing. The second test gives
 * TRAN a blank TRAN_DLIM and expects warning 112 when a link is present.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace Cydaria.AGS.Tests
{
    public class SampleLinkTests
    {
        // A sample's SAMP_LINK names the record it links to (group, then its key values); a link to
        // a location in the file is read and checked without a warning, one to a missing location
        // is warned of.
        [Fact]
        public void Ags4SamplesAreReadWithTheirLinksChecked()
        {
            // The three samples cover a link to BH1, which is in LOCA, an empty link, and a link
            // to BH9, which is not in LOCA.
            string path = AgsText.Write(AgsText.Definitions()
                .Concat(AgsText.Loca("BH1,CP,10.00"))
                .Concat(AgsText.Group("SAMP", "LOCA_ID,SAMP_TOP,SAMP_REF,SAMP_TYPE,SAMP_ID,SAMP_LINK", ",m,,,,", "ID,2DP,X,PA,ID,RL",
                    "BH1,1.00,1,CP,S1,LOCA|BH1", "BH1,2.00,2,CP,S2,", "BH1,3.00,3,CP,S3,LOCA|BH9")));

            AGSAnalyser analyser = AgsText.Store(path);

            DataTable samples = analyser.GetSubmissionDataset("site").Tables["SAMP"];
            // An empty link may read back as null, so ?? "" lets all three be compared as strings.
            Assert.Equal(new[] { "LOCA|BH1", "", "LOCA|BH9" }, samples.Rows.Cast<DataRow>().Select(r => r["SAMP_LINK"] as string ?? ""));
            // Only the BH9 link is warned of, and the empty link gives no warning.
            Information warning = Assert.Single(analyser.ReturnWarnings("site"));
            Assert.Equal((108, "SAMP"), (warning.MessageNumber, warning.GroupName));
        }

        [Fact]
        public void LinkInAFileWithABlankTranDelimiterIsWarnedOf()
        {
            // TRAN is written out here rather than taken from Definitions, so its TRAN_DLIM field
            // can be left blank.
            string path = AgsText.Write(AgsText.Definitions(withTran: false)
                .Concat(AgsText.Group("TRAN", "TRAN_ISNO,TRAN_DATE,TRAN_PROD,TRAN_STAT,TRAN_AGS,TRAN_DLIM,TRAN_RCON", ",yyyy-mm-dd,,,,,", "X,DT,X,X,X,X,X", "1,2024-01-02,Tests,Final,4.0,,+"))
                .Concat(AgsText.Loca("BH1,CP,10.00"))
                .Concat(AgsText.Group("SAMP", "LOCA_ID,SAMP_TOP,SAMP_REF,SAMP_TYPE,SAMP_ID,SAMP_LINK", ",m,,,,", "ID,2DP,X,PA,ID,RL", "BH1,1.00,1,CP,S1,LOCA|BH1")));

            AGSAnalyser analyser = AgsText.Store(path);

            // The sample is stored despite the warning.
            Assert.Single(analyser.GetSubmissionDataset("site").Tables["SAMP"].Rows.Cast<DataRow>());
            Information warning = Assert.Single(analyser.ReturnWarnings("site"));
            Assert.Equal((112, "SAMP"), (warning.MessageNumber, warning.GroupName));
        }
    }
}
