/*
 * Task result adding nothing to the inherited error and warning lists.
 */
using System;

namespace Cydaria.HolebaseSI.Model.TaskService.Results
{
    [Serializable]
    public class GenericTaskResult : AbstractTaskResults
    {
        public GenericTaskResult()
        {
        }
    }
}
