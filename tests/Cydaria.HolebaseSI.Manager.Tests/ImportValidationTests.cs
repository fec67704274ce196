using System;
using System.Data;
using System.IO;
using System.Xml;
using Cydaria.HolebaseSI.Manager.Import.Mapping;
using Cydaria.HolebaseSI.Manager.Import.Validation;
using Cydaria.HolebaseSI.Manager.Import.Validation.AGS;
using Cydaria.HolebaseSI.Manager.Import.Validation.CSV;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.XMLMapping;
using Cydaria.HolebaseSI.Model.Import.Validation;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// What the import's validation makes of a CSV file's headings and values before anything is
    /// imported.
    /// </summary>
    public class ImportValidationTests
    {
        public ImportValidationTests()
        {
            Start.Initialise();
        }

        // A heading line written "LocationID, Remarks" names the second column " Remarks"; with a
        // remark on a middle row only, the mapping check (UserDefinedValidator) looks into that
        // column and reports it as unmapped instead of failing the whole validation
        [Fact]
        public void AColumnWhoseHeadingStartsWithASpaceIsCheckedForValues()
        {
            StartRecording(new InMemorySqlManager(), audit: false);
            var xml = new XmlDocument();
            xml.LoadXml("<mapping><input group=\"LocationDetails\"><output group=\"LocationDetails\"><row>"
                + "<field mode=\"Copy\" source=\"LocationID\" destination=\"LocationID\" key=\"true\"/>"
                + "</row></output></input></mapping>");
            var mapping = new XMLMappingDefinition { Populated = true };
            ServiceLocator.CPM.XMLMapping.XMLToCPM(mapping, xml);
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string path = Path.Combine(directory, "LocationDetails.csv");
            File.WriteAllText(path, "LocationID, Remarks\r\nBH1,\r\nBH2,Dry\r\nBH3,\r\n");

            ValidationResult result;
            Assert.True(new CsvValidator(path).IsValid(out result));
            new UserDefinedValidator(mapping).Validate(ref result);

            Assert.Equal(" Remarks", Assert.Single(result.MissingColumns).Column);
        }

        // A duration in a CSV file that none of the accepted formats reads is refused, as a bad
        // number or date is, instead of being taken as no value
        [Fact]
        public void ACsvDurationThatNoFormatReadsIsRefused()
        {
            StartRecording(new InMemorySqlManager(), audit: false);
            PropertyDefinition duration = PropertyDefinition.NewPropertyTimeSpan(new EntityDefinition("LocationDetails"), "Duration");
            object value;

            Assert.False(new CsvModelValueConverter().TryConvertToModelType(duration, "soon", out value));
        }

        // A yes/no field in an AGS file holding text that is neither yes nor no is refused, as a bad
        // number is, while a blank one is still taken as no value
        [Fact]
        public void AnAgsYesNoValueThatIsNeitherIsRefused()
        {
            PropertyDefinition dry = PropertyDefinition.NewPropertyBoolean(new EntityDefinition("LocationDetails"), "Dry");
            var data = new DataSet();
            data.Tables.Add("UNITS_STORE");
            var converter = new AgsModelValueConverter(data, new Mappings());
            object value;

            Assert.False(converter.TryConvertToModelType(dry, "maybe", out value));
            Assert.True(converter.TryConvertToModelType(dry, "", out value));
            Assert.Null(value);
        }
    }
}
