using System;

namespace Cydaria.HolebaseSI.Model.Security
{
    /// <summary>
    /// Class representing a user
    /// </summary>    
    [Serializable]
    public class HBUser : Entity
    {
        /// <summary>
        /// Title of the user
        /// </summary>    
        public virtual string Title { get; set; }

        /// <summary>
        /// First name of the user
        /// </summary>    
        public virtual string FirstName { get; set; }

        /// <summary>
        /// Last name of the user
        /// </summary>    
        public virtual string LastName { get; set; }

        /// <summary>
        /// Email of the user
        /// </summary>    
        public virtual string Email { get; set; }

        /// <summary>
        /// Telephone number of the user
        /// </summary>    
        public virtual string Telephone { get; set; }

        /// <summary>
        /// Mobile number of the user
        /// </summary>
        public virtual string Mobile { get; set; }

        /// <summary>
        /// Username of the user
        /// </summary>
        public virtual string Username { get; set; }

        /// <summary>
        /// Hash of the user password
        /// </summary>
        public virtual string PasswordHash { get; set; }

        /// <summary>
        /// Is tree view shows nodes with no data
        /// </summary>
        public virtual bool ShowEmptyTreeNodes { get; set; }

        /// <summary>
        /// Number of rows of grids
        /// </summary>
        public virtual int GridRowsCount { get; set; }

        /// <summary>
        /// Zoom level of maps
        /// </summary>
        public virtual int ZoomLevel { get; set; }

        /// <summary>
        /// Map latitude
        /// </summary>
        public virtual double Latitude { get; set; }

        /// <summary>
        /// Map longitude
        /// </summary>
        public virtual double Longitude { get; set; }

        /// <summary>
        /// Id of the default security group
        /// </summary>
        public virtual Guid DefaultSecurityGroup { get; set; }

        /// <summary>
        /// Flag if the user is currently active
        /// </summary>
        public virtual bool IsActive { get; set; }

        /// <summary>
        /// Indicates whether dropdowns and multi-selects should show lookup items in-use or not
        /// </summary>
        public virtual bool ShowInUsePicklists { get; set; }

        /// <summary>
        /// AtMis Username of the user
        /// </summary>
        public virtual string AtMisUsername { get; set; }

        /// <summary>
        /// AtMis Password of the user
        /// </summary>
        public virtual string AtMisPassword { get; set; }

        /// <summary>
        /// PLog Username of the user
        /// </summary>
        public virtual string PLogUsername { get; set; }

        /// <summary>
        /// PLog Password of the user
        /// </summary>
        public virtual string PLogPassword { get; set; }

        /// <summary>
        /// Default c'tor
        /// </summary>
        public HBUser()
        {
            // Only IsActive is set here; ShowEmptyTreeNodes stays false, unlike in the other
            // constructor.
            IsActive = true;
        }

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="username">Username of the user</param>
        /// <param name="passwordHash">Hash of the user password</param>
        public HBUser(string username, string passwordHash)
        {
            Username = username;
            PasswordHash = passwordHash;

            // Defaults new users to seeing empty tree nodes.
            ShowEmptyTreeNodes = true;
            IsActive = true;
            ShowInUsePicklists = false;
        }
    }
}
