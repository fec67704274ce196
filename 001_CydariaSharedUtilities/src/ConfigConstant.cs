/*
 * Groups named string constants for configuration settings, shared through a static class that has
 * no state.
 */
namespace Cydaria.Shared.Utilities
{
    public static class ConfigConstant
    {
        #region Constants

        /// <summary>
        /// Being const, each value is copied into callers when they compile.
        /// </summary>
        public const string DATABASE_CONNECTION_STRING = "databaseConnectionString";
        public const string INSTALLATION_PATH = "installationPath";
        public const string DOCUMENT_PATH = "";

        #endregion

    }
}
