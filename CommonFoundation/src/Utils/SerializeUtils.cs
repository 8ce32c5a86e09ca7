/*
 * Converts objects to and from XML with XmlSerializer, either through a string or through a file.
 * Serialize decodes the serialized bytes as UTF-8, and DeSerializeByXMLString encodes its input
 * back to UTF-8 bytes before reading, so the two form a round trip.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZenmeMex.Common.Foundation.Utils
{
    public static class SerializeUtils
    {
        public static string Serialize<T>(T obj)
        {
            var serializeString = String.Empty;

            var xs = new XmlSerializer(typeof(T));
            using (var memoryStream = new MemoryStream())
            {
                xs.Serialize(memoryStream, obj);
                // XmlSerializer writes a UTF-8 byte order mark to the stream, and GetString keeps
                // it as a leading U+FEFF character in the returned string.
                serializeString = System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
                memoryStream.Close();
            }

            return serializeString;

        }

        public static void Serialize<T>(T obj, string fileName)
        {
            var serializeString = String.Empty;
            var xs = new XmlSerializer(typeof(T));
            // FileMode.Create creates the file or truncates an existing one.
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            xs.Serialize(fileStream, obj);
            fileStream.Close();
        }

        public static T DeSerializeByXMLFile<T>(string fileName)
        {
            var xs = new XmlSerializer(typeof(T));
            // FileMode.Open throws FileNotFoundException when the file is absent.
            FileStream fileStream = new FileStream(fileName, FileMode.Open);
            T objectResult = (T)xs.Deserialize(fileStream);
            fileStream.Close();
            return objectResult;
        }

        public static T DeSerializeByXMLString<T>(string xmlString)
        {
            var objectResult = default(T);
            var xs = new XmlSerializer(typeof(T));
            using (Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlString)))
            {
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    // An empty input string makes Deserialize throw rather than return default(T).
                    objectResult = (T)xs.Deserialize(reader);
                }
                stream.Close();
            }
            return objectResult;
        }
    }
}
