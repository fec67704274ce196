using System;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Validation;

namespace Cydaria.HolebaseSI.Manager
{
    /// <summary>
    /// Workaround from NCalc to initialise the ServiceLocataor in a separate domain from where NCalc hbsi DLL is loaded.
    /// Allows the NCalc assembly to only load once instead of in AppDomain.
    /// This is only used in the webDAV plugin so ServiceLocator has been initialised within a AppDomain spun off in WebDAV
    /// The webdav plugin can then check the validation replaceing values with values from WebDAV 
    /// </summary>
    public class HBAppDomain : MarshalByRefObject
    {
        /// <summary>
        /// Recalculates every field for the given property inside this domain, opening the project
        /// first so the calculation runs against its data.
        /// </summary>
        public ValidationErrors GetValidationErrors(IOCInitialiseData initData, string configPath, Guid projectId, PropertyDefinition property)
        {
            // The config path and the IsSteamPowered flag are set before Initialise so
            // initialisation picks them up.
            ServiceLocator.DefaultConfigPath = configPath;
            ServiceLocator.IsSteamPowered = initData.IsSteamPowered;
            //Fail safe incase anything breaks
            var errors = new ValidationErrors();
            // The upgrade check is switched off for this domain; this changes the caller's
            // initData object as well.
            initData.PerformUpgradeCheck = false;
            try
            {
                // Initialise runs only on the first call in this domain; later calls reuse the
                // same ServiceLocator.
                if (!ServiceLocator.IsInitalised)
                {
                    ServiceLocator.Initialise(initData);
                }

                ServiceLocator.Manager.Project.OpenProject(projectId);
                errors = ServiceLocator.Manager.Model.RecalculateAllData(property);
            }
            catch (Exception ex)
            {
                Log.Error("Error getting validation errors via AppDomain", ex);
                // Any failure comes back as a single error entry rather than an exception, so the
                // caller in the other domain always gets a list.
                errors.Add(new ValidationError("Error running field calculation, please check the syntax", ValidationStatus.Error,ValidationSource.Rest));
            }
            return errors;
        }

        /// <summary>
        /// Runs one validation rule against the project; cancel is passed by ref so the rule's own
        /// cancel state reaches the caller across the domain boundary.
        /// </summary>
        public ValidationErrors CheckValidationRule(
            IOCInitialiseData initData
            , string configFilePath
            , Guid projectId
            , ValidationDefinition validationDefinition
            , ref bool cancel
            )
        {
            ServiceLocator.DefaultConfigPath = configFilePath;
            ServiceLocator.IsSteamPowered = initData.IsSteamPowered;
            //Fail safe incase anything breaks
            var errors = new ValidationErrors();
            initData.PerformUpgradeCheck = false;
            try
            {
                if (!ServiceLocator.IsInitalised)
                {
                    // A failed initialisation is logged and recorded, but execution still goes on
                    // to OpenProject; any exception that follows is caught below.
                    var iocStatus = ServiceLocator.Initialise(initData);
                    if (iocStatus != IOCStatus.Success)
                    {
                        Log.Error("Error running check validation rule via AppDomain, unable to initialise IOC : " + iocStatus.ToString());
                        errors.Add(new ValidationError("Error running check validation rule", ValidationStatus.Error, ValidationSource.Rest));
                    }
                }

                ServiceLocator.Manager.Project.OpenProject(projectId);
                // This assignment replaces the list, so an entry added after a failed initialise
                // is lost if the rule check returns.
                errors = ServiceLocator.Manager.Model.CheckValidationRule(validationDefinition, ref cancel);
            }
            catch (Exception ex)
            {
                Log.Error("Error running check validation rule via AppDomain", ex);
                errors.Add(new ValidationError("Error running check validation rule", ValidationStatus.Error, ValidationSource.Rest));
            }
            return errors;
        }
    }
}
