/*
 * Deserializes a single DataSet that was written to a file with BinaryFormatter. The constructor
 * fails fast when the file is missing. TryRead treats an empty file or any exception as a failed
 * read, returning false with the DataSet left null, and logs the exception. A nested binder is
 * consulted for every type named in the stream and rejects types whose assembly is not one of four
 * listed framework assemblies.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using Cydaria.HolebaseSI.Manager.Common.Logging;

namespace Cydaria.HolebaseSI.Manager.Import.Locations.Access
{
    /// <summary>
    /// Reads a single, serialized DataSet from a file
    /// </summary>
    public class DataSetFileReader
    {
        public string Path { get; set; }

        public DataSetFileReader(string path)
        {
            this.Path = path;

            // The existence check happens at construction, so the file must already exist;
            // AccessDatabaseReader relies on GetTempFileName having created it.
            if (!File.Exists(Path))
            {
                throw new System.IO.FileNotFoundException(path);
            }
        }

        /// <summary>
        /// Determines whether the instance is processable
        /// </summary>
        public bool TryRead(out DataSet dataset)
        {
            dataset = null;

            try
            {
                FileInfo fi = new FileInfo(Path);
                // A zero-length file means nothing was written, so deserialization is not
                // attempted and the result is false.
                if (fi.Length > 0)
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The binder runs for each type name in the stream, so a disallowed type
                    // aborts Deserialize with a SerializationException that the catch below turns
                    // into false.
                    formatter.Binder = new DataSetTypeBinder();

                    using (FileStream fileStream = new FileStream(Path, FileMode.Open))
                    {
                        dataset = (DataSet)formatter.Deserialize(fileStream);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception goes both to the console and to the log, and the out DataSet stays
                // null.
                Console.WriteLine(ex.ToString());
                Log.Error("Could not read {0}", ex, Path);
                return false;
            }
        }

        /// <summary>
        /// Only allows framework types that a serialized DataSet is made of
        /// </summary>
        private sealed class DataSetTypeBinder : SerializationBinder
        {
            /// <summary>
            /// Matching uses the default string comparer, so it is exact and case-sensitive.
            /// </summary>
            private static readonly string[] AllowedAssemblies = { "mscorlib", "System", "System.Data", "System.Xml" };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // AssemblyName parses the full display name down to its simple name, so version,
                // culture and public key token are ignored in the check.
                string simpleName = new AssemblyName(assemblyName).Name;

                if (!AllowedAssemblies.Contains(simpleName))
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }

                // throwOnError is true, so a name that cannot be resolved raises instead of
                // returning null.
                return Type.GetType(typeName + ", " + assemblyName, true);
            }
        }
    }
}
