using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Cydaria.HolebaseSI.Manager.Common.DataContract
{
    /// <summary>
    /// Data contract XML of the entity lists that a configuration pack file holds. The known types
    /// let a list of a base type carry instances of the types derived from it.
    /// </summary>
    public static class DataContractSerialisation
    {
        public static string WriteObjectToString<T>(T graph, IEnumerable<Type> knownTypes)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), knownTypes);
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, graph);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T GetObjectFromString<T>(byte[] content, IEnumerable<Type> knownTypes)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T), knownTypes);
            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateTextReader(content, XmlDictionaryReaderQuotas.Max))
            {
                return (T)serializer.ReadObject(reader, true);
            }
        }

        public static MemoryStream StringToStream(string content)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(content));
        }
    }
}
