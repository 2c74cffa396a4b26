/*
 * Serializes objects of a reference type T to XML files or strings with XmlSerializer, and reads
 * them back from files. Every method catches and discards exceptions. The file writers simply
 * return, while the string and read methods return null (default(T) for a class) on failure.
 * Overloads without an Encoding use UTF-8 and otherwise match the overloads that take one.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Zalnodor.Interest.Base.Helpers
{
    public class XMLObjectSerializer<T> where T : class
    {
        public static void XmlSerialize(string filePath, T serializableObject)
        {
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(T));
                // File.CreateText writes UTF-8 and overwrites any existing file. An error here or
                // during Serialize is swallowed, so the caller gets no sign of failure.
                var streamWriter = File.CreateText(filePath);
                xmlSerializer.Serialize(streamWriter, serializableObject);
                streamWriter.Flush();
                streamWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        public static void XmlSerialize(string filePath, T serializableObject, Encoding encoding)
        {
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(T));
                // Passing false means an existing file is overwritten instead of appended to.
                var streamWriter = new StreamWriter(filePath, false, encoding);
                xmlSerializer.Serialize(streamWriter, serializableObject);
                streamWriter.Flush();
                streamWriter.Close();
            }
            catch (Exception)
            {
            }
        }

        public static string XmlSerializeToString(T serializableObject)
        {
            return XMLObjectSerializer<T>.XmlSerializeToString(serializableObject, Encoding.UTF8);
        }

        public static string XmlSerializeToString(T serializableObject, Encoding encoding)
        {
            // Stays null when creating the serializer or serializing throws.
            string resultString = null;
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(T));
                var memoryStream = new MemoryStream();
                var streamWriter = new StreamWriter(memoryStream, encoding);
                xmlSerializer.Serialize(streamWriter, serializableObject);
                // Decodes only the written length of the stream's buffer, because GetBuffer can
                // return unused capacity beyond it.
                resultString = encoding.GetString(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
                streamWriter.Flush();
                streamWriter.Close();
            }
            catch (Exception)
            {
            }
            return resultString;
        }

        public static T XmlDeserialize(string filePath)
        {
            T result;
            // Because T is constrained to class, this is null, and it is returned when the file is
            // missing, unreadable or not valid XML for T.
            result = default(T);
            try
            {
                var xmlSerializing = new XmlSerializer(typeof(T));
                using (StreamReader streamReader = File.OpenText(filePath))
                {
                    result = (T)xmlSerializing.Deserialize(streamReader);
                    streamReader.Close();
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static T XmlDeserialize(string filePath, Encoding encoding)
        {
            T result;
            result = default(T);
            try
            {
                var xmlSerializing = new XmlSerializer(typeof(T));
                // Same as the overload above, but decodes the file with the given encoding instead
                // of File.OpenText's UTF-8 default.
                using (StreamReader streamReader = new StreamReader(filePath, encoding))
                {
                    result = (T)xmlSerializing.Deserialize(streamReader);
                    streamReader.Close();
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
