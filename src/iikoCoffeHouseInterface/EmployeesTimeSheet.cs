/*
 * Model of the time sheet exchange file, filled by XmlSerializer from elements named exactly as
 * the fields. Each employee carries an approved and an actual attendance list. Each list is walked
 * through a GetFirstX/GetNextX pair that keeps its position in a private index on the owning
 * object, so only one walk of a given list can run at a time.
 */
using System;
using System.Collections.Generic;

namespace iikoCoffeHouseInterface
{
    /// <summary>Time sheet exchange file: approved and actual attendances of one business day.</summary>
    public class EmployeesTimeSheet
    {
        /// <summary>
        /// Cursor for the employeeEnum walk; GetFirstEmployeeAttendancesInfo resets it, so starting
        /// a second walk part-way restarts the first.
        /// </summary>
        private int employeeIndex;

        public string pointOfSaleId;
        public string inn;
        public int businessDayNumber;
        public DateTime businessDate;
        public List<EmployeeAttendancesInfo> employeeEnum = new List<EmployeeAttendancesInfo>();

        public EmployeeAttendancesInfo GetFirstEmployeeAttendancesInfo()
        {
            return XmlValue.First(employeeEnum, ref employeeIndex);
        }

        public EmployeeAttendancesInfo GetNextEmployeeAttendancesInfo()
        {
            return XmlValue.Next(employeeEnum, ref employeeIndex);
        }
    }

    public class EmployeeAttendancesInfo
    {
        private int approvedIndex;
        private int actualIndex;

        public string Id;
        public string Code;
        public List<EmployeeAttendance> approved = new List<EmployeeAttendance>();
        public List<EmployeeAttendance> actual = new List<EmployeeAttendance>();

        public EmployeeAttendance GetFirstApproved()
        {
            return XmlValue.First(approved, ref approvedIndex);
        }

        public EmployeeAttendance GetNextApproved()
        {
            return XmlValue.Next(approved, ref approvedIndex);
        }

        public EmployeeAttendance GetFirstActual()
        {
            return XmlValue.First(actual, ref actualIndex);
        }

        public EmployeeAttendance GetNextActual()
        {
            return XmlValue.Next(actual, ref actualIndex);
        }
    }

    public class EmployeeAttendance
    {
        /// <summary>
        /// Either end may be absent, and nothing here checks that TimeFrom comes before TimeTo.
        /// </summary>
        public DateTime? TimeFrom;
        public DateTime? TimeTo;
        public string Comment;
    }
}
