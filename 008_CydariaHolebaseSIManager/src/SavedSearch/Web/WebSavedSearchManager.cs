/*
 * Loads the current project's saved searches from the web query handler and converts each returned
 * DTO into a SearchDefinition. Both loaders read the current project id through .Value, so they
 * throw if no project is set. A DTO whose conversion reports validation errors is not returned;
 * its messages are joined, one per tab-indented line, into a single error log entry.
 */
using Cydaria.HoleBASESI.Web.Model.Validation;
using Cydaria.HoleBASESI.Web.SDK.Query.Handlers;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.DTO;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Searching;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cydaria.HolebaseSI.Manager.SavedSearch.Web
{
    public class WebSavedSearchManager : SavedSearchManager
    {
        public override async Task<List<SearchDefinition>> LoadSearchDefinitionsAsync()
        {
            var webManager = new SavedSearchQueryHandler();

            var dtos = await webManager.GetSavedSearchesAsync(ServiceLocator.Manager.Project.CurrentProjectID.Value);

            List<SearchDefinition> result = new List<SearchDefinition>();

            // Invalid searches are skipped rather than failing the whole list, so the result can
            // hold fewer entries than were fetched.
            foreach (var dto in dtos)
            {
                //Convert
                var searchDefinition = DTOConverter.FromDTO(dto, out ValidationResponse validation);

                if (validation.Errors.Count > 0)
                {
                    string message = "One or more errors whilst retrieving SearchDefinition: ";

                    foreach (var error in validation.Errors)
                    {
                        // Two errors give the heading followed by two lines, each starting with a
                        // tab.
                        message += Environment.NewLine + "\t" + error.Message;
                    }

                    Log.Error(message);
                }
                else
                {
                    result.Add(searchDefinition);
                }
            }

            return result;
        }

        public override async Task<SearchDefinition> LoadSearchDefinitionAsync(Guid id)
        {
            var webManager = new SavedSearchQueryHandler();
            var dto = await webManager.GetSavedSearchAsync(ServiceLocator.Manager.Project.CurrentProjectID.Value, id);
           
            //Convert
            var searchDefinition = DTOConverter.FromDTO(dto, out ValidationResponse validation);

            if (validation.Errors.Count > 0)
            {
                string message = string.Format("One or more errors whilst retrieving the SearchDefinition for Id '{0}': ", id);

                foreach (var error in validation.Errors)
                {
                    message += Environment.NewLine + "\t" + error.Message;
                }

                Log.Error(message);

                // On validation errors the caller gets null instead of a partly converted
                // definition.
                searchDefinition = null;
            }

            return searchDefinition;
        }
    }
}
