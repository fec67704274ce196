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
            string path = AgsText.Write(AgsText.Definitions()
                .Concat(AgsText.Loca("BH1,CP,10.00"))
                .Concat(AgsText.Group("SAMP", "LOCA_ID,SAMP_TOP,SAMP_REF,SAMP_TYPE,SAMP_ID,SAMP_LINK", ",m,,,,", "ID,2DP,X,PA,ID,RL",
                    "BH1,1.00,1,CP,S1,LOCA|BH1", "BH1,2.00,2,CP,S2,", "BH1,3.00,3,CP,S3,LOCA|BH9")));

            AGSAnalyser analyser = AgsText.Store(path);

            DataTable samples = analyser.GetSubmissionDataset("site").Tables["SAMP"];
            Assert.Equal(new[] { "LOCA|BH1", "", "LOCA|BH9" }, samples.Rows.Cast<DataRow>().Select(r => r["SAMP_LINK"] as string ?? ""));
            Information warning = Assert.Single(analyser.ReturnWarnings("site"));
            Assert.Equal((108, "SAMP"), (warning.MessageNumber, warning.GroupName));
        }
    }
}
