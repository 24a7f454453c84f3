/*
 * Model of the staff exchange file for one point of sale and business date: employee, department
 * and role lists filled by XmlSerializer from elements named as the fields. XmlIgnore getters
 * expose a few fields under capitalised names.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace iikoCoffeHouseInterface
{
    /// <summary>Staff exchange file: employees, departments and roles of a point of sale.</summary>
    public class Staff
    {
        public string pointOfSaleId;
        public DateTime businessDate;
        /// <summary>
        /// maximumAttendanceTime appears both here and on RoleInfo; both are optional, and no code
        /// here chooses between them.
        /// </summary>
        public int? maximumAttendanceTime;
        public List<EmployeeStaffInfo> employeeEnum = new List<EmployeeStaffInfo>();
        public List<DepartmentInfo> departmentEnum = new List<DepartmentInfo>();
        public List<RoleInfo> roleEnum = new List<RoleInfo>();

        [XmlIgnore]
        public DateTime BusinessDate
        {
            get { return businessDate; }
        }
    }

    public class EmployeeStaffInfo
    {
        public string id;
        public string Card;
        public string firstName;
        public string lastName;
        public string middleName;
        public DateTime? birthday;
        public DateTime? accessFrom;
        public DateTime? blockedFrom;
        public string blockReason;
        /// <summary>
        /// Nullable, so an absent element can be told apart from false.
        /// </summary>
        public bool? client;
        public string company;
        public string department;
        public int? role;
    }

    public class DepartmentInfo
    {
        public string id;
        public string name;
        public List<TimeCorrectionInfo> timeCorrections;

        [XmlIgnore]
        public string Name
        {
            get { return name; }
        }
    }

    public class TimeCorrectionInfo
    {
        public int roleId;
        /// <summary>
        /// from and to are kept as raw text and are not parsed here.
        /// </summary>
        public string from;
        public string to;
    }

    public class RoleInfo
    {
        public int id;
        public string name;
        public int? maximumAttendanceTime;

        [XmlIgnore]
        public string Name
        {
            get { return name; }
        }
    }
}
