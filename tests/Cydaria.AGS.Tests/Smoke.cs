using System.Data;
using System.IO;
using Cydaria.AGS;
using Xunit;
using Xunit.Abstractions;

namespace Cydaria.AGS.Tests
{
    public class Smoke
    {
        private readonly ITestOutputHelper _out;
        public Smoke(ITestOutputHelper o) { _out = o; }

        [Fact]
        public void ReadAgs4()
        {
            string path = Path.Combine(Path.GetTempPath(), "smoke.ags");
            File.WriteAllText(path, string.Join("\r\n", new[] {
"\"GROUP\",\"PROJ\"", "\"HEADING\",\"PROJ_ID\",\"PROJ_NAME\"", "\"UNIT\",\"\",\"\"", "\"TYPE\",\"ID\",\"X\"", "\"DATA\",\"P1\",\"Test\"", "",
"\"GROUP\",\"TRAN\"", "\"HEADING\",\"TRAN_ISNO\",\"TRAN_DATE\",\"TRAN_PROD\",\"TRAN_STAT\",\"TRAN_AGS\",\"TRAN_DLIM\",\"TRAN_RCON\"", "\"UNIT\",\"\",\"yyyy-mm-dd\",\"\",\"\",\"\",\"\",\"\"", "\"TYPE\",\"X\",\"DT\",\"X\",\"X\",\"X\",\"X\",\"X\"", "\"DATA\",\"1\",\"2024-01-02\",\"me\",\"Final\",\"4.0\",\"|\",\"+\"", "",
"\"GROUP\",\"UNIT\"", "\"HEADING\",\"UNIT_UNIT\",\"UNIT_DESC\"", "\"UNIT\",\"\",\"\"", "\"TYPE\",\"X\",\"X\"", "\"DATA\",\"m\",\"metre\"", "\"DATA\",\"yyyy-mm-dd\",\"date\"", "",
"\"GROUP\",\"TYPE\"", "\"HEADING\",\"TYPE_TYPE\",\"TYPE_DESC\"", "\"UNIT\",\"\",\"\"", "\"TYPE\",\"X\",\"X\"", "\"DATA\",\"ID\",\"id\"", "\"DATA\",\"X\",\"text\"", "\"DATA\",\"DT\",\"date\"", "\"DATA\",\"2DP\",\"2dp\"", "\"DATA\",\"PA\",\"pa\"", "",
"\"GROUP\",\"ABBR\"", "\"HEADING\",\"ABBR_HDNG\",\"ABBR_CODE\",\"ABBR_DESC\"", "\"UNIT\",\"\",\"\",\"\"", "\"TYPE\",\"X\",\"X\",\"X\"", "\"DATA\",\"LOCA_TYPE\",\"CP\",\"Cable percussion\"", "",
"\"GROUP\",\"LOCA\"", "\"HEADING\",\"LOCA_ID\",\"LOCA_TYPE\",\"LOCA_FDEP\"", "\"UNIT\",\"\",\"\",\"m\"", "\"TYPE\",\"ID\",\"PA\",\"2DP\"", "\"DATA\",\"BH1\",\"CP\",\"10.00\"", "\"DATA\",\"BH2\",\"CP\",\"12.50\"", "",
"\"GROUP\",\"GEOL\"", "\"HEADING\",\"LOCA_ID\",\"GEOL_TOP\",\"GEOL_BASE\",\"GEOL_DESC\"", "\"UNIT\",\"\",\"m\",\"m\",\"\"", "\"TYPE\",\"ID\",\"2DP\",\"2DP\",\"X\"", "\"DATA\",\"BH1\",\"0.00\",\"1.20\",\"Clay\"", "\"DATA\",\"BH1\",\"1.20\",\"3.00\",\"Sand\"", "\"DATA\",\"BH2\",\"0.00\",\"2.00\",\"Gravel\"", ""}));
            var a = new AGSAnalyser();
            a.CreateSubmission("s", true);
            a.LoadFiles(new[] { path }, "s");
            a.StoreFiles("s");
            foreach (var e in a.ReturnErrorsWarnings("s")) _out.WriteLine(e.ToString());
            var ds = a.GetSubmissionDataset("s");
            foreach (DataTable t in ds.Tables) _out.WriteLine(t.TableName + " " + t.Rows.Count);
            a.Analysis.SetProject("s");
            new SaveAGS(a.Analysis).Save(false, path + ".out", false, 4.0);
            _out.WriteLine(File.ReadAllText(path + ".out"));
        }
    }
}
