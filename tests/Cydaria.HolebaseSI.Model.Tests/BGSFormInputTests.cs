using System.Linq;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Export.BGS.Form.Input;
using Xunit;

namespace Cydaria.HolebaseSI.Model.Tests
{
    public class BGSFormInputTests
    {
        // The BGS export form builds each input from its type name and checks what the user typed.
        [Fact]
        public void InputsFromTheFormTypeNamesCheckTheValue()
        {
            DynamicFormInput number = DynamicFormInputFactory.Create("number");
            Assert.Empty(number.Validate("-12.5"));
            var error = Assert.Single(number.Validate("1e3"));
            Assert.Equal(ValidationStatus.Critical, error.Status);
            Assert.False(string.IsNullOrEmpty(error.Message));
            // An empty number fails both the required check and the number check.
            Assert.Equal(2, number.Validate("").Count());

            Assert.Single(DynamicFormInputFactory.Create("email").Validate(" "));
            Assert.Empty(DynamicFormInputFactory.Create("email").Validate("a@b.example"));
        }
    }
}
