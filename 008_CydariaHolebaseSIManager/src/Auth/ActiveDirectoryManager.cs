/*
 * Reads four Windows-authentication settings from the option store when constructed and keeps them
 * in fields. The setters write each value to the option store first and then update the field. The
 * other methods query Active Directory directly through System.DirectoryServices. They can check
 * whether an account is enabled or a domain can be reached, list the domains of the forest, and
 * search users by display name. They can also read a user's contact details and test whether the
 * current Windows user belongs to the configured group. Where a domain or user argument is left
 * out, the process's current Windows identity and domain are used instead.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Auth
{
    using Model = Cydaria.HolebaseSI.Model;
    public class ActiveDirectoryManager
    {
        /// <summary>
        /// These four fields hold the values read in the constructor; if that read fails they stay
        /// false and null.
        /// </summary>
        private bool _isActiveDirectoryEnabled = false;
        private bool _isActiveDirectoryHBLoginEnabled = false;
        private string _defaultDomain = null;
        private string _activeDirectoryGroup = null;

        public bool IsActiveDirectoryEnabled => _isActiveDirectoryEnabled;
        public bool IsActiveDirectoryHBLoginEnabled => _isActiveDirectoryHBLoginEnabled;
        public string DefaultDomain => _defaultDomain;
        public string ActiveDirectoryGroup => _activeDirectoryGroup;


        /// <summary>
        /// The options are read in order, so an exception on an earlier one leaves every later
        /// field at its default; the exception is logged and not rethrown.
        /// </summary>
        public ActiveDirectoryManager()
        {
            try
            {
                _isActiveDirectoryEnabled = Convert.ToBoolean(ServiceLocator.CPM.Option.GetOption(Model.ConfigurationPack.Options.OptionKey.WindowsAuthenticationEnabled));
                _isActiveDirectoryHBLoginEnabled = Convert.ToBoolean(ServiceLocator.CPM.Option.GetOption(Model.ConfigurationPack.Options.OptionKey.WindowsAuthenticationHBLoginEnabled));
                _defaultDomain = ServiceLocator.CPM.Option.GetOption(Model.ConfigurationPack.Options.OptionKey.DefaultDomain);
                _activeDirectoryGroup = ServiceLocator.CPM.Option.GetOption(Model.ConfigurationPack.Options.OptionKey.ActiveDirectoryGroup);

            }
            catch (Exception ex)
            {
                Common.Logging.Log.Error("Error getting AD options", ex);
            }
        }

        /// <summary>
        /// Returns true only when the account is found and its Enabled value is true; a missing
        /// account, a null Enabled or any directory error all give false.
        /// </summary>
        public bool IsUserActive(string username = null, string domain = null)
        {
            string searchDomain = domain;
            string searchUsername = username;
            bool isUserActive = false;

            if (domain == null)
            {
                // This call sits outside the try block, so a failure to find the current domain
                // reaches the caller instead of producing false.
                searchDomain = GetCurrentDomain();
            }
            if (username == null)
            {
                searchUsername = WindowsIdentity.GetCurrent().Name;
            }

            try
            {
                using (var context = new PrincipalContext(ContextType.Domain, searchDomain))
                {
                    using (var userPrincipal = UserPrincipal.FindByIdentity(context, searchUsername))
                    {
                        if (userPrincipal != null)
                        {
                            if (userPrincipal.Enabled != null)
                            {
                                if (userPrincipal.Enabled.Value)
                                {
                                    isUserActive = true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                isUserActive = false;
            }
            return isUserActive;
        }

        /// <summary>
        /// Creating the domain PrincipalContext binds to the domain, so a successful construction
        /// is taken as proof the domain is reachable and any exception as proof it is not.
        /// </summary>
        public bool IsDomainAvailable(string domain)
        {
            bool isDomainAvailable = false;
            try
            { 
                using (PrincipalContext context = new PrincipalContext(ContextType.Domain, domain))
                {
                    isDomainAvailable = true;
                }
            }
            catch (Exception)
            {
                isDomainAvailable = false;
            }
            return isDomainAvailable;
        }

        /// <summary>
        /// The option is stored as "True" or "False" from bool.ToString, which Convert.ToBoolean in
        /// the constructor reads back; the field changes only if SetOption does not throw.
        /// </summary>
        public void SetActiveDirectoryEnabled(bool isEnabled)
        {
            ServiceLocator.CPM.Option.SetOption(Model.ConfigurationPack.Options.OptionKey.WindowsAuthenticationEnabled, isEnabled.ToString());
            _isActiveDirectoryEnabled = isEnabled;
        }

        public void SetActiveDirectoryHBLoginEnabled(bool isEnabled)
        {
            ServiceLocator.CPM.Option.SetOption(Model.ConfigurationPack.Options.OptionKey.WindowsAuthenticationHBLoginEnabled, isEnabled.ToString());
            _isActiveDirectoryHBLoginEnabled = isEnabled;
        }

        public string GetCurrentActiveDirectoryUsername()
        {
            string windowsIdentityName = WindowsIdentity.GetCurrent().Name;
            int indexOfBackslash = windowsIdentityName.IndexOf("\\");
            if (indexOfBackslash > -1)
            {
                return windowsIdentityName.Substring(indexOfBackslash + 1, windowsIdentityName.Length - indexOfBackslash - 1);
            }

            return string.Empty;
        }

        public string GetCurrentActiveDirectoryUserDisplayName()
        {
            return UserPrincipal.Current.DisplayName;
        }

        /// <summary>
        /// The Domain object is disposed after its Name has been copied.
        /// </summary>
        public string GetCurrentDomain()
        {
            string domain = null;
            using (Domain currentDomain = Domain.GetCurrentDomain())
            {
                domain = currentDomain.Name;
            }
            return domain;
        }

        /// <summary>
        /// Each Domain from the forest is disposed as soon as its name is read, and the forest
        /// itself is disposed by the using block.
        /// </summary>
        public List<string> GetDomains()
        {
            List<string> domains = new List<string>();
            using (Forest currentForest = Forest.GetCurrentForest())
            {
                foreach (Domain domain in currentForest.Domains)
                {
                    domains.Add(domain.Name);
                    domain.Dispose();
                }
            }
            return domains;
        }

        public void SetDefaultDomain(string defaultDomain)
        {
            ServiceLocator.CPM.Option.SetOption(Model.ConfigurationPack.Options.OptionKey.DefaultDomain, defaultDomain);
            _defaultDomain = defaultDomain;
        }

        public void SetActiveDirectoryGroup(string group)
        {
            ServiceLocator.CPM.Option.SetOption(Model.ConfigurationPack.Options.OptionKey.ActiveDirectoryGroup, @group);
            _activeDirectoryGroup = @group;
        }

        /// <summary>
        /// Returns SAM account names, not display names, of users whose display name contains the
        /// search term.
        /// </summary>
        public async Task<List<string>> GetDomainUsers(string searchTerm = null, string domain = null)
        {
            List<string> usernames = new List<string>();

            // The term is wrapped in wildcards, e.g. "ab" becomes "*ab*"; a null or empty term
            // becomes "*", which matches any user whose display name is set.
            string wildcardedSearchTerm = string.IsNullOrEmpty(searchTerm) ? "*" : "*" + searchTerm + "*";

            // With no domain given, the context binds to the domain of the current user.
            using (var context = string.IsNullOrEmpty(domain) ? new PrincipalContext(ContextType.Domain) : new PrincipalContext(ContextType.Domain, domain))
            {
                UserPrincipal queryByExampleUser = new UserPrincipal(context);
                queryByExampleUser.DisplayName = wildcardedSearchTerm;

                using (PrincipalSearcher searcher = new PrincipalSearcher(queryByExampleUser))
                {
                    foreach(Principal user in searcher.FindAll())
                    {
                        usernames.Add(user.SamAccountName);
                    }
                }
            }
            
            return usernames;
        }

        /// <summary>
        /// Compares the configured group name case-insensitively with the current user's
        /// authorisation group names; when ActiveDirectoryGroup is null no name equals it, so the
        /// result is false.
        /// </summary>
        public bool IsUserInActiveDirectoryGroup()
        {
            bool returnValue = false;
            List<string> authorisationGroups = GetCurrentUserAuthorisationGroups();
            if (authorisationGroups.Any(x => x.Equals(ActiveDirectoryGroup, StringComparison.OrdinalIgnoreCase)))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns an empty dictionary when the domain cannot be reached or the user is not found.
        /// Otherwise it holds exactly the four AuthUser keys, and their values may be null where
        /// the directory has no entry.
        /// </summary>
        public Dictionary<string, string> GetActiveDirectoryUserDetails(string ActiveDirectoryUsername, string domain)
        {
            Dictionary<string, string> userDetails = new Dictionary<string, string>();
            if (IsDomainAvailable(domain))
            {
                using (PrincipalContext context = new PrincipalContext(ContextType.Domain, domain))
                using (UserPrincipal userPrinciple = UserPrincipal.FindByIdentity(context, ActiveDirectoryUsername))
                {
                    if (userPrinciple == null)
                    {
                        return userDetails;
                    }
                    userDetails.Add("AuthUserFirstName", userPrinciple.GivenName);
                    userDetails.Add("AuthUserSurname", userPrinciple.Surname);
                    userDetails.Add("AuthUserEmail", userPrinciple.EmailAddress);
                    userDetails.Add("AuthUserLandlineNumber", userPrinciple.VoiceTelephoneNumber);
                }
            }
            return userDetails;
        }

        /// <summary>
        /// Looks up the current Windows user in the default domain and collects the names of its
        /// authorisation groups. The result is an empty list when the user cannot be found.
        /// </summary>
        private List<string> GetCurrentUserAuthorisationGroups()
        {
            WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            List<string> groupNames = new List<string>();
            using (PrincipalContext context = new PrincipalContext(ContextType.Domain))
            {
                using (UserPrincipal userPrinciple = UserPrincipal.FindByIdentity(context, windowsIdentity.Name))
                {
                    if (userPrinciple == null)
                    {
                        return groupNames;
                    }
                    // Step through each group
                    foreach (var p in userPrinciple.GetAuthorizationGroups())
                    {
                        // Make sure the result is a group and not something else
                        if (p is GroupPrincipal)
                        {
                            groupNames.Add(p.Name);

                        }
                    }
                }
            }
            return groupNames;
        }


    }
}
