using System.Data;
using System.IO;
using System.Linq;
using Cydaria.AGS.dictionary;
using Cydaria.AGS.excel;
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
            conversion.AddDictionary(new Dict { Version = Dict.VersionType.AGS4 });
            Assert.True(conversion.CreateAGSFile(output, false));

            AGSAnalyser again = AgsText.Store(output);
            Assert.Empty(again.ReturnErrors("site"));
            DataSet reread = again.GetSubmissionDataset("site");
            foreach (string group in new[] { "PROJ", "TRAN", "UNIT", "TYPE", "ABBR", "LOCA", "GEOL" })
                Assert.Equal(Rows(read.Tables[group]), Rows(reread.Tables[group]));
        }

        private static string[] Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).OrderBy(r => r).ToArray();
        }
    }
}
