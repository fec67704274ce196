/*
 * Runs the stratum base-depth rule on a record, against a small model loaded into the in-memory
 * database. Also checks DataSetFunctionProcessor's parent lookup on two hand-built data sets. The
 * rule test swaps the project manager's current-project delegate for a stub. The field initialiser
 * saves the original before the constructor body runs, and Dispose, which xUnit calls after each
 * test, puts it back so no other test sees the stub.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cydaria.HolebaseSI.Manager.Common.Expressions.Functions;
using Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// The stratum depth rule as a save runs it on the in-memory database, and the parent lookup
    /// that import and export expressions call.
    /// </summary>
    public class DepthRuleAndParentLookupTests : IDisposable
    {
        private readonly Func<DynamicModel> _currentProject = ServiceLocator.Manager.Project.GetCurrentProject;

        public DepthRuleAndParentLookupTests()
        {
            Start.Initialise();
        }

        public void Dispose()
        {
            ServiceLocator.Manager.Project.GetCurrentProject = _currentProject;
        }

        // A stratum of a hole whose final depth is not entered yet (nothing stored for it) is not
        // reported as deeper than the hole
        [Fact]
        public void AStratumOfAHoleWithoutAFinalDepthIsNotReported()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            var location = new EntityDefinition("LocationDetails", "Location");
            var stratum = new EntityDefinition("StratumDetails", "Stratum");
            sql.Add(project, location, stratum);
            sql.Add(
                Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                Link(location, "uui_Project", project, isCollection: false),
                new PropertyDefinition(location, "FinalDepth") { Type = DataType.Decimal, Precision = 10, Scale = 2, DisplayType = DisplayType.Number },
                Link(stratum, "uui_LocationDetails", location, isCollection: false),
                new PropertyDefinition(stratum, "DepthTop") { Type = DataType.Decimal, Precision = 10, Scale = 2, DisplayType = DisplayType.Number },
                new PropertyDefinition(stratum, "DepthBase") { Type = DataType.Decimal, Precision = 10, Scale = 2, DisplayType = DisplayType.Number });
            ReadModel();
            ServiceLocator.Manager.Project.GetCurrentProject = () => new DynamicModel("Project", Guid.NewGuid());
            var layer = new DynamicModel("StratumDetails");
            layer["DepthTop"] = 0m;
            layer["DepthBase"] = 1.5m;
            // The parent id is newly made and no location record is stored under it, so the hole
            // has no FinalDepth value to set against the base of 1.5.
            layer["uui_LocationDetails"] = Guid.NewGuid();

            // Each record is paired with its own error collection, and the result is read back by
            // that same record.
            var result = new BaseDepthDoesNotExceedFinalDepthRule().Validate(new Dictionary<DynamicModel, ValidationErrors> { { layer, new ValidationErrors() } });

            Assert.False(result[layer].HasValidationErrors);
        }

        // A sample's parent hole is found by the key the sample holds, named as the sample names
        // it, when the searched set lacks the relation's last key column
        [Fact]
        public void AParentIsFoundByTheChildsKeyOnTheColumnsTheSearchedSetHolds()
        {
            var source = new DataSet();
            DataTable hole = source.Tables.Add("LOCA");
            hole.Columns.Add("LOCA_ID");
            hole.Columns.Add("LOCA_TYPE");
            DataTable sample = source.Tables.Add("SAMP");
            sample.Columns.Add("SAMP_LOCA");
            sample.Columns.Add("SAMP_LOCA_TYPE");
            // The relation joins on two column pairs: LOCA_ID with SAMP_LOCA, and LOCA_TYPE with
            // SAMP_LOCA_TYPE. The target LOCA table below has no LOCA_TYPE, so only the first pair
            // can match, using the sample's value BH1.
            source.Relations.Add(new DataRelation("LOCA_SAMP", new[] { hole.Columns["LOCA_ID"], hole.Columns["LOCA_TYPE"] }, new[] { sample.Columns["SAMP_LOCA"], sample.Columns["SAMP_LOCA_TYPE"] }, false));
            DataRow row = sample.Rows.Add("BH1", "CP");

            var target = new DataSet();
            DataTable holes = target.Tables.Add("LOCA");
            holes.Columns.Add("LOCA_ID");
            holes.Columns.Add("OBJECT_ID", typeof(Guid));
            Guid id = Guid.NewGuid();
            // BH2 is added first, so returning the first row instead of the matching one would
            // give the wrong id.
            holes.Rows.Add("BH2", Guid.NewGuid());
            holes.Rows.Add("BH1", id);

            // The arguments are the child row and the data set to search, and the expected result
            // is the OBJECT_ID stored on the BH1 row.
            Assert.Equal(id, new DataSetFunctionProcessor(source, target).GetParentId(new object[] { row, target }));
        }
    }
}
