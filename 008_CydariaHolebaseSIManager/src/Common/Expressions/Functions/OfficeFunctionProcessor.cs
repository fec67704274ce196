/*
 * Provides a getofficename expression function that maps a project id to the name of that
 * project's office. The function loads the project through the project manager and reads its
 * office id. It then loads the office record through the direct SQL manager and returns the
 * record's Name. Any missing link gives an empty string instead of an error.
 */
using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Dynamic;

namespace Cydaria.HolebaseSI.Manager.Common.Expressions.Functions
{
    public class OfficeFunctionProcessor : AbstractFunctionProcessor
    {
        public OfficeFunctionProcessor()
        {
            // The count of 1 is what GetExpectedParameterCount reports, and the name is lowercase
            // to match the lowercased lookup in Evaluate.
            FunctionParameterCountTable.Add("getofficename", 1);
            FunctionTable.Add("getofficename", GetOfficeName);
        }
        
        public object GetOfficeName(object[] parameters)
        {
            String officeName = String.Empty;

            if (parameters[0] != null && parameters[0] is Guid)
            {
                Guid uui_Project = (Guid)parameters[0];
                DynamicModel project = ServiceLocator.Manager.Project.GetProject(uui_Project);
                if (project != null)
                {
                    var officeDefinition = ServiceLocator.CPM.Model.GetEntity(ModelNames.Office.EntityName);
                    Guid? uui_Office = project.Get<Guid?>("uui_Office");

                    // A project without an office id, or an office that does not load, returns the
                    // empty string without logging.
                    if (uui_Office != null)
                    {
                        DynamicModel office = ServiceLocator.DirectSQLManager.Load(officeDefinition, uui_Office.Value);

                        if (office != null)
                        {
                            officeName = office.Get<String>("Name");
                        }
                    }
                }
                else
                {
                    Log.Error(String.Format("Can't get Office Name for Project with Id: {0} as unable to find Project.", uui_Project));
                }
            }
            else
            {
                Log.Error(String.Format("Parameter {0} is not a Guid.", parameters[0]));
            }

            return officeName;
        }
    }
}
