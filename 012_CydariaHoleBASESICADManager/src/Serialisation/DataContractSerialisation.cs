/*
 * Converts an object of any data-contract type to and from XML with DataContractSerializer, either
 * as an in-memory string or as a file on disk. The string pair and the file pair are independent
 * of each other. Each call builds a new serializer for T, so XML written for one T reads back only
 * through the same T. The file methods also print progress lines to the console.
 */
using System.Runtime.Serialization;
using System.IO;
using System.Xml;
using System.Text;
using System;

namespace Cydaria.HoleBASESI_CAD.Manager.Serialisation
{
    /// <summary>
    /// Seriallsation of Hatch Templates and Strips
    /// </summary>
    public static class DataContractSerialisation
    {
        public static string WriteObjectToString<T>(T definition)
        {
            string xml = null;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(memoryStream, definition);
                // The write leaves the position at the end of the stream, so it is rewound here;
                // otherwise ReadToEnd would return an empty string.
                memoryStream.Position = 0;

                using (StreamReader sr = new StreamReader(memoryStream))
                {
                    xml = sr.ReadToEnd();
                }
            }

            return xml;
        }

        public static T GetObjectFromString<T>(string content)
        {

            // A null content is turned into empty input so GetBytes is never handed null. The new
            // quotas object applies the default reader limits.
            XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(Encoding.UTF8.GetBytes(content ?? ""), new XmlDictionaryReaderQuotas());

            DataContractSerializer ser = new DataContractSerializer(typeof(T));

            // Passing true makes ReadObject check that the root element's name and namespace match
            // the data contract of T before it deserialises.
            T deserialised = (T)ser.ReadObject(reader, true);

            reader.Close();

            return deserialised;
        }

        public static void WriteObject<T>(string fileName, T definition)
        {

            Console.WriteLine("Creating a Person object and serializing it.");
            // FileMode.Create replaces any existing file of the same name.
            FileStream writer = new FileStream(fileName, FileMode.Create);
            DataContractSerializer ser = new DataContractSerializer(typeof(T));
            ser.WriteObject(writer, definition);
            writer.Close();
        }

        public static T ReadObject<T>(string fileName)
        {

            Console.WriteLine("Deserializing an instance of the object.");
            // FileMode.Open needs the file to exist already. The reader is closed before the
            // underlying stream.
            FileStream fs = new FileStream(fileName, FileMode.Open);
            XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(fs, new XmlDictionaryReaderQuotas());
            DataContractSerializer ser = new DataContractSerializer(typeof(T));

            T deserialised = (T)ser.ReadObject(reader, true);
            reader.Close();
            fs.Close();
            Console.WriteLine($"ToString:{deserialised.ToString()}");

            return deserialised;
        }
    }
}
