using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace com.minera.Mvvm.Utilities.Json
{
    /// <summary>
    /// Simplifies JSON serialization and deserialization.
    /// </summary>
	public class JsonHelper
	{
        /// <summary>
        /// Converts an generic object to a JSON object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string Serialize(object obj)
		{
            // The check runs before the serializer is built, so an unsupported type fails with its
            // name in the message. A null obj throws at GetType.
            EnsureHasDataContractAttribute(obj.GetType());

            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(obj.GetType());
			using (MemoryStream MS = new MemoryStream())
			{
				Serializer.WriteObject(MS, obj);
				byte[] Bytes = MS.ToArray();
				// The serializer writes UTF-8, so the bytes are decoded with the same encoding.
				return Encoding.UTF8.GetString(Bytes, 0, Bytes.Length);
			}
		}

        /// <summary>
        /// Converts a JSON string to a specified C# object.
        /// </summary>
        /// <param name="text">JSON string.</param>
        /// <param name="type">Expected type of the result.</param>
        /// <returns>Result.</returns>
        public static object Deserialize(string text, Type type)
		{
            EnsureHasDataContractAttribute(type);

            DataContractJsonSerializer Serializer = new DataContractJsonSerializer(type);
			// Encoded as UTF-8 to match what Serialize produces.
			using (MemoryStream MS = new MemoryStream(Encoding.UTF8.GetBytes(text)))
			{
				return Serializer.ReadObject(MS);
			}
		}

        /// <summary>
        /// Converts a JSON string to a specified C# object.
        /// </summary>
        /// <typeparam name="T">Expected type of the result.</typeparam>
        /// <param name="text">JSON string.</param>
        /// <returns>Result.</returns>
        public static T DeserializeObject<T>(string text)
        {
            // The cast throws if the result is not a T.
            return (T)Deserialize(text, typeof(T));
        }

        /// <summary>
        /// The Json serializer only supports certain objects, including anything  
        /// marked with a DataContract attribute.  So the serializer will throw if you feed it an int, for example.
        /// We do the check here for a better exception.
        /// </summary>
        /// <param name="attributeHolder"></param>
        private static void EnsureHasDataContractAttribute(Type attributeHolder)
        {
            // These types pass without [DataContract]: string, decimal, primitives, enums, byte[],
            // DateTime, DateTimeOffset and TimeSpan.
            if (attributeHolder == typeof(string))
                return;

            if (attributeHolder == typeof(decimal))
                return;

            if (attributeHolder.GetTypeInfo().IsPrimitive)
                return;

            if(attributeHolder.GetTypeInfo().IsEnum)
                return;

            // byte[] returns here, before the element-type branch below.
            if (attributeHolder == typeof(byte[]))
                return;

            if (attributeHolder == typeof(DateTime) || attributeHolder == typeof(DateTimeOffset))
                return;

            if (attributeHolder == typeof(TimeSpan))
                return;

            // For arrays the element type decides, recursively: Foo[][] is checked twice, down to
            // Foo. Generic collections have no element type here, so they need the attribute
            // themselves.
            Type InnerType = attributeHolder.GetElementType();
            if(InnerType != null)
            {
                EnsureHasDataContractAttribute(InnerType);
                return;
            }

            Attribute Attributes = attributeHolder.GetTypeInfo().GetCustomAttribute(typeof(DataContractAttribute));
            if (Attributes != null)
                return;

            // Stops in an attached debugger before the exception is thrown.
            if (System.Diagnostics.Debugger.IsAttached)
                System.Diagnostics.Debugger.Break();
            throw new Exception("Missing [DataContract] for " + attributeHolder);
        }
    }
}
