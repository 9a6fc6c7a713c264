/*
 * Writes an object to an XML file and reads it back as T with XmlSerializer, creating a new
 * serializer for typeof(T) on each call.
 */
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace CommonDtmShared
{
    public class XmlSerializerUtility<T>
    {
        public void Serialize(object obj, string serializePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // StreamWriter overwrites an existing file. obj must be a T or a type the serializer
            // knows; otherwise Serialize throws InvalidOperationException.
            using (TextWriter writer = new StreamWriter(serializePath))
            {
                serializer.Serialize(writer, obj);
            }
        }

        public T Deserialize(string filePath)
        {
            T deSerializedObject = default(T);
            // A missing file gives default(T), which is null for reference types.
            if (File.Exists(filePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                TextReader reader = new StreamReader(filePath, Encoding.UTF8);
                object obj = serializer.Deserialize(reader);
                reader.Close();
                deSerializedObject = (T)obj;
            }
            return deSerializedObject;
        }
    }
}
