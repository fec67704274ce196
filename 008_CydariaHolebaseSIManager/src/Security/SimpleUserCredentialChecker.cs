/*
 * Checks a username and password against the user table in the given instance's database. It
 * hashes the password and looks for a matching user that is active, unexpired and not deleted. The
 * username compare ignores case, and the hash is computed from both username and password.
 */
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;
using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Manager.Persistance;
using Cydaria.HolebaseSI.Model.SystemConfiguration;
using Cydaria.HolebaseSI.Model.Web.Configuration;
using System;
using System.Data.SqlClient;

namespace Cydaria.HolebaseSI.Manager.Security
{
    public class SimpleUserCredentialChecker
    {
        /// <summary>
        /// A row matches only when IsActive is null or 1, ExpiryDate is null or after the server's
        /// current time, and sysAction is null or not 'delete'; the scalar result is the first
        /// matching Id.
        /// </summary>
        private const String USER_QUERY = @"select [Id]
                                            from [COR_AuthUser]
                                            where LOWER([Username]) = LOWER(@username)
                                            and [Password] = @passwordHash
                                            and ([IsActive] is null or [IsActive] = 1)
                                            and ([ExpiryDate] is null or [ExpiryDate] > GetDate())
                                            and (sysAction != 'delete' or sysAction is null)
                                            ";

        /// <summary>
        /// Encrypts the provided password and checks against the DB, true if found
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password">The plain text to check</param>
        /// <param name="isValid">The flag which says if the user is found or not</param>
        /// <param name="userId">The users ID otherwise null</param>
        /// <returns></returns>
        public Boolean TryCheck(Instance instance, String username, String password, out Boolean isValid, out Guid? userId)
        {
            // A connection manager is built from the instance's connection settings for each check
            // and disposed when the using block ends.
            using (var directSQLManager = new DirectSQLManager(new DatabaseConnectionSQL(
                        instance.DatabaseConnectionName,
                        instance.DatabaseServer,
                        instance.DatabaseName,
                        instance.DatabaseUsername,
                        instance.DatabasePassword, true)))
            {
                var query = new DirectSQLQuery(USER_QUERY);

                query.AddParameter("@username", username);
                // The Password column is compared with this hash, so the plain text is not sent to
                // the query.
                query.AddParameter("@passwordHash", CryptoManager.EncryptUsersPassword(username, password));

                // Both outputs start as not found, so every path, including a SQL error, leaves
                // them set.
                userId = null;
                isValid = false;

                try
                {
                    // A non-Guid result, such as null when no row matches, leaves the user not
                    // found.
                    var result = directSQLManager.ExecuteScalar(query);

                    if (result is Guid)
                    {
                        userId = (Guid)result;
                        isValid = true;
                    }
                }
                catch (SqlException ex)
                {
                    Log.Error("Cannot execute query: " + ex.ToString());
                }
            }

            // The result always equals isValid, since both are set together.
            return userId.HasValue;
        }
    }
}
