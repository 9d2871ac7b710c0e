/*
 * Converts objects to indented UTF-8 XML strings and back with XmlSerializer, and writes text to
 * files. The two conversion methods never throw. On failure they return null and put the message
 * in the out error, which is the empty string on success. Callers therefore compare error with ""
 * instead of catching exceptions.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace XmlDataExchangeManager
{
	public class Serializer
	{
		public Serializer(){ }

		public string GetSerializedValue(object obj, XmlSerializerNamespaces ns, out string error)
		{
			try
			{
				error = "";
				// With no namespaces supplied, a single empty prefix-to-namespace pair stops
				// XmlSerializer from adding the default xsi and xsd declarations to the root
				// element.
				if (ns == null)
				{
					ns = new XmlSerializerNamespaces();
					ns.Add("", "");
				}
				string xmlString = null;
				MemoryStream memoryStream = new MemoryStream();
				XmlSerializer xs = new XmlSerializer(obj.GetType());
				// The false argument leaves out the byte order mark, so the returned string begins
				// directly with the XML declaration.
				XmlTextWriter xmlTextWriter = new XmlTextWriter((Stream)memoryStream, (Encoding)new UTF8Encoding(false));
				xmlTextWriter.Formatting = Formatting.Indented;
				xs.Serialize(xmlTextWriter, obj, ns);
				memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                xmlString = UTF8ByteArrayToString(memoryStream.ToArray());
                return xmlString;
			}
			catch(Exception ex)
			{
                error = "XmlDataManagerWin32.dll serializzazione fallita" + ex.Message;
				return null;
			}
		}

		public  object GetDeserializedValue(string xml, System.Type type, out string error)
		{
			try
			{
				error = "";
				MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(xml));
				XmlSerializer xs = new XmlSerializer(type);
				XmlReaderSettings settings = new XmlReaderSettings();
				// Input that contains a DTD is rejected with an exception, which lands in error,
				// and with no resolver no external resource is loaded.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				return xs.Deserialize(XmlReader.Create((Stream)memoryStream, settings));
			}
			catch(Exception ex)
			{
				error = "XmlDataManagerWin32.dll deserializzazione fallita" + ex.Message;
				return null;
			}
		}

		private string UTF8ByteArrayToString(byte[] characters)
		{
			UTF8Encoding encoding = new UTF8Encoding();
			string constructedString = encoding.GetString(characters);
			return (constructedString);
		}

		private byte[] StringToUTF8ByteArray(string pXmlString)
		{
			UTF8Encoding encoding = new UTF8Encoding();
			byte[] byteArray = encoding.GetBytes(pXmlString);
			return byteArray;
		}

		public void save(string filename, string content)
		{
            // StreamWriter overwrites an existing file and writes UTF-8 without a byte order mark;
            // a null content writes nothing and leaves an empty file.
            using (TextWriter tw = new StreamWriter(filename))
            {
                tw.Write(content);
                tw.Flush();
            }
		}
	}
}
