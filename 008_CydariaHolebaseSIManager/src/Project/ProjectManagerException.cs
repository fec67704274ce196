/*
 * Exception for project-manager failures such as a missing project, property or units pick-list
 * group, or a non-unique value. Each instance stores its ErrorType and logs the type and message
 * to the global logger when constructed.
 */
namespace Cydaria.HolebaseSI.Manager.Project
{
    using System;
    
    public class ProjectManagerException : Common.Exceptions.HBBaseException
    {
        public enum ErrorType
        {
            NullProject,
            NullProperty,
            NotUnique,
            Other,
            NullUnitsPickListGroup
        }

        public ProjectManagerException.ErrorType Error { get; set; }

        public ProjectManagerException(ProjectManagerException.ErrorType error, String message)
            : base(message)
        {
            this.Error = error;

            IOC.ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }
}
