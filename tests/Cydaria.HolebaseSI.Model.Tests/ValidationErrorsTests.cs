/*
 * A web validation response with one known and one unknown status is turned into the model's
 * validation errors. The test then checks the status and value of each error, looked up by
 * property name.
 */
using System.Collections.Generic;
using System.Linq;
using Cydaria.HoleBASESI.Web.Model.Validation;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Xunit;
using ValidationStatus = Cydaria.HolebaseSI.Model.Common.Validation.ValidationStatus;

namespace Cydaria.HolebaseSI.Model.Tests
{
    public class ValidationErrorsTests
    {
        // The web service's validation answer becomes the model's errors; a status the model does
        // not know counts as Critical.
        [Fact]
        public void WebValidationResponseBecomesErrorsWithUnknownStatusCritical()
        {
            var response = new ValidationResponse
            {
                Errors = new List<ValidationResponseEntry>
                {
                    new ValidationResponseEntry { Property = "Depth", Message = "Depth is deeper than the hole", Value = 12.5m, Status = "Warning" },
                    new ValidationResponseEntry { Property = "Name", Message = "Name is required", Status = "NoSuchStatus" }
                }
            };

            // The constructor converts each entry, and the indexer then gives that property's
            // entries.
            var errors = new ValidationErrors(response);

            // IsValid is false with one Warning and one Critical error. HasCriticalErrors holds
            // only because the unknown status became Critical.
            Assert.False(errors.IsValid);
            Assert.Equal(ValidationStatus.Warning, errors["Depth"].Single().Status);
            Assert.Equal(12.5m, errors["Depth"].Single().Value);
            Assert.Equal(ValidationStatus.Critical, errors["Name"].Single().Status);
            Assert.True(errors.HasCriticalErrors);
        }
    }
}
