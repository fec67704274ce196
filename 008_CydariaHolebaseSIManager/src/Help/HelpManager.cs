/*
 * Resolves the user manual URL for a product. When the service locator is initialised, the
 * licensed product code, or a caller-supplied override, chooses which configuration-pack option to
 * read. Otherwise a fixed default URL is returned without touching the locator at all.
 */
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Options;
using Cydaria.HolebaseSI.Model.License;

namespace Cydaria.HolebaseSI.Manager.Help
{
    /// <summary>
    /// Provides methods for help pages.
    /// </summary>
    public static class HelpManager
    {
        /// <summary>
        /// Used only when the service locator is not initialised, because no configuration options
        /// can be read then.
        /// </summary>
        private const string DEFAULT_ASSIST_URL = "http://assist.example";

        /// <summary>
        /// Gets the user manual URL.
        /// </summary>
        /// <returns></returns>
        public static string GetUserManualUrl(ProductCode? productCodeOverride = null)
        {
            // Stays null for a product code that has no case in the switch below, so callers can
            // receive null.
            string url = null;
            if (ServiceLocator.IsInitalised)
            {
                // We need to use the product code from the license information 
                // as we need this to work even when the Default Packs Management
                // page isn't being used.
                ProductCode productCode = ServiceLocator.ProductCode;
                // A null override keeps the licensed product code; any supplied value replaces it.
                if (productCodeOverride.HasValue)
                    productCode = productCodeOverride.Value;

                switch (productCode)
                {
                    case ProductCode.MapInfo:
                        url = ServiceLocator.CPM.Option.GetOption(OptionKey.MapInfoUserManualUrl, false);
                        break;                    
                    case ProductCode.PortalCore:
                        url = ServiceLocator.CPM.Option.GetOption(OptionKey.PortalCoreUserManualUrl, false);
                        break;
                    case ProductCode.AuthorCore:
                        url = ServiceLocator.CPM.Option.GetOption(OptionKey.AuthorCoreUserManualUrl, false);
                        break;
                    case ProductCode.EnterpriseCore:
                        url = ServiceLocator.CPM.Option.GetOption(OptionKey.EnterpriseCoreUserManualUrl, false);
                        break;
                    // These two product codes share one option, so both resolve to the same manual
                    // URL.
                    case ProductCode.ServiceCore:
                    case ProductCode.InteractCore:
                        url = ServiceLocator.CPM.Option.GetOption(OptionKey.InteractWebUserManualUrl, false);
                        break;
                    case ProductCode.IntegrityManagerCore:
                        url = ServiceLocator.CPM.Option.GetOption(OptionKey.IntegrityWebUserManualUrl, false);
                        break;
                }
            }
            else
            {
                url = DEFAULT_ASSIST_URL;
            }

            return url;
        }
    }
}
