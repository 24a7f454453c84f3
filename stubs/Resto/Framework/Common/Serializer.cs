// Replacement for the maker's framework (Resto.Framework.Common.XmlSerialization): XML
// deserialization on XmlSerializer.
using System.IO;
using System.Xml.Serialization;

namespace Resto.Framework.Common.XmlSerialization
{
    public static class Serializer
    {
        /// <param name="stream">The XML document.</param>
        /// <param name="flag">Not used by this replacement.</param>
        public static T Deserialize<T>(Stream stream, bool flag)
        {
            return (T) new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
