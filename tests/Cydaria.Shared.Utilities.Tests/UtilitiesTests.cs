/*
 * Tests three helpers against files in fresh temp folders. ConfigurationReader reads appSettings
 * from an app.config file, with typed defaults and ${KEY} substitution. CryptoManager must
 * round-trip text through Encrypt and Decrypt. LoggerTemplate must write a formatted message to
 * its log file.
 */
using System;
using System.IO;
using Cydaria.Shared.Utilities.Configuration;
using Cydaria.Shared.Utilities.Diagnostics.Logging.Log4Net;
using Cydaria.Shared.Utilities.Security.Cryptography;
using Xunit;

namespace Cydaria.Shared.Utilities.Tests
{
    public class UtilitiesTests
    {
        /// <summary>
        /// Returns a new folder that already exists under the temp path, named by a GUID, so no two
        /// tests share files.
        /// </summary>
        private static string TempFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ConfigurationReaderReadsSettingsWithEmbeddedKeys()
        {
            var file = Path.Combine(TempFolder(), "app.config");
            // LOGS embeds ${ROOT}, and the reader is expected to substitute it: C:\data followed
            // by \logs gives C:\data\logs.
            File.WriteAllText(file, "<configuration><appSettings>" +
                "<add key=\"ROOT\" value=\"C:\\data\" />" +
                "<add key=\"LOGS\" value=\"${ROOT}\\logs\" />" +
                "<add key=\"RETRIES\" value=\"3\" />" +
                "<add key=\"ENABLED\" value=\"1\" />" +
                "</appSettings></configuration>");
            var reader = new ConfigurationReader(file);

            Assert.Equal("C:\\data\\logs", reader.GetConfiguration("LOGS"));
            // The type of the default picks the conversion: "3" becomes the int 3, and "1" is read
            // as true for a bool.
            Assert.Equal(3, reader.GetConfiguration("RETRIES", 0));
            Assert.True(reader.GetConfiguration("ENABLED", false));
            Assert.Equal("fallback", reader.GetConfiguration("MISSING", "fallback"));
            // A missing key with no default throws a plain Exception, while a null key throws
            // ArgumentNullException.
            Assert.Throws<Exception>(() => reader.GetConfiguration("MISSING"));
            Assert.Throws<ArgumentNullException>(() => reader.GetConfiguration(null));
        }

        [Fact]
        public void ConfigurationReaderSkipsSettingsWithoutAKey()
        {
            var file = Path.Combine(TempFolder(), "app.config");
            // The clear element has no key attribute, and the reader must skip it without failing.
            File.WriteAllText(file, "<configuration><appSettings><clear />" +
                "<add key=\"RETRIES\" value=\"3\" />" +
                "</appSettings></configuration>");

            Assert.Equal("3", new ConfigurationReader(file).GetConfiguration("RETRIES"));
        }

        [Fact]
        public void InstallationPathIsReadFromItsOwnSetting()
        {
            var file = Path.Combine(TempFolder(), "app.config");
            File.WriteAllText(file, "<configuration><appSettings>" +
                "<add key=\"databaseConnectionString\" value=\"Server=db\" />" +
                "<add key=\"installationPath\" value=\"C:\\Cydaria\" />" +
                "</appSettings></configuration>");

            // The constant must name the installationPath setting, not the connection string
            // listed before it.
            Assert.Equal("C:\\Cydaria", new ConfigurationReader(file).GetConfiguration(ConfigConstant.INSTALLATION_PATH));
        }

        [Fact]
        public void CryptoManagerDecryptsWhatItEncrypted()
        {
            // The text is longer than forty characters and holds non-ASCII symbols, so the round
            // trip must hold for long, multi-byte input.
            var plain = "a connection string longer than one forty-character chunk: £€ and more";
            var encrypted = CryptoManager.Encrypt(plain);

            Assert.StartsWith("HBENC", encrypted);
            Assert.DoesNotContain("connection", encrypted);
            Assert.Equal(plain, CryptoManager.Decrypt(encrypted));
            // Text without the prefix is returned by Decrypt unchanged.
            Assert.Equal("not encrypted", CryptoManager.Decrypt("not encrypted"));
        }

        [Fact]
        public void LoggerTemplateWritesToItsFile()
        {
            var file = Path.Combine(TempFolder(), "test.log");
            var logger = new LoggerTemplate(file);

            // A null format argument still yields output, leaving nothing after "of ".
            logger.LogError("Failed {0} of {1}", 2, null);
            logger.Close();

            Assert.Contains("Failed 2 of ", File.ReadAllText(file));
        }
    }
}
