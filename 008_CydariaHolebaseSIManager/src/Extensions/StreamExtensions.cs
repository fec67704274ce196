using Newtonsoft.Json;
using System.IO;

namespace Cydaria.HolebaseSI.Manager.Extensions
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Deserialize a Json stream into an object of type T
        /// </summary>
        /// <typeparam name="T">Type of the deserialized object</typeparam>
        /// <param name="stream">The stream of Json data</param>
        /// <returns>Returns an object of type T with the values from the Json stream parsed into it</returns>
        public static T Deserialize<T>(this Stream stream)
        {
            // Disposing the StreamReader also closes the passed stream, so the caller cannot reuse
            // it afterwards.
            JsonSerializer jsonSerializer = new JsonSerializer();
            using (StreamReader reader = new StreamReader(stream))
            {
                using (JsonTextReader jsonTextReader = new JsonTextReader(reader))
                {
                    // An empty stream gives default(T) rather than throwing, which for a reference
                    // type is null.
                    return jsonSerializer.Deserialize<T>(jsonTextReader);
                }
            }
        }
    }
}
