using System.IO;
using System.Linq;
using System.Collections.Generic;
using Cydaria.HolebaseSI.Manager.Common;
using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Formats.CSV
{
    /// <summary>
    /// Wraps a zipped CSV export: it is unpacked to a folder and every CSV file inside is then
    /// located.
    /// </summary>
    public class CSVZipExport
    {
        /// <summary>
        /// The _export path
        /// </summary>
        private string _exportPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="CSVZipExport"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <exception cref="ImportException">path</exception>
        public CSVZipExport(string path)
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
        /// Locates the csv files.
        /// </summary>
        /// <param name="extractedPath">The extracted path.</param>
        /// <param name="csvPath">The csv paths.</param>
        /// <returns><c>True</c> if at least one csv file was found.</returns>
        public bool TryLocateCSVFile(string extractedPath, out List<string> csvPath)
        {
            // The out list is never null, even when the folder is missing.
            csvPath = new List<string>();
            if (!Directory.Exists(extractedPath))
            {
                Log.Error("Could not locate {0}", extractedPath);
                return false;
            }

            // Only the top folder is searched; CSV files in subfolders are not found.
            csvPath = Directory.GetFiles(extractedPath, "*.csv", SearchOption.TopDirectoryOnly).ToList();

            return (csvPath.Count > 0);
        }


    }
}
