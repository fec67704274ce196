using Cydaria.HolebaseSI.Manager.IOC;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Cydaria.HolebaseSI.Manager.Tests
{
    internal static class Start
    {
        /// <summary>
        /// As the plug-in's start does (Constants.Initialise), the configuration is set up
        /// before the first log line, since the Log facade reads ServiceLocator.GlobalLogger once.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Initialise()
        {
            ServiceLocator.IsSteamPowered = true;
        }
    }
}
