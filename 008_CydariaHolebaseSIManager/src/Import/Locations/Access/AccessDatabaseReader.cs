/*
 * Converts an Access database into a DataSet by running a separate helper executable, which writes
 * a serialized DataSet to a temporary file. DataSetFileReader then reads that file back, and the
 * temporary file is deleted afterwards.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Data;

namespace Cydaria.HolebaseSI.Manager.Import.Locations.Access
{
    public class AccessDatabaseReader
    {
        /// <summary>
        /// Both paths are wrapped in double quotes so paths containing spaces reach the helper as
        /// single arguments, database first and destination second.
        /// </summary>
        private const string ARGUMENT_FORMAT = "\"{0}\" \"{1}\"";

        private const string READER_EXECUTABLE = "Cydaria.HolebaseSI.AccessReader.exe";

        public AccessDatabaseReader()
        {
        }

        public static bool TryRead(string path, out DataSet dataset)
        {
            // The helper is resolved from the directory of this assembly's CodeBase, so it must be
            // deployed beside it.
            string exePath = Path.Combine(Path.GetDirectoryName(new Uri(typeof(AccessDatabaseReader).Assembly.CodeBase).LocalPath), READER_EXECUTABLE);

            // GetTempFileName creates an empty file, so if the helper writes nothing, the reader
            // sees zero length and returns false.
            string destination = Path.GetTempFileName();

            Process p = Process.Start(new ProcessStartInfo(exePath, GetArguments(path, destination)) { UseShellExecute = true, WindowStyle = ProcessWindowStyle.Hidden });
            // Blocks until the helper exits; success is judged only from the file it leaves
            // behind.
            p.WaitForExit();

            DataSetFileReader reader = new DataSetFileReader(destination);

            bool result = reader.TryRead(out dataset);

            if (System.IO.File.Exists(destination))
            {
                System.IO.File.Delete(destination);
            }

            return result;
        }

        private static string GetArguments(string databasePath, string destinationPath)
        {
            return string.Format(ARGUMENT_FORMAT, databasePath, destinationPath);
        }
    }
}
