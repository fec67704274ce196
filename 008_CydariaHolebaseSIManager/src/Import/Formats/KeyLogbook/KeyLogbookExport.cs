using System.IO;
using System.Linq;

using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.KeyLogbook
{
    /// <summary>
    /// Wraps a zipped KeyLogbook export: it is unpacked to a folder and the AGS4 file inside is
    /// then located.
    /// </summary>
    public class KeyLogbookExport
    {
        /// <summary>
        /// The search pattern for the AGS4 file inside the export
        /// </summary>
        private const string AGS4_SEARCH_PATTERN = "KeyLogbook*[AGS4].ags";

        /// <summary>
        /// The _export path
        /// </summary>
        private string _exportPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyLogbookExport"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <exception cref="ImportException">path</exception>
        public KeyLogbookExport(string path)
        {
            if (path == null)
            {
                throw new ImportException(ImportException.Type.ArgumentNull, "path");
            }

            _exportPath = path;
        }

        /// <summary>
        /// Tries the extract export file.
        /// </summary>
        /// <param name="path">The path to extract contents to.</param>
        /// <returns><c>True</c> if file exists and could be unzipped, else false.</returns>
        public bool TryExtract(string path)
        {
            // Both the archive and the target folder must already exist; this never creates the
            // folder.
            if (File.Exists(_exportPath) && Directory.Exists(path))
            {
                try
                {
                    ZipUtil.UnZipFiles(_exportPath, path, null, false);
                    return true;
                }
                catch (System.Exception ex)
                {
                    // Any unzip failure is logged and reported as false rather than thrown to the
                    // caller.
                    Log.Error("Could not unzip {0} into {1}", ex, _exportPath, path);
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Locates the ags file.
        /// </summary>
        /// <param name="extractedPath">The extracted path.</param>
        /// <param name="agsPath">The ags path.</param>
        /// <returns><c>True</c> if an AGS4 file was found.</returns>
        public bool TryLocateAgs4File(string extractedPath, out string agsPath)
        {
            agsPath = null;
            if (!Directory.Exists(extractedPath))
            {
                Log.Error("Could not locate {0}", extractedPath);
                return false;
            }

            // Only the top folder is searched and the first match wins when several files fit the
            // pattern.
            agsPath = Directory.GetFiles(extractedPath, AGS4_SEARCH_PATTERN, SearchOption.TopDirectoryOnly).FirstOrDefault();

            return (!string.IsNullOrWhiteSpace(agsPath));
        }
    }
}
