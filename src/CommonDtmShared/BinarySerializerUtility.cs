using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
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

            if (File.Exists(filePath))
            {
                using (Stream stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new ModelTypesBinder();
                    deSerializedObject = formatter.Deserialize(stream);
                    stream.Close();
                }
            }

            return (deSerializedObject);
        }

        /// <summary>
        /// Lets Deserialize build only the types of this library's models and the framework types
        /// they are made of (primitives, strings, enums, Guid, Color and the collections); a file
        /// naming any other type is refused with a SerializationException.
        /// </summary>
        internal sealed class ModelTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsModelType(type))
                {
                    throw new SerializationException("Type not allowed in a model file: " + typeName);
                }
                return type;
            }

            private static bool IsModelType(Type type)
            {
                if (type.IsArray)
                {
                    return IsModelType(type.GetElementType());
                }
                if (type.IsGenericType && !type.GetGenericArguments().All(IsModelType))
                {
                    return false;
                }
                Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
                return definition.Assembly == typeof(BinarySerializerUtility).Assembly
                    || definition.IsPrimitive || definition.IsEnum || definition == typeof(string) || definition == typeof(object)
                    || definition == typeof(Guid) || definition == typeof(Color)
                    || (definition.Assembly == typeof(object).Assembly && definition.FullName.StartsWith("System.Collections."));
            }
        }
    }
}
