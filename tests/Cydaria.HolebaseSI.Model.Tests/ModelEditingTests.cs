using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Export.BGS.Form.Input;
using Cydaria.HolebaseSI.Model.Map;
using Xunit;

namespace Cydaria.HolebaseSI.Model.Tests
{
    public class ModelEditingTests
    {
        // The managers clone a saved search before running it; the copy must group the same way.
        [Fact]
        public void ClonedSearch_KeepsTheAggregateOfItsGroupings()
        {
            var search = new SearchDefinition(new EntityDefinition("Location"));
            search.Groupings.Add(new Grouping(new PropertyDefinition(new EntityDefinition("Location"), "Depth")) { Aggregate = Aggregate.Max, TreatPickListAs = TreatPickListAs.Value });

            var grouping = Assert.Single(((SearchDefinition)search.Clone()).Groupings);

            Assert.Equal(Aggregate.Max, grouping.Aggregate);
            Assert.Equal(TreatPickListAs.Value, grouping.TreatPickListAs);
        }

        // A number field the user never filled in gets the required-field error.
        [Fact]
        public void UnfilledNumberField_GivesTheRequiredFieldError()
        {
            Assert.Single(DynamicFormInputFactory.Create("number").Validate(null));
        }

        // A tooltip removed and then added back in the same edit is kept.
        [Fact]
        public void TooltipRemovedAndAddedBack_IsNotDeleted()
        {
            var toolTips = new WmsConnectionSimpleXmlToolTips(new WmsConnection(), new[] { new WmsConnectionSimpleXmlToolTip("depth") });

            toolTips.Remove(new WmsConnectionSimpleXmlToolTip("depth"));
            toolTips.Add(new WmsConnectionSimpleXmlToolTip("depth"));

            Assert.Empty(toolTips.ValuesToRemove);
            Assert.Empty(toolTips.ValuesToAdd);
        }

        // A timespan field's CLR type, long, is taken back as a timespan.
        [Fact]
        public void TimespanFieldsClrType_IsTakenBack()
        {
            var field = new PropertyDefinition(new EntityDefinition("Location"), "Duration") { NHibernateType = "timespan" };

            field.CLRType = field.CLRType;

            Assert.Equal("timespan", field.NHibernateType);
        }
    }
}
