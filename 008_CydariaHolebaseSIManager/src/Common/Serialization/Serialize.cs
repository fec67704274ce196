/*
 * Converts objects to and from byte arrays or memory streams with one shared BinaryFormatter, and
 * to and from XML strings with XmlSerializer. Binary output from either write method can be read
 * back by the matching BinaryDeSerialze overload, which handles rewinding itself.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Cydaria.HolebaseSI.Manager.Common.Serialization
{
	public static class Serialize
	{
		/// <summary>
		/// Shared by every binary call, so all binary data is written and read with the same
		/// formatter.
		/// </summary>
		static IFormatter _binarySerializer = new BinaryFormatter();

		/// <summary>
		/// Serialize an object to a byte array. Object must be Serializable
		/// </summary>
		public static byte[] BinarySerialze(object obj)
		{
			MemoryStream ms = new MemoryStream();
			_binarySerializer.Serialize(ms, obj);

			// ToArray copies just the written bytes, so the result stays valid without the stream.
			return ms.ToArray();
		}

		/// <summary>
		/// Serialize an object to a memory stream. Object must be serializable
		/// </summary>
		public static MemoryStream BinarySerialzeToStream(object obj)
		{
			MemoryStream ms = new MemoryStream();
			_binarySerializer.Serialize(ms, obj);
			// Returned with Position at the end of the written data; rewind before reading, as
			// BinaryDeSerialze(MemoryStream) does.
			return ms;
		}

		/// <summary>
		/// Take a byte array containing a serializble object (probably created using BinarySerialze) and convert it back to 
		/// the orginal object.
		/// </summary>
		public static object BinaryDeSerialze(byte[] bytes)
		{
			object result = null;
			using (MemoryStream ms = new MemoryStream())
			{
				// Copies the bytes into a fresh stream and rewinds it so reading starts at the
				// first byte; a null array throws.
				ms.Write(bytes, 0, bytes.Length);
				ms.Position = 0;
				result = _binarySerializer.Deserialize(ms);
			}

			return result;
		}

		public static object BinaryDeSerialze(MemoryStream stream)
		{
			stream.Position = 0;
			return _binarySerializer.Deserialize(stream);
		}

		public static string XMLSerialze(object obj)
		{
			// Uses the runtime type, so a derived instance is written with its own members; null
			// throws here.
			XmlSerializer ser = new XmlSerializer(obj.GetType());
			using (StringWriter textWriter = new StringWriter())
			{
				ser.Serialize(textWriter, obj);
				return textWriter.ToString();
			}
		}

		public static object XMLDeSerialze<T>(string xml)
		{
			// The result comes back typed as object; callers cast it to T.
			XmlSerializer ser = new XmlSerializer(typeof(T));
			using (XmlReader xmlReader = XmlReader.Create(new StringReader(xml)))
			{
				return ser.Deserialize(xmlReader);
			}
		}
	}
}
