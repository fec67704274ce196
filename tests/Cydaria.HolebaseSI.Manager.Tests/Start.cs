using Cydaria.HolebaseSI.Manager.IOC;

namespace Cydaria.HolebaseSI.Manager.Tests
{
    /// <summary>
    /// As the plug-in's start does (Constants.Initialise), the configuration is set up once before
    /// the first log line, since the Log facade reads ServiceLocator.GlobalLogger once. Test classes
    /// that log call Initialise from their constructor; the static constructor runs on one thread only.
    /// </summary>
    internal static class Start
    {
        static Start()
        {
            ServiceLocator.IsSteamPowered = true;
        }

        internal static void Initialise()
        {
        }
    }
}
