using System;
using System.IO;
using System.Xml.Serialization;

using Resto.Framework.Common.Crypto;

namespace iikoCoffeHouseInterface
{
    /// <summary>
    /// Reads and writes the exchange files. Crypter starts as the DES crypter of the exchange
    /// files; null means plain XML.
    /// </summary>
    public static class XMLHelper
    {
        private static readonly byte[] EXCHANGE_KEY = { 0x5A, 0x17, 0xC3, 0x8E, 0x2B, 0x64, 0xF1, 0x9D };

        static XMLHelper()
        {
            InitCrypter();
        }

        public static CrypterBase Crypter { get; set; }

        public static void InitCrypter()
        {
            Crypter = new DESCrypter { Settings = new DesSettings { Key = (byte[])EXCHANGE_KEY.Clone() } };
        }

        /// <summary>
        /// Decrypts with the crypter when one is set; a file that does not read that way is read
        /// as plain XML, so plain and encrypted exchange files load alike.
        /// </summary>
        public static T LoadXmlClass<T>(string path)
        {
            return (T)LoadXmlClass(typeof(T), path);
        }

        /// <summary>LoadXmlClass for a type known at run time only.</summary>
        public static object LoadXmlClass(Type type, string path)
        {
            byte[] data = File.ReadAllBytes(path);
            if (Crypter != null)
            {
                try
                {
                    return Deserialize(type, Crypter.DecryptData(data));
                }
                catch (Exception)
                {
                    // Not in the crypter's form: read as plain XML below.
                }
            }
            return Deserialize(type, data);
        }

        private static object Deserialize(Type type, byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }

        public static void SaveXmlClass<T>(string path, T obj)
        {
            byte[] data;
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
                data = stream.ToArray();
            }
            if (Crypter != null)
            {
                data = Crypter.EncryptData(data);
            }
            File.WriteAllBytes(path, data);
        }
    }
}
