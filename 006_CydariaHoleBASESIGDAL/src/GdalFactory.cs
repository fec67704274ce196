/*
 * Loads a GDAL implementation assembly chosen by process bitness at run time and hands out its
 * IGdal. Create asks LoadImplementor to find and cache the implementing type, then creates an
 * instance. It runs Initialise while an AssemblyResolve hook is attached, so dependencies load
 * from a GDALX64 or GDALX86 folder beside this assembly. The static constructor fixes the platform
 * name once from the process bitness.
 */
using System;
using System.IO;
using System.Reflection;
namespace Cydaria.HoleBASESI.GDAL
{
    /// <summary>
    /// Contract that the implementation assembly fulfils; Create calls Initialise before returning
    /// an instance.
    /// </summary>
    public interface IGdal
    {
        #region Method

        void Initialise();

        IOgrDataReader GetIOgrDataReader(OgrDataReaderParameter ogrDataReaderParameter);

        #endregion Method
    }

    public static class GdalFactory
    {
        #region Method

        private static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var executingAssembly = typeof(GdalFactory).Assembly;
            var directoryName = Path.GetDirectoryName(executingAssembly.Location);
            directoryName = Path.Combine(directoryName, PLATFORM);
            var assemblyName = new AssemblyName(args.Name);
            var fileName = Path.ChangeExtension(assemblyName.Name, "dll");
            fileName = Path.Combine(directoryName, fileName);
            return File.Exists(fileName) ? Assembly.LoadFrom(fileName) : null;
        }

        public static IGdal Create()
        {
            IGdal iGdal = null;
            if (LoadImplementor())
            {
                // The found type needs a public parameterless constructor.
                iGdal = Activator.CreateInstance(_gdalType) as IGdal;
                // The hook is attached only around Initialise, so later loads do not probe the
                // platform folder.
                AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
                iGdal.Initialise();
                AppDomain.CurrentDomain.AssemblyResolve -= AssemblyResolve;
            }
            // Null when the loaded assembly holds no IGdal type.
            return iGdal;
        }

        private static bool LoadImplementor()
        {
            if (_gdalType == null)
            {
                // Binds by display name to an assembly named after PLATFORM with this assembly's
                // own version, so both must carry the same version number; Assembly.Load throws if
                // none matches.
                var assemblyString = string.Format("{0}, Version={1}, Culture=neutral, PublicKeyToken=null", PLATFORM, typeof(GdalFactory).Assembly.GetName().Version);
                var assembly = Assembly.Load(assemblyString);
                foreach (var type in assembly.GetTypes())
                {
                    // The first assignable type wins and is cached in _gdalType, so later calls
                    // skip loading.
                    if (typeof(IGdal).IsAssignableFrom(type))
                    {
                        _gdalType = type;
                        break;
                    }
                }
            }
            return _gdalType != null;
        }

        #endregion Method

        #region Field

        private static Type _gdalType;
        private static readonly string PLATFORM;

        #endregion Field

        #region Construct

        static GdalFactory()
        {
            if (Environment.Is64BitProcess)
            {
                PLATFORM = "GDALX64";
            }
            else
            {
                PLATFORM = "GDALX86";
            }
        }

        #endregion Construct
    }
}
