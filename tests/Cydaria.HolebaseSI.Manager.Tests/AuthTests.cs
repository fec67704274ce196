/*
 * Exercises text encryption, user password hashing, password sign-in and web sign-in against an
 * in-memory database. StartUsers builds empty project and user tables and reads the model; User
 * makes a row whose stored hash is that of the password "secret", so rows added with Add can sign
 * in with it. The password test swaps the shared service locator's upgrade manager and restores it
 * in finally, so later tests see the original. The web test gets a token from a local web service
 * first and deletes it afterwards.
 */
using System;
using System.Threading.Tasks;
using Cydaria.HolebaseSI.Manager.Auth;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Upgrade;
using Cydaria.HolebaseSI.Model.Auth;
using Cydaria.HolebaseSI.Model.ConfigurationPack.Model;
using Cydaria.HolebaseSI.Model.Dynamic;
using Cydaria.HolebaseSI.Model.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using WebService;
using Xunit;
using static Cydaria.HolebaseSI.Manager.Tests.InMemoryModel;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    public class AuthTests
    {
        public AuthTests()
        {
            // xUnit builds a new instance for each test, so this setup runs before every test in
            // the class.
            Start.Initialise();
        }

        [Fact]
        public void CryptoManagerRoundTripsTextLongerThanOneChunk()
        {
            // 45 characters plus the 12-character suffix make 57, and the pound sign puts a
            // non-ASCII character into the round trip.
            string secret = new string('x', 45) + " £ pass:word";
            string encrypted = CryptoManager.Encrypt(secret);

            Assert.StartsWith("HBENC", encrypted);
            // The output must not hold the plain text anywhere.
            Assert.DoesNotContain(secret, encrypted);
            Assert.Equal(secret, CryptoManager.Decrypt(encrypted));
            // Text without the prefix was never encrypted and comes back as it is.
            Assert.Equal("plain", CryptoManager.Decrypt("plain"));
        }

        [Fact]
        public void UsersPasswordHashIgnoresUsernameCaseOnly()
        {
            string hash = CryptoManager.EncryptUsersPassword("Admin", "secret");

            // Usernames that differ only in case give the same hash.
            Assert.Equal(hash, CryptoManager.EncryptUsersPassword("admin", "secret"));
            // Changing the case of the password changes the hash.
            Assert.NotEqual(hash, CryptoManager.EncryptUsersPassword("admin", "Secret"));
            // The hash is 64 uppercase hex digits, that is 32 bytes.
            Assert.Matches("^[0-9A-F]{64}$", hash);
        }

        // A user flagged for Windows authentication is refused a password sign-in, while a
        // password user whose flag was never set (null) signs in (AbstractAuthManager.TryLogin)
        [Fact]
        public void PasswordSignInRefusesAWindowsUserAndTakesAUserWithoutTheFlag()
        {
            // ada has the Windows flag set to true; bob's flag is null, the case of a flag never
            // set.
            StartUsers().Add(User("ada", true), User("bob", null));
            var previous = ServiceLocator.Manager.Upgrade;
            ServiceLocator.Manager.Upgrade = new UpgradedDatabase();
            try
            {
                Assert.Equal(LoginStatus.NotStandardUser, ServiceLocator.Manager.Auth.TryLogin("ada", "secret"));
                Assert.Equal(LoginStatus.LoginSuccess, ServiceLocator.Manager.Auth.TryLogin("bob", "secret"));
                // Signing bob out keeps a signed-in user from carrying over into other tests.
                ServiceLocator.Manager.Auth.Logout().Wait();
            }
            finally
            {
                ServiceLocator.Manager.Upgrade = previous;
            }
        }

        // A web sign-in whose user has no row in the database is refused, as a password sign-in
        // is (AbstractAuthManager.OAuthLogin)
        [Fact]
        public async Task WebSignInRefusesAUserWithNoRowHere()
        {
            StartUsers();
            var connection = new DatabaseConnectionWeb("Cloud", "acme", TargetDatabase.Main);
            using (var server = new WebServiceStandIn())
            {
                server.AddUser("ada", "secret", "acme");
                // Both the authorisation and API addresses point at the local server, so the token
                // sign-in and the calls after it go there.
                ServiceLocator.GlobalConfiguration.SetConfiguration("CLOUD_AUTH_URL", server.Url, true);
                ServiceLocator.GlobalConfiguration.SetConfiguration("CLOUD_API_URL", server.Url, true);
                // A successful token sign-in shows that the refusal below comes from the missing
                // user row, not from the credentials.
                Assert.Equal(TokenManager.AuthorisationResult.Successful, await ServiceLocator.Manager.Token.LoginAsync("ada", "secret", connection));
                try
                {
                    Assert.Equal(LoginStatus.IncorrectUsernameOrPassword, await ServiceLocator.Manager.Auth.OAuthLogin("ada", false, connection));
                }
                finally
                {
                    // The token is deleted even when the assertion fails, so it is not left for
                    // later tests.
                    ServiceLocator.Manager.Token.DeleteToken("ada", connection);
                }
            }
        }

        /// <summary>
        /// The in-memory database with the project and user tables (username, password and the
        /// Windows authentication flag) and no rows yet.
        /// </summary>
        private static InMemorySqlManager StartUsers()
        {
            var sql = new InMemorySqlManager();
            StartRecording(sql, audit: false);
            var project = new EntityDefinition("Project", "Project");
            var user = new EntityDefinition("AuthUser", "User");
            sql.Add(project, user);
            sql.Add(
                Key(PropertyDefinition.NewPropertyString(project, "ProjectID", 50, DisplayType.ShortText)),
                PropertyDefinition.NewPropertyString(user, "Username", 255, DisplayType.ShortText),
                PropertyDefinition.NewPropertyString(user, "Password", 255, DisplayType.ShortText),
                PropertyDefinition.NewPropertyBoolean(user, "WindowsAuthentication"));
            // The model is read after the tables are added, so it includes the user columns.
            ReadModel();
            return sql;
        }

        private static DynamicModel User(string username, bool? windowsAuthentication)
        {
            var user = new DynamicModel("AuthUser", Guid.NewGuid());
            user["Username"] = username;
            // The hash comes from the same function the sign-in compares against, keyed on the
            // username.
            user["Password"] = CryptoManager.EncryptUsersPassword(username, "secret");
            user["WindowsAuthentication"] = windowsAuthentication;
            return user;
        }

        /// <summary>
        /// A database whose recorded version is one that has the Windows authentication columns.
        /// </summary>
        private sealed class UpgradedDatabase : UpgradeManager
        {
            public UpgradedDatabase()
            {
                // The protected version field is set in the constructor, so this manager reports
                // 2.2 as the database version.
                _databaseVersionNum = VersionNumberToLong(new Version(2, 2, 0, 0));
            }
        }
    }
}
