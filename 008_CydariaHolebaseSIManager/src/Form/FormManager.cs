/*
 * Loads one form's data for a given id. It builds a search over the form definition, restricts it
 * to rows whose identifier property equals the id, and adds a projection for each form field. It
 * then runs the search through the model manager.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using System;
using Cydaria.HolebaseSI.Model.Common.Searching;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Form;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;

namespace Cydaria.HolebaseSI.Manager.Form
{
    public sealed class FormManager
    {
        public FormManager()
        {

        }

        public CriteriaResult<object[]> Load(FormDefinition formDefinition, Guid id)
        {
            SearchDefinition search = new SearchDefinition(formDefinition)
            {
                FilterGroup = new FilterGroup()
            };

            // The identifier property is looked up from the form definition so the filter keys on
            // the right property.
            PropertyDefinition identifierPropertyDefinition = IOC.ServiceLocator.Manager.Model.GetIdentifierPropertyDefinition(formDefinition);

            search.FilterGroup.Filters.Add(new Filter(identifierPropertyDefinition, Operator.Equals, id));

            // Total, filtered and group counts come back with the data, and pick-list fields are
            // returned as values.
            Criteria criteria = new Criteria(search)
            {
                IncludeTotalCountCriteria = true,
                IncludeDataCriteria = true,
                IncludeFilteredCountCriteria = true,
                IncludeGroupCount = true,
                IncludeMainEntityId = false,
                TreatPickListAs = TreatPickListAs.Value
            };

            // Without these projections the criteria would select no form fields.
            foreach (FormFieldDefinition formFieldDefinition in formDefinition.FormFieldDefinitions)
            {
                criteria.Projections.Add(new Projection(formFieldDefinition));
            }

            return IOC.ServiceLocator.Manager.Model.Execute<object[]>(criteria);
        }
    }
}
