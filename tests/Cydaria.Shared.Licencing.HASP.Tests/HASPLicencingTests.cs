/*
 * HASP licencing is opened with a logger writing to a new temporary file. The test checks that the
 * local and the named-server licence requests both return something other than StatusOk, and that
 * IsLicenced stays false.
 */
using System;
using System.IO;
using Aladdin.HASP;
using Cydaria.Shared.Utilities.Diagnostics.Logging.Log4Net;
using Xunit;

namespace Cydaria.Shared.Licencing.HASP.Tests
{
    public class HASPLicencingTests
    {
        [Fact]
        public void GetLicenseIsRefused()
        {
            var logger = new LoggerTemplate(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log"));
            // The using block disposes the licencing object even when an assertion throws.
            using (var licencing = new HASPLicencing("HoleBASE SI", 1, logger, Path.GetTempPath()))
            {
                Assert.NotEqual(HaspStatus.StatusOk, licencing.GetLicense());
                Assert.NotEqual(HaspStatus.StatusOk, licencing.GetLicense("licence-server"));
                Assert.False(licencing.IsLicenced);
            }
        }
    }
}
