using System;

namespace Cydaria.HolebaseSI.Model.Security
{
    /// <summary>
    /// Class representing a security role
    /// </summary>
    [Serializable]
    public class SecurityRole : Entity
    {
        /// <summary>
        /// Name of the security role
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Description of the security role
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// Flag if the security role is project specific
        /// </summary>
        public virtual bool ProjectSpecific { get; set; }

        /// <summary>
        /// Default c'tor
        /// </summary>
        public SecurityRole()
        {
        }

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="name">Name of the security role</param>
        /// <param name="description">Description of the security role</param>
        /// <param name="projectSpecific">Flag if the role is project secific</param>
        public SecurityRole(string name, string description, bool projectSpecific)
        {
            Name = name;
            Description = description;
            ProjectSpecific = projectSpecific;
        }

        /// <summary>
        /// Fixed-id form, so well-known roles can have stable ids across databases.
        /// </summary>
        public SecurityRole(Guid id, string name, string description, bool projectSpecific)
        {
            Id = id;
            Name = name;
            Description = description;
            ProjectSpecific = projectSpecific;
        }


    }
}
