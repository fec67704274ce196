using System;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.TaskService.Options;

namespace Cydaria.HolebaseSI.Manager.TaskService.Options.Validation
{
    /// <summary>
    /// Interface for a task options validator -  used to validate a given set of options before submitting a new task
    /// </summary>
    public interface ITaskOptionsValidator
    {
        /// <summary>
        /// Validate against a set of given task options
        /// </summary>
        /// <param name="projectId">The id of the project</param>
        /// <param name="options">The options to validate</param>
        /// <returns>A list of validation results. Empty if none found</returns>
        ValidationErrors Validate(Guid projectId, ITaskOptions options);
    }

    /// <summary>
    /// Typed counterpart of the non-generic validator, taking a specific options type so
    /// implementations need not cast.
    /// </summary>
    public interface ITaskOptionsValidator<T> where T : ITaskOptions
    {
        ValidationErrors Validate(Guid projectId, T options);
    }
}
