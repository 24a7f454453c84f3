/*
 * Holds the connection settings (client type, server URL, login and password) and stores them as
 * XML in a file beside the running assembly. LoadOrCreate reads that file when it exists, and
 * returns defaults when it is missing or cannot be read; Save overwrites it. The password stays
 * plain in memory and reaches the XML only through PasswordCypted, which encrypts it with the
 * shared DES crypter and Base64-encodes the result. IsValid requires all four values to be
 * non-empty.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Resto.Framework.Common;
using Resto.Framework.Common.Crypto;

namespace ViewFilesUtility
{
    [XmlRoot("menu")]
    public class ConnectionConfig
    {        
        private static readonly LogWrapper LogWrapper = new LogWrapper(typeof(ConnectionConfig));

        private const string FileName = @"ConnectionConfig.xml";

        private const string DesKey = @"DES_KEY_";

        /// <summary>
        /// Shared by every instance; the static constructor sets its key before any property can
        /// use it.
        /// </summary>
        private static DESCrypter crypter = new DESCrypter();

        private static string GetCfgPath()
        {
            // Takes the directory of the assembly's first module, so the file is found beside the
            // binary whatever the working directory is.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            return Path.Combine(assemblyPath, FileName);
        }

        static ConnectionConfig()
        {
            var settings = new DesSettings { Key = Encoding.UTF8.GetBytes(DesKey) };
            crypter.Settings = settings;
        }

        public ConnectionConfig()
        {
        }

        private string clientType = @"INTEGRATION_LIGHT";
        [XmlElement("ClientType")]
        public string ClientType
        {
            get 
            { 
                return clientType; 
            }
            set 
            { 
                clientType = value; 
            }
        }

        private string serverURL = @"http://localhost:8080/resto";
        [XmlElement("ServerURL")]
        public string ServerURL
        {
            get 
            { 
                return serverURL; 
            }
            set 
            { 
                serverURL = value; 
            }
        }

        private string loginName = @"admin";
        [XmlElement("LoginName")]
        public string LoginName
        {
            get 
            { 
                return loginName; 
            }
            set 
            { 
                loginName = value; 
            }
        }

        private string password = "";
        /// <summary>
        /// Only this element holds the password in the file, so renaming it stops existing files
        /// from supplying one. An empty password stays empty rather than being encrypted. When the
        /// value is not valid Base64 or does not decrypt, the setter throws during deserialization,
        /// and LoadOrCreate then falls back to defaults.
        /// </summary>
        [XmlElement("PasswordCypted")]
        public string PasswordCypted
        {
            get
            {
                return string.IsNullOrEmpty(password)
                    ? string.Empty
                    : Convert.ToBase64String(crypter.EncryptData(Encoding.UTF8.GetBytes(password)));
            }
            set
            {
                password = string.IsNullOrEmpty(value) 
                    ? string.Empty
                    : Encoding.UTF8.GetString(crypter.DecryptData(Convert.FromBase64String(value)));
            }
        }

        /// <summary>
        /// Kept out of the XML so the plain text never reaches disk.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public void Save()
        {
            try
            {
                string path = GetCfgPath();
                // FileMode.Create truncates an existing file. Any failure is only logged, so
                // callers cannot tell that the save failed.
                using (Stream fs = new FileStream(path, FileMode.Create))
                {
                    var serializer = new XmlSerializer(typeof(ConnectionConfig));
                    serializer.Serialize(fs, this);
                }
            }
            catch (Exception e)
            {
                LogWrapper.Log.Error("Failed to save connection settings.", e);
            }
        }
  
        public static ConnectionConfig LoadOrCreate()
        {
            try
            {
                string path = GetCfgPath();
                if (File.Exists(path))
                {
                    using (var fileReader = new FileStream(path, FileMode.Open))
                    {
                        using (var memReader = new StreamReader(fileReader))
                        {					
                            var deserializer = new XmlSerializer(typeof(ConnectionConfig));
                            // XmlSerializer builds the object through the parameterless
                            // constructor first, so elements missing from the file keep their
                            // field defaults.
                            return (ConnectionConfig)deserializer.Deserialize(memReader);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogWrapper.Log.Error("Failed to restore connection settings.", e);
            }

            // Reached when the file is absent or reading it threw.
            return new ConnectionConfig();
        }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(clientType)
                && !string.IsNullOrEmpty(serverURL)
                && !string.IsNullOrEmpty(loginName)
                && !string.IsNullOrEmpty(password);
        }
    }
}
