/*
 * Model of the announcements exchange file, read and written by XmlSerializer: a header naming the
 * point of sale and export date, followed by the announcements under an items element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace iikoCoffeHouseInterface
{
    /// <summary>Announcements exchange file.</summary>
    public class AnnouncementList
    {
        public string PointOfSaleId;
        public DateTime ExportDate;
        public int ImportType;
        [XmlArray("items")]
        public List<Announcement> ItemsInternal = new List<Announcement>();
    }

    public class Announcement
    {
        public string Id;
        public bool Deleted;
        public DateTime DateFrom;
        public DateTime? NullableDateTo;
        public int Priority;
        public bool VisibleInFront;
        public bool VisibleInOffice;
        public string TextFormatted;
        public bool ShowTime;
        public string[] Departments = new string[0];
        public string[] Roles = new string[0];
        public string[] Users = new string[0];

        [XmlIgnore]
        public DateTime DateTo
        {
            // When NullableDateTo is null this gives DateTime.MinValue, so callers that must tell
            // an open end from a real date should read NullableDateTo instead.
            get { return NullableDateTo.GetValueOrDefault(); }
        }
    }
}
