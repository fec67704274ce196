/*
 * Stored marker tying a project to the user holding its import lock.
 */
using System;

namespace Cydaria.HolebaseSI.Model.Import
{
    public class ImportLock : Entity
    {
        // NH requires protected or public property setters.
        public virtual Guid? Project { get; protected set; }

        public virtual Guid? uui_User { get; protected set; }

        /// <summary>
        /// Parameterless constructor for the persistence mapper; code should use the constructor
        /// taking both ids.
        /// </summary>
        protected ImportLock() {}

        public ImportLock(Guid projectId, Guid userId)
        {
            Project = projectId;
            uui_User= userId;
        }
    }
}
