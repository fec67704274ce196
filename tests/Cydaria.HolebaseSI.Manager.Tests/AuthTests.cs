using Cydaria.HolebaseSI.Manager.Common;
using Xunit;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    public class AuthTests
    {
        [Fact]
        public void CryptoManagerRoundTripsTextLongerThanOneChunk()
        {
            // 57 characters, including a non-ASCII '£' and a colon, which is more than fits in one
            // chunk.
            string secret = new string('x', 45) + " £ pass:word";
            string encrypted = CryptoManager.Encrypt(secret);

            Assert.StartsWith("HBENC", encrypted);
            Assert.DoesNotContain(secret, encrypted);
            Assert.Equal(secret, CryptoManager.Decrypt(encrypted));
            // Text without the prefix was never encrypted and comes back as it is.
            Assert.Equal("plain", CryptoManager.Decrypt("plain"));
        }

        [Fact]
        public void UsersPasswordHashIgnoresUsernameCaseOnly()
        {
            string hash = CryptoManager.EncryptUsersPassword("Admin", "secret");

            // The username's case is folded before hashing, but the password's case is not.
            Assert.Equal(hash, CryptoManager.EncryptUsersPassword("admin", "secret"));
            Assert.NotEqual(hash, CryptoManager.EncryptUsersPassword("admin", "Secret"));
            // 64 upper-case hex digits, which is a 32-byte hash.
            Assert.Matches("^[0-9A-F]{64}$", hash);
        }
    }
}
