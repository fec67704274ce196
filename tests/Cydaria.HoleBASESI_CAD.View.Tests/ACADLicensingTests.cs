using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HoleBASESI_CAD.Resources.UI.Licensing;
using Cydaria.HoleBASESI_CAD.View.AutodeskLicensing;
using Xunit;

namespace Cydaria.HoleBASESI_CAD.View.Tests
{
    /// <summary>
    /// The licence library (sadlm.dll) is not there: every check must come back refused.
    /// </summary>
    public class ACADLicensingTests
    {
        static ACADLicensingTests()
        {
            // As the plug-in starts (Constants.Initialise for the geotechnical module), before its
            // first log line.
            ServiceLocator.IsSteamPowered = true;
        }

        [Fact]
        public void GetLicense_IsRefusedWithTheCannotCheckMessage()
        {
            string error;

            Assert.False(ACADLicensing.GetLicense(out error));
            Assert.Equal(AutodeskLicense.CannotCheckLicenseMessage, error);
        }

        [Fact]
        public void IsLicensed_IsFalse()
        {
            Assert.False(ACADLicensing.IsLicensed());
        }
    }
}
