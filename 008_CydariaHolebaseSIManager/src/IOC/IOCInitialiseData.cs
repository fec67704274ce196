using System;
using Cydaria.HolebaseSI.Model;
using log4net;

namespace Cydaria.HolebaseSI.Manager.IOC
{
    /// <summary>
    /// Data class for Initialising IOC, Description, Period calcs etc.
    /// This class contains information on what happens when the Session is initialised
    /// e.g. should the lookup caches be built.
    /// </summary>
    [Serializable]
    public class IOCInitialiseData
    {
        public String Username { get; set; }
        public String Password { get; set; }
        public bool IsActiveDirectory { get; set; }
        public bool PerformLogin { get; set; }
        public bool PerformUpgradeCheck { get; set; }
        public bool PerformCompatibilityCheck { get; set; }

        /// <summary>
        /// Only the parameterless constructor defaults this to None; the other overloads store
        /// whatever the caller passes.
        /// </summary>
        public IOCInitialiseOptions Option { get; set; }
        public bool UsingExistingConnectionIfAvalible { get; set; }

        /// <summary>
        /// This User data can be used for any bespoke start the user needs to do,
        /// This will be abstracted to the base data class and passed to the log in event
        /// so the user can action the datatype as required
        /// </summary>
        public object StartUpDataClass { get; set; }

        public System.IO.FileInfo ComponentImport { get; set; }

        //This will be used for the ocnnection name to retrieve the correct connection string
        //e.g. Console will want to use the default connection in the config file, not a log in connection.
        public string DatabaseConnectionName { get; set; }

        public string DBSAUsername { get; set; }
        public string DBSAPassword { get; set; }

        public Guid InstanceId { get; set; }
        public bool IsSteamPowered { get; set; }

        public String ConfigPackName { get; set; }

        /// <summary>
        /// Defaults are no login, upgrade check on, compatibility check off and Option None.
        /// Connection name, credentials and start-up data stay null until assigned.
        /// </summary>
        public IOCInitialiseData()
        {
            Option = IOCInitialiseOptions.None;
            PerformLogin = false;
            IsActiveDirectory = false;
            PerformUpgradeCheck = true;
            PerformCompatibilityCheck = false;
        }


        /// <summary>
        /// Create Constructor with various params.
        /// </summary>
        /// <param name="databaseConnectionName">connection name</param>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="windowsAuthentication">Whether to use Windows authentication</param>
        /// <param name="option">option</param>
        /// <param name="startUpDataClass">gen object</param>
        public IOCInitialiseData(string databaseConnectionName, string username, string password, bool windowsAuthentication, IOCInitialiseOptions option, object startUpDataClass)
        {
            this.DatabaseConnectionName = databaseConnectionName;
            this.Username = username;
            this.Password = password;
            // The windowsAuthentication argument is stored as IsActiveDirectory.
            this.IsActiveDirectory = windowsAuthentication;
            this.Option = option;
            // Every parameterised constructor forces PerformLogin to true; only the parameterless
            // constructor leaves it false.
            this.PerformLogin = true;
            // This overload fixes the checks to the parameterless defaults; use the longer
            // overload to choose them.
            this.PerformUpgradeCheck = true;
            this.PerformCompatibilityCheck = false;
            this.StartUpDataClass = startUpDataClass;
        }

        /// <summary>
        /// Create Constructor with various params.
        /// </summary>
        /// <param name="databaseConnectionName">connection name</param>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="windowsAuthentication">Whether to use Windows authentication</param>
        /// <param name="option">option</param>
        /// <param name="performUpgradeCheck">Whether to perform an iteim upgrade check</param>
        /// <param name="performCompatibilityCheck">Whether to do an item compatibility check</param>
        /// <param name="startUpDataClass">gen object</param>
        public IOCInitialiseData(string databaseConnectionName, string username, string password, bool windowsAuthentication,
            IOCInitialiseOptions option, bool performUpgradeCheck, bool performCompatibilityCheck, object startUpDataClass)
        {
            // No constructor sets ComponentImport, UsingExistingConnectionIfAvalible, the DBSA
            // credentials, InstanceId, IsSteamPowered or ConfigPackName; they keep their type
            // defaults until assigned.
            this.DatabaseConnectionName = databaseConnectionName;
            this.Username = username;
            this.Password = password;
            this.IsActiveDirectory = windowsAuthentication;
            this.Option = option;
            this.PerformLogin = true;
            // Unlike the shorter overload, both check flags come from the caller here.
            this.PerformUpgradeCheck = performUpgradeCheck;
            this.PerformCompatibilityCheck = performCompatibilityCheck;
            this.StartUpDataClass = startUpDataClass;
        }
    }
}
