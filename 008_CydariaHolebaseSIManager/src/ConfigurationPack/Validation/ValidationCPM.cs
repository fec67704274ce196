using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.ConfigurationPack.Validation
{
    /// <summary>
    /// Holds a per-instance cache of all rules read through the configuration pack filter;
    /// single-rule reads always go to the database and never use the cache.
    /// </summary>
    public class ValidationCPM
    {
        /// <summary>
        /// Private list that will cache all of the configured list of validation rules.
        /// </summary>
        private List<ValidationDefinition> _cachedValidationRules = null;

        /// <summary>
        /// CPM Constructor
        /// </summary>
        public ValidationCPM()
        {
        }

        /// <summary>
        /// Clean up the cached validation rules
        /// </summary>
        public void ClearCache()
        {
            // The next call to GetAllValidationRules reads the rules again from the database.
            _cachedValidationRules = null;
        }

        /// <summary>
        /// Retrieve configured validation rule
        /// </summary>
        /// <param name="id">Unique Id of the validation rule</param>
        /// <returns>Configured Validation Rule</returns>
        public ValidationDefinition GetValidationRule(Guid id)
        {
            // Create SQL to read the configured validation rules
            SQLCriteria criteria = SQLCriteria.For<ValidationDefinition>("vd");

            // Get CPM to add SQL for read from the return configuration pack
            ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(ValidationDefinition), criteria, "vd");

            // Append ID as parameter
            criteria.AddWhere("vd.Id", id);

            // Return matching record
            return ServiceLocator.DirectSQLManager.Load<ValidationDefinition>(criteria);
        }

        /// <summary>
        /// Get a list of all configured validation rules
        /// </summary>
        /// <returns>List of all validation rules</returns>
        public List<ValidationDefinition> GetAllValidationRules()
        {
            // The cache is filled on first call and kept until ClearCache, SetValidationRuleActive
            // or AddValidationRule sets it back to null; every caller gets the same list instance,
            // so changes made to it by a caller show up in later calls.
            if (_cachedValidationRules == null)
            {
                // Create SQL to read the configured validation rules
                SQLCriteria criteria = SQLCriteria.For<ValidationDefinition>("vd");

                // Get CPM to add SQL for read from the return configuration pack
                ServiceLocator.CPM.Manager.AppendConfigPackFilterSQL(typeof(ValidationDefinition), criteria, "vd");

                // Return matching records
                var result = ServiceLocator.DirectSQLManager.List<ValidationDefinition>(criteria);

                // Check to see whether the value is already a list?
                _cachedValidationRules = result as List<ValidationDefinition> ?? result.ToList();
            }

            // Return the previously cached / this the newly cached list
            return _cachedValidationRules;
        }

        /// <summary>
        /// Returns a list of all validation rules or just - active or non-acitve rules
        /// </summary>
        /// <param name="isActive">True: only active validation rules, false: only non active validation rules</param>
        public List<ValidationDefinition> GetValidationRules(bool isActive)
        {
            // Get filtered list of all configured validation rule
            var result = GetAllValidationRules().Where(x => x.IsActive == isActive);
            // ToList gives a new list each call, so callers can change it without touching the
            // cache, though the rule objects themselves are shared.
            return result.ToList();
        }

        /// <summary>
        /// Set a validation rule active or non active and save the changes.
        /// </summary>
        /// <param name="validationDefinition">Definition to set and save</param>
        /// <param name="cancelRuleCheck">Cancel whether the rule check has been cancelled?</param>
        public ValidationErrors SetValidationRuleActive(ValidationDefinition validationDefinition, ref bool cancelRuleCheck)
        {
            // Starts with no errors, so an inactive rule skips the check and is saved as long as
            // cancelRuleCheck is still false on entry.
            var result = new ValidationErrors();
            // Only rules being activated are checked; the check may set cancelRuleCheck, which
            // then blocks the save even when no errors are returned.
            if (validationDefinition.IsActive)
            {
                // Check validation rule before saving back to config pack
                result = ServiceLocator.Manager.Model.CheckValidationRule(validationDefinition, ref cancelRuleCheck);
            }

            // If no validation errors, cancel flag not set, so we can save back to config pack
            if (!result.HasValidationErrors && !cancelRuleCheck)
            {
                // Clear cache to read again
                _cachedValidationRules = null;

                // Update configuration pack
                ServiceLocator.Persistance.Update(validationDefinition);
            }

            // return the validation errors to the caller
            return result;
        }

        /// <summary>
        /// Add a new validation rule and save 
        /// </summary>
        /// <param name="validationDefinition">Validation rule to add to the configuration pack</param>
        public void AddValidationRule(ValidationDefinition validationDefinition)
        {
            // Clear cache to read again
            _cachedValidationRules = null;


            // Update config pack id
            ServiceLocator.CPM.Manager.SetConfigPackId(validationDefinition);
            // Cache is cleared before the save, so if the save throws, the next read still goes
            // back to the database.
            ServiceLocator.Persistance.Save(validationDefinition);
        }

        /// <summary>
        /// Validation rule full name
        /// </summary>
        /// <param name="validationDefinition">Definition to retrieve full name</param>
        /// <returns>Definition full namespace</returns>
        public string GetFullName(ValidationDefinition validationDefinition)
        {
            // ClassName is appended as it stands; for example "DepthRule" gives
            // "Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules.DepthRule". A null
            // ClassName leaves just the namespace with a trailing dot.
            string shortName = validationDefinition.ClassName;
            return  "Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules." + shortName;
        }
    }
}
