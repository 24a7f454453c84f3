// Stand-in for the back-office server: its store, kept in memory and started from
// ServerData.xml (users, entities with the keys of the exchange files, attendances).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Resto.Framework.Common.XmlSerialization;
using Resto.Framework.Data;

namespace Resto.Data
{
    public static class ServerStore
    {
        private static ServerData data;

        /// <summary>The file the store starts from; ServerData.xml beside the program by default.</summary>
        public static string DataPath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.xml");

        public static ServerData Data
        {
            get { return data ?? (data = Load()); }
        }

        /// <summary>Drops what was imported and reads DataPath again.</summary>
        public static void Reload()
        {
            data = Load();
        }

        private static ServerData Load()
        {
            using (var stream = File.OpenRead(DataPath))
            {
                return Serializer.Deserialize<ServerData>(stream, false);
            }
        }
    }

    public class ServerData
    {
        [XmlArrayItem("User")]
        public List<ServerUser> Users { get; set; } = new List<ServerUser>();

        [XmlArrayItem(typeof(Department)), XmlArrayItem(typeof(Conception)), XmlArrayItem(typeof(Role)), XmlArrayItem(typeof(ExternalEmployee)),
         XmlArrayItem(typeof(MappingElement))]
        public List<PersistedEntity> Entities { get; set; } = new List<PersistedEntity>();

        [XmlArrayItem("Attendance")]
        public List<ExternalAttendance> Attendances { get; set; } = new List<ExternalAttendance>();

        [XmlIgnore]
        public List<ExternalCafeSession> Sessions { get; } = new List<ExternalCafeSession>();

        [XmlIgnore]
        public ExternalIncentivePrograms IncentivePrograms { get; } = new ExternalIncentivePrograms();

        [XmlIgnore]
        public ExternalAnnouncements Announcements { get; } = new ExternalAnnouncements();

        /// <summary>The server's own point of sale: that of its first department.</summary>
        internal string PointOfSaleId
        {
            get { return Entities.OfType<Department>().Where(d => !d.Deleted).Select(d => d.DepartmentId).FirstOrDefault(); }
        }

        /// <summary>Adds each item, or (when replace) replaces the stored one with the same id in its place.</summary>
        internal static void Merge<T, TId>(List<T> stored, IEnumerable<T> items, Func<T, TId> id, bool replace = true)
        {
            foreach (var item in items)
            {
                var index = stored.FindIndex(s => Equals(id(s), id(item)));
                if (index < 0)
                {
                    stored.Add(item);
                }
                else if (replace)
                {
                    stored[index] = item;
                }
            }
        }
    }

    public class ServerUser
    {
        [XmlAttribute]
        public string Login { get; set; }

        [XmlAttribute]
        public string Password { get; set; }
    }
}
