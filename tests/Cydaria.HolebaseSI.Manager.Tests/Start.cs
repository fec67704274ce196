using Cydaria.HolebaseSI.Manager.IOC;
using Cydaria.HolebaseSI.Model.License;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// As the plug-in's start does (Constants.Initialise, for the civil extension), the product and
    /// the configuration are set up once before the first log line, since the Log facade reads
    /// ServiceLocator.GlobalLogger once. Test classes that log call Initialise from their
    /// constructor; the static constructor runs on one thread only.
    /// </summary>
    internal static class Start
    {
        static Start()
        {
            ServiceLocator.IsSteamPowered = true;
            ServiceLocator.ProductCode = ProductCode.CIVIL3D_EXTENSION;
        }

        internal static void Initialise()
        {
        }
    }
}
