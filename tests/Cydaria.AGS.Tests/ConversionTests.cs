/*
 * Builds a version 3.1 AGS file from text, reads it, converts it to version 4 and reads the output
 * back. Both submissions, "ags3" and "ags4", live in one analyser, so each check names the one it
 * reads. The test requires HOLE rows to become LOCA rows, the CP abbreviation to follow its
 * renamed heading, and the one stratum without a base depth to be rejected.
 */
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Cydaria.AGS.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void Version31FileIsConvertedToVersion4()
        {
            string path = AgsText.Write(AgsText.Group3("PROJ", "PROJ_ID,PROJ_NAME,PROJ_AGS", ",,", "P1,Test site,3.1")
                .Concat(AgsText.Group3("UNIT", "UNIT_UNIT,UNIT_DESC", null, "m,metre"))
                .Concat(AgsText.Group3("ABBR", "ABBR_HDNG,ABBR_CODE,ABBR_DESC", null, "HOLE_TYPE,CP,Cable percussion"))
                .Concat(AgsText.Group3("HOLE", "HOLE_ID,HOLE_TYPE,HOLE_FDEP", ",,m", "BH1,CP,10.00", "BH2,CP,12.50"))
                .Concat(AgsText.Group3("GEOL", "HOLE_ID,GEOL_TOP,GEOL_BASE,GEOL_DESC", ",m,m,", "BH1,0.00,1.20,Clay", "BH1,1.20,,Sand", "BH2,0.00,2.00,Gravel")));
            AGSAnalyser analyser = AgsText.Store(path, "ags3");
            Assert.Empty(analyser.ReturnErrors("ags3"));
            Assert.Equal("AGSfile", analyser.GetSubmissionDataset("ags3").DataSetName);
            // A random temporary name keeps separate runs from writing to the same output file.
            string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ags");

            var rejected = analyser.ConvertSubmission("ags3", output);

            // The stratum without a base depth has no key in version 4, so it is reported, not converted.
            Assert.Single(rejected["GEOL"]["GEOL"]);
            // Passing analyser as the third argument loads the output beside "ags3" as a second
            // submission, "ags4".
            AgsText.Store(output, "ags4", analyser);
            Assert.Empty(analyser.ReturnErrors("ags4"));
            DataSet converted = analyser.GetSubmissionDataset("ags4");
            // HOLE_ID, HOLE_TYPE and HOLE_FDEP must arrive as LOCA_ID, LOCA_TYPE and LOCA_FDEP
            // with unchanged values.
            Assert.Equal(new[] { "BH1|CP|10.00", "BH2|CP|12.50" }, converted.Tables["LOCA"].Rows.Cast<DataRow>()
                .Select(r => r["LOCA_ID"] + "|" + r["LOCA_TYPE"] + "|" + r["LOCA_FDEP"]));
            // Sand, the stratum without GEOL_BASE, is missing, which leaves Clay and Gravel.
            Assert.Equal(new[] { "Clay", "Gravel" }, converted.Tables["GEOL"].Rows.Cast<DataRow>().Select(r => (string)r["GEOL_DESC"]));
            Assert.Equal("Cable percussion", converted.Tables["ABBR"].Select("ABBR_HDNG = 'LOCA_TYPE' AND ABBR_CODE = 'CP'").Single()["ABBR_DESC"]);
            Assert.Equal("4.0", converted.Tables["TRAN"].Rows[0]["TRAN_AGS"]);
        }
    }
}
