using Cydaria.HolebaseSI.Manager.Common.Exceptions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Units;
using System;
using System.Collections.Generic;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Option
{
    [Serializable]
    public class OptionCPMException : HBBaseException
    {
        public enum ErrorType
        {
            InvalidUnitId,
            NullResult
        }

        public ErrorType Error { get; set; }

        public OptionCPMException(ErrorType error, string message)
            : base(message)
        {
            this.Error = error;
            // Each exception logs itself when it is constructed, even if a caller catches it
            // later.
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }

        public OptionCPMException(ErrorType error, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Error = error;
            ServiceLocator.GlobalLogger.LogError("Error Type : " + error.ToString() + ". " + message, this);
        }
    }

    public class OptionCPM
    {
        /// <summary>
        /// Shared by GetOption, SetOption and DeteleOption, so all three see the same non-deleted
        /// row for a key before the config-pack filter is added.
        /// </summary>
        private const string SQL = "FROM CPM_OptionDefinition WHERE [Key] = @key AND (sysAction != 'delete' OR sysAction is null)";

        #region Public Methods

        /// <summary>
        /// Retrieves an option value by key from a SQLCriteria.
        /// This can then be used to construct the HBApplicationOptions class.
        /// </summary>
        /// <param name="key">The key from the option to retrieve</param>
        /// <returns>The string based value for the option.</returns>
        public string GetOption(OptionKey key, bool throwIfNull = false)
        {
            string result = null;
            SQLCriteria criteria = SQLCriteria.For<OptionDefinition>();
            criteria.AddParameter("@key", key);
            criteria.Sql = SQL;

            // The config-pack filter has to be appended after Sql is assigned, or the lookup may
            // return an option from another configuration pack.
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(OptionDefinition), criteria);
            OptionDefinition option = ServiceLocator.DirectSQLManager.Load<OptionDefinition>(criteria);

            if (option != null)
            {
                result = option.Value;
            }

            // A missing row and a row whose Value is null are treated the same way, and either
            // throws only when throwIfNull is set.
            if (result == null && throwIfNull)
            {
                throw new OptionCPMException(OptionCPMException.ErrorType.NullResult, "CPM Option value for key : " + key + " is null");
            }
            return result;
        }

        /// <summary>
        /// Set an option to based upon its key and on the DisplayFormat field for a unit.
        /// </summary>
        /// <param name="key">The key to update it against</param>
        /// <param name="unit">The unit to use the display format from</param>
        public bool SetOption(OptionKey key, UnitDefinition unit)
        {
            bool result = true;

            // If there is no current project then we set the option value as normal, however if we do have
            // an open current project we assume we are working with a project that is not in the configruation
            // pack the display format will be stored against the project instead of OptionDefinition
            if (!ServiceLocator.Manager.Project.HasCurrentProject)
            {
                result = SetOption(key, unit.DisplayFormat);
            }

            // Now that we have set the option we need to set any properties associated with this 
            // key, that we know have this unit as the display format
            if (result)
            {
                IList<PropertyDefinition> properties = null;
                // Only the three unit keys map to a display type, so any other key leaves
                // properties null and no properties are updated.
                switch (key)
                {
                    case OptionKey.DistanceUnit:
                        properties = ServiceLocator.CPM.Model.GetPropertiesByDisplayType(DisplayType.Distance);
                        break;
                    case OptionKey.SmallDistanceUnit:
                        properties = ServiceLocator.CPM.Model.GetPropertiesByDisplayType(DisplayType.SmallDistance);
                        break;
                    case OptionKey.MeasurementUnit:
                        properties = ServiceLocator.CPM.Model.GetPropertiesByDisplayType(DisplayType.Measurement);
                        break;
                }

                if (properties != null)
                {
                    List<PropertyDefinition> filteredProperties = new List<PropertyDefinition>();
                    foreach (PropertyDefinition property in properties)
                    {
                        // System properties, and properties the config-pack manager does not allow
                        // to be edited, keep their current unit.
                        if (!property.IsSystemProperty && ServiceLocator.CPM.Manager.CanEdit(property))
                        {
                            property.DisplayFormat = unit.DisplayFormat;
                            property.uui_unitDefinition = unit.Id;
                            filteredProperties.Add(property);
                        }
                    }
                    // Runs even when nothing passed the filter, in which case an empty array is
                    // passed to Update.
                    ServiceLocator.Persistance.Update(filteredProperties.ToArray());
                }
            }

            return result;
        }

        /// <summary>
        /// Sets a option based upon it key and the id of a unit
        /// </summary>
        /// <param name="key">The option to set</param>
        /// <param name="value">The id of the new option unit</param>
        public bool SetOption(OptionKey key, Guid value)
        {
            return SetOption(key, value.ToString());
        }

        /// <summary>
        /// Sets a project template option based upon it key and the string value for the option.
        /// </summary>
        /// <param name="key">The option to set</param>
        /// <param name="value">The value of the option</param>
        public void SetProjectTemplateOption(OptionKey key, string value)
        {
            // The delete followed by the insert replaces the template option for this key and
            // configuration pack, so at most one row is left per key and pack.
            DirectSQLQuery query = new DirectSQLQuery(@"
                DELETE FROM [CPM_Template_OptionDefinition] WHERE [Key] = @key and ConfigPack = @configPack;
                INSERT [CPM_Template_OptionDefinition] ([Key], [Value],[ConfigPack]) VALUES ( @key, @value, @configPack);
            ");
            query.Parameters.Add("@key", key.ToString());
            query.Parameters.Add("@value", value);
            query.Parameters.Add("@configPack", ServiceLocator.ConfigPackId);

            ServiceLocator.DirectSQLManager.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Sets a option based upon it key and the string value for the option.
        /// </summary>
        /// <param name="key">The option to set</param>
        /// <param name="value">The value of the option</param>
        public bool SetOption(OptionKey key, string value)
        {
            SQLCriteria criteria = SQLCriteria.For<OptionDefinition>();
            criteria.AddParameter("@key", key);
            criteria.Sql = SQL;

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(OptionDefinition), criteria);
            OptionDefinition option = ServiceLocator.DirectSQLManager.Load<OptionDefinition>(criteria);

            // If weve got an open project the option found might be for the config pact, however we still need
            // the option definition in the project too, so if the uui_project is null we pretend we have not
            // found the option so the logic below will create a project specific option.
            if (option != null && option.uui_Project == null && ServiceLocator.Manager.Project.HasCurrentProject)
            {
                option = null;
            }

            bool modified = true;
            if (option == null)
            {
                option = new OptionDefinition();
                option.Key = key;
                option.Value = value;
                // The new row receives the current config-pack id from the manager, so it matches
                // the filter used by later lookups.
                ServiceLocator.CPM.Manager.SetConfigPackId(option);


                ValidationErrors errors = Validate(option);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Option failed validation", errors);
                }
                ServiceLocator.Persistance.Save(option);
            }
            else if (option.Value == value)
            {
                modified = false;
            }
            else
            {
                option.Value = value;
                ValidationErrors errors = Validate(option);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Option failed validation", errors);
                }
                ServiceLocator.Persistance.Update(option);
            }
            return modified;
        }

        public void DeteleOption(OptionKey key)
        {
            SQLCriteria criteria = SQLCriteria.For<OptionDefinition>();
            criteria.AddParameter("@key", key);
            criteria.Sql = SQL;

            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(OptionDefinition), criteria);
            OptionDefinition option = ServiceLocator.DirectSQLManager.Load<OptionDefinition>(criteria);
            if (option != null)
            {
                // Deleting a missing key does nothing, while deleting an option the manager does
                // not allow to be edited throws instead of removing it.
                ValidationErrors errors = ValidateDelete(option);
                if (errors.HasValidationErrors)
                {
                    throw new HBValidationFailedException("Validation failed deleteing option key : " + key.ToString(), errors);
                }
                ServiceLocator.Persistance.Delete(option);
            }
        }

        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// This currently accepts every option, so the checks in SetOption and DeteleOption do not
        /// fail because of it.
        /// </summary>
        private ValidationErrors Validate(OptionDefinition option)
        {
            ValidationErrors result = new ValidationErrors();
            return result;
        }

        private ValidationErrors ValidateDelete(OptionDefinition option)
        {
            ValidationErrors result = this.Validate(option);
            if (!ServiceLocator.CPM.Manager.CanEdit(option))
            {
                result.Add(new ValidationError(OptionResources.CannotDeleteOptionAsItIsAConfigurationPackOption));
            }
            return result;
        } 
        #endregion Private Methods
    }
}
