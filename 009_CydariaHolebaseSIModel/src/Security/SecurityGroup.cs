using System;

namespace Cydaria.HolebaseSI.Model.Security
{
    /// <summary>
    /// Class representing a security group
    /// </summary>
    [Serializable]
    public class SecurityGroup : Entity
    {
        /// <summary>
        /// Name of the security group
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Description of the security group
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// Flag if the group is project specific
        /// </summary>
        public virtual bool ProjectSpecific { get; set; }

        /// <summary>
        /// Default c'tor
        /// </summary>
        public SecurityGroup()
        {
        }

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="name">Name of the security group</param>
        /// <param name="description">Description of the security group</param>
        /// <param name="projectSpecific">Flag if the group is project specific</param>
        public SecurityGroup(string name, string description, bool projectSpecific)
        {
            Name = name;
            Description = description;
            ProjectSpecific = projectSpecific;
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>Returns the Description</returns>
        public override string ToString()
        {
            // Returns null when Description is unset, so UI binding can show blank text.
            return this.Description;
        } 
    }
}
