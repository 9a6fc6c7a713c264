/*
 * Writes any object graph to a file with BinaryFormatter and reads it back as an untyped object,
 * so the caller must cast the result to the type it stored. The two methods share no state. Each
 * call opens its own stream, and a path written by Serialize is read back by Deserialize.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CommonDtmShared
{
    /// <summary>
    /// This utility helps to make file system access simple
    /// Essentially provides serialize and deserialize functionality
    /// </summary>
    public class BinarySerializerUtility
    {
        /// <summary>
        /// Serializes the model under provided file and path
        /// </summary>
        /// <param name="dataModel">The model to Serialize</param>
        /// <param name="serializePath">Path to serialize the file</param>
        public void Serialize(object dataModel, string serializePath)
        {
            // FileMode.Create makes a new file or truncates an existing one, so each call replaces
            // the whole previous content.
            Stream stream = File.Open(serializePath, FileMode.Create);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, dataModel);
            stream.Close();
        }

        /// <summary>
        /// Deserializes the file provided and returns the model
        /// </summary>
        /// <param name="filePath">File to deserialize</param>
        /// <returns>model object returned. type casting to other classes is needed</returns>
        public object Deserialize(string filePath)
        {
            object deSerializedObject = null;

            // A missing file is not an error: the method then returns null, which callers must
            // check before casting.
            if (File.Exists(filePath))
            {
                using (Stream stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    deSerializedObject = formatter.Deserialize(stream);
                    stream.Close();
                }
            }

            return (deSerializedObject);
        }
    }
}
