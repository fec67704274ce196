/*
 * Validates AuthUser records in a batch of dynamic models and returns the same dictionary. Errors
 * are appended to each model's existing ValidationErrors collection. Three DistinctColumnRule
 * instances are built once in the constructor from the CPM model, and they first check username,
 * email and domain username for duplicate values. Each AuthUser item is then checked for password
 * state, Active Directory domain and account, email format, default group level, connection type,
 * and the sysadmin active and expiry flags. The password checks compare incoming values with the
 * stored record, found by direct SQL lookups on instance id, and with an encrypted form produced
 * by CryptoManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Common.Validation;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HoleBASESI.CoreResources.ValidationMessages.CPM;

namespace Cydaria.HolebaseSI.Manager.Common.Validation.Validators.Rules
{
	public class AuthUserRules : IValidationRule
	{
		// Field used to determine whether entered password is invalid
		public const string INVALID_PASSWORD_BLANK = "INVALID_PASSWORD_BLANK";
		// Field used to determine whether entered passwords dont match
		public const string INVALID_PASSWORD_NOT_MATCHING = "INVALID_PASSWORD_NOT_MATCHING";
		// Field used to determine whether password is being validated
		public const string PASSWORD_VALIDATION_FIELD = "VALIDATE_Password";

		/// <summary>
		/// The three duplicate rules are each bound to one AuthUser property and its duplicate
		/// message. They are created once per AuthUserRules instance and reused by every Validate
		/// call.
		/// </summary>
		private DistinctColumnRule _distinctUsernameRule;
		private DistinctColumnRule _distinctEmailRule;
		private DistinctColumnRule _distinctDomainUsernameRule;

		/// <summary>
		/// The three properties are resolved from ServiceLocator.CPM.Model at construction, so the
		/// CPM model must be available before this rule is created.
		/// </summary>
		public AuthUserRules()
		{
           
            var usernameProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.AuthUser.EntityName, ModelNames.AuthUser.USERNAME);
            _distinctUsernameRule = new DistinctColumnRule(usernameProperty, ValidationRulesResources.DuplicateUsername);

            var emailProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.AuthUser.EntityName, ModelNames.AuthUser.EMAIL);
            _distinctEmailRule = new DistinctColumnRule(emailProperty, ValidationRulesResources.DuplicateEmailAddress);

            var domainUsernameProperty = ServiceLocator.CPM.Model.GetProperty(ModelNames.AuthUser.EntityName, ModelNames.AuthUser.DOMAIN_USERNAME);
            _distinctDomainUsernameRule = new DistinctColumnRule(domainUsernameProperty, ValidationRulesResources.DuplicateActiveDirectoryUsername);
		}

		/// <summary>
		/// The duplicate checks run first on the whole dictionary. The per-item checks then run
		/// only on models whose Type is the AuthUser entity. Errors accumulate, so one user can
		/// collect several, for example a bad email and a system-level group together.
		/// </summary>
		public Dictionary<DynamicModel, ValidationErrors> Validate(Dictionary<DynamicModel, ValidationErrors> dynamicModels)
		{
            _distinctUsernameRule.Validate(dynamicModels);
            _distinctEmailRule.Validate(dynamicModels);
            _distinctDomainUsernameRule.Validate(dynamicModels);

			// Only the ValidationErrors objects held as values are changed, never the keys, so
			// iterating Keys while adding errors does not alter the dictionary being enumerated.
			foreach (var item in dynamicModels.Keys)
			{
				if (item.Type == ModelNames.AuthUser.EntityName)
				{
				    var username = item.Get<string>(ModelNames.AuthUser.USERNAME);
				    var password = item.Get<string>(ModelNames.AuthUser.PASSWORD); 
				    var email = item.Get<string>(ModelNames.AuthUser.EMAIL);
                    var isWindowsAuthenticationUser = item.Get<bool>(ModelNames.AuthUser.WINDOWS_AUTHENTICATION);
				    // "uui_AuthGroup" and "Domain" are read by these literal names, and the same
				    // literals are used as the error property names below, so those errors attach
				    // to the same fields.
				    var groupId = item.Get<Guid?>("uui_AuthGroup");
                    var domainName = item.Get<string>("Domain");
                    var domainUsername = item.Get<string>(ModelNames.AuthUser.DOMAIN_USERNAME);

                    // ValidatePassword adds at most one password error. The checks below run
                    // whether or not it added one.
                    ValidatePassword(dynamicModels, item, username, password, isWindowsAuthenticationUser);

                    // if there is an AD domain available
                    if (ServiceLocator.Manager.ActiveDirectory.IsActiveDirectoryEnabled)
                    {
                        // if the windws is auth user and the domian name is null
                        if (string.IsNullOrWhiteSpace(domainName))
                        {
                            // A blank domain is an error only for Windows-authenticated users. A
                            // non-blank domain is checked for availability whether or not the user
                            // is Windows-authenticated.
                            if (isWindowsAuthenticationUser)
                            {
                                // add a new validation error stating that we must enter a domain name
                                dynamicModels[item].Add(new ValidationError("Domain", ValidationRulesResources.DomainMustBeEntered));
                            }
                        }
                        else if (!ServiceLocator.Manager.ActiveDirectory.IsDomainAvailable(domainName))
                        {
                            dynamicModels[item].Add(new ValidationError("Domain", ValidationRulesResources.DomainUnavailable));
                        }

                        // A non-blank domain username is verified with IsUserActive against
                        // domainName as entered, even for a user without Windows authentication.
                        if (string.IsNullOrWhiteSpace(domainUsername))
                        {
                            if (isWindowsAuthenticationUser)
                            {
                                dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.DOMAIN_USERNAME, ValidationRulesResources.DomainUsernameMustBeEntered));
                            }
                        }
                        else if (!ServiceLocator.Manager.ActiveDirectory.IsUserActive(domainUsername, domainName))
                        {
                            dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.DOMAIN_USERNAME, ValidationRulesResources.DomainUsernameInvalidMessage));
                        }
                    }
                    else if (isWindowsAuthenticationUser)
                    {
                        // With Active Directory disabled, only the Windows flag itself is
                        // rejected. The domain and domain username values are not examined.
                        dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.WINDOWS_AUTHENTICATION, ValidationRulesResources.WindowsAuthenticationNotEnabled));
                    }

				    // Every user needs a valid e-mail, and a null e-mail is reported as
				    // invalid.
				    if (!IsEmailValid(email))
				    {
                        dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.EMAIL, ValidationRulesResources.InvalidEmailAddress));
				    }

                    // if group is set
				    if (groupId.HasValue)
				    {
				        // A group id for which no group is returned is not reported here. Only an
				        // existing system-level group is rejected.
				        AuthGroup group = ServiceLocator.Manager.Auth.GetGroupById(groupId.Value);

				        if (group != null && group.IsSystemLevel)
				        {
                            dynamicModels[item].Add(new ValidationError("uui_AuthGroup", ValidationRulesResources.DefaultGroupMustBeProjectLevel));
				        }
				    }
                    
                    // can't check hosted because the connection hasn't been set before this point
                    // we would get a webconnection timeout if we tried to make the db call as well
				    if (isWindowsAuthenticationUser && ServiceLocator.DatabaseConnection is DatabaseConnectionWeb)
				    {
                        dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.WINDOWS_AUTHENTICATION, "Cannot create a windows authenticated user when connected to a cloud database"));   
				    }

                    // Both sysadmin checks run for every AuthUser item, regardless of the errors
                    // added earlier.
                    ValidateIsActive(dynamicModels, item);
                    ValidateExpiryDate(dynamicModels, item);
				}
			}

			return dynamicModels;
		}

	    /// <summary>
	    /// Declares AuthUser as the only entity this rule covers.
	    /// </summary>
	    public List<EntityDefinition> GetEntitiesToValidate()
	    {
            var authUser = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);
            return new List<EntityDefinition> { authUser };
	    }

        /// <summary>
        /// Returns after the first error it adds. When VALIDATE_Password is present, its value is
        /// either a marker constant or the entered password, which must pass
        /// IsPasswordStrongEnough. When it is absent, a Windows user is skipped. The later checks
        /// compare against the stored record: a renamed user, a new record, or a switch away from
        /// Windows authentication each need the field present. When the field is present, the
        /// entered value encrypted with the username must equal the model's PASSWORD value.
        /// </summary>
        private void ValidatePassword(Dictionary<DynamicModel, ValidationErrors> dynamicModels, DynamicModel item, string username, string password, 
            bool isWindowsAuthenticationUser)
	    {
            string passwordValidationValue;

            var containsValidationField = item.ContainsKey(PASSWORD_VALIDATION_FIELD);

	        if (containsValidationField)
	        {
	            // Holds either one of the two marker constants or the entered password text.
	            passwordValidationValue = item.Get<string>(PASSWORD_VALIDATION_FIELD);
                
                // if password validation field has been set
                // check for invalid passwords
                if (passwordValidationValue == INVALID_PASSWORD_BLANK)
                {
                    dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.PASSWORD, ValidationRulesResources.PasswordMustBeEntered));
                    return;
                }
                else if (passwordValidationValue == INVALID_PASSWORD_NOT_MATCHING)
                {
                    dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.PASSWORD, ValidationRulesResources.PasswordFieldsDontMatch));
                    return;
                }
	            else if (!IsPasswordStrongEnough(passwordValidationValue))
                {
	                dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.PASSWORD, ValidationRulesResources.PasswordTooWeak));
	                return;
                }
	        }   // if user is a windows authentication user, they will not have a password
	            // do not validate a password for them
            else if (!containsValidationField & isWindowsAuthenticationUser)
            {
                return;
            }

            // can not have a blank password with blank username

            if (string.IsNullOrWhiteSpace(username))
                return;

            // Identify issue with changing the username
            // Password is stored encrypted with the username as the salt
            // To change the username will breakdown the authentication process
            // In this case, we request the user to re-evnter their password as part of the change process

	        var passwordWarning = string.Format(ValidationRulesResources.PasswordMustBeReenteredAfterUsernameChange,
	            Environment.NewLine);

	        // IsUsernameChanged runs its query before the field check, so the database is read
	        // even when the field is present. A rename with the field present falls through to the
	        // encryption comparison below.
	        if (IsUsernameChanged(item.Id, username) && !containsValidationField)
	        {
                dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.PASSWORD, passwordWarning));
                return;
	        }

	        // A new user must supply a password through the validation field.
	        if (IsUsernameNew(item.Id) && !containsValidationField)
	        {
                dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.PASSWORD, ValidationRulesResources.PasswordMustBeEntered));
                return;
	        }

            // A stored user that was Windows-authenticated and is now being switched to password
            // login must have a newly entered password.
            if (IsUserWindowsAuthentication(item.Id) && !isWindowsAuthenticationUser && !containsValidationField)
            {
                dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.PASSWORD, ValidationRulesResources.PasswordMustBeEntered));
                return;
            }

            // validate password is the same as the passwords stored in the system
            if (containsValidationField)
            {
                passwordValidationValue = item.Get<string>(PASSWORD_VALIDATION_FIELD);

                // The username is the salt, so the same text under a different username encrypts
                // differently. For example, renaming user1 to user2 while keeping the stored
                // PASSWORD value gives a mismatch and the re-enter warning.
                if (CryptoManager.EncryptUsersPassword(username, passwordValidationValue) != password)
                {
                    dynamicModels[item].Add(new ValidationError(ModelNames.AuthUser.PASSWORD, passwordWarning));
                }
            }
	    }

        private bool IsEmailValid(string email)
        {
            Regex regex = new Regex("^[A-Z0-9._%+-]+@[A-Z0-9.-]+\\.[A-Z]{2,}$", RegexOptions.IgnoreCase);

            return email != null && regex.IsMatch(email);
        }

        /// <summary>
        /// Looks up by instance id rather than username, so it tells whether this model already has
        /// a stored, not-deleted row.
        /// </summary>
        private bool IsUsernameNew(Guid id)
        {
            EntityDefinition authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);

            // Table and column names come from the model and are formatted into the SQL text,
            // while the id is passed as the @Id parameter.
            DirectSQLQuery query = new DirectSQLQuery(string.Format("SELECT {0} FROM {1} WHERE {2} = @Id AND sysAction != 'delete'", ModelNames.AuthUser.USERNAME, authUserEntity.TableName, ModelNames.DYNAMIC_INSTANCE_IDENTIFIER));
            query.AddParameter("@Id", id);

            // using -> ensure the IDataReader connection to the database is closed
            using (IDataReader dataReader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                if (!dataReader.Read())
                {
                    // No row means the record is not stored yet, or exists only with sysAction
                    // 'delete'.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares with the stored username case-insensitively, so "Admin" against a stored
        /// "admin" counts as unchanged. Returns false when no stored row exists.
        /// </summary>
        private bool IsUsernameChanged(Guid id, string username)
        {
            EntityDefinition authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);

            DirectSQLQuery query = new DirectSQLQuery(string.Format("SELECT {0} FROM {1} WHERE {2} = @Id AND sysAction != 'delete'", ModelNames.AuthUser.USERNAME, authUserEntity.TableName, ModelNames.DYNAMIC_INSTANCE_IDENTIFIER));
            query.AddParameter("@Id", id);

            // using -> ensure the IDataReader connection to the database is closed
            using (IDataReader dataReader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                if (dataReader.Read())
                {
                    var oldUsername = Convert.ToString(dataReader[0]);

                    if (username.ToLower() != oldUsername.ToLower())
                    {
                        return true;
                    }
                }
            }
         
            return false;
        }

        /// <summary>
        /// Returns the stored WINDOWS_AUTHENTICATION value, or false when no non-deleted row exists
        /// for the id.
        /// </summary>
        private bool IsUserWindowsAuthentication(Guid id)
        {
            EntityDefinition authUserEntity = ServiceLocator.CPM.Model.GetEntity(ModelNames.AuthUser.EntityName);
            bool isWindowsAuth = false;

            DirectSQLQuery query = new DirectSQLQuery(string.Format("SELECT {0} FROM {1} WHERE {2} = @Id AND sysAction != 'delete'", ModelNames.AuthUser.WINDOWS_AUTHENTICATION, authUserEntity.TableName, ModelNames.DYNAMIC_INSTANCE_IDENTIFIER));
            query.AddParameter("@Id", id);

            // using -> ensure the IDataReader connection to the database is closed
            using (IDataReader dataReader = ServiceLocator.DirectSQLManager.ExecuteReader(query))
            {
                if (dataReader.Read())
                {
                    isWindowsAuth = Convert.ToBoolean(dataReader[0]);
                }
            }

            return isWindowsAuth;
        }

        /// <summary>
        /// Requires a digit, a lowercase and an uppercase ASCII letter, and at least eight
        /// characters. For example, "Abcdefg1" passes, "abcdefg1" fails with no uppercase letter,
        /// and "Ab1" fails as too short.
        /// </summary>
        public static bool IsPasswordStrongEnough(string password)
        {
            Regex regex = new Regex("((?=.*\\d)(?=.*[a-z])(?=.*[A-Z]).{8,250})");

            return regex.IsMatch(password);
        }

        private void ValidateIsActive(Dictionary<DynamicModel, ValidationErrors> dynamicModels, DynamicModel authUser)
        {
            var isSysAdmin = authUser.Get<bool?>(ModelNames.AuthUser.IS_SYS_ADMIN);
            var isActive = authUser.Get<bool?>(ModelNames.AuthUser.IS_ACTIVE);

            // if the user is a sysadmin and they are not active
            // add a validation error
            if (isSysAdmin == true && isActive == false)
            {
                dynamicModels[authUser].Add(new ValidationError(ModelNames.AuthUser.IS_ACTIVE, ValidationRulesResources.SysAdminCannotBeInactive));
            }
        }

        private void ValidateExpiryDate(Dictionary<DynamicModel, ValidationErrors> dynamicModels, DynamicModel authUser)
        {
            var isSysAdmin = authUser.Get<bool?>(ModelNames.AuthUser.IS_SYS_ADMIN);
            var expiryDate = authUser.Get<DateTime?>(ModelNames.AuthUser.EXPIRY_DATE);

            // Any expiry date, past or future, is rejected for a sysadmin. A null date passes.
            if (isSysAdmin == true && expiryDate.HasValue)
            {
                dynamicModels[authUser].Add(new ValidationError(ModelNames.AuthUser.EXPIRY_DATE, ValidationRulesResources.SysAdminCannotExpire));
            }
        }
    }
}
