/*
 * Extension methods on Employee_Table that turn per-row durations, stored in seconds, into
 * TimeSpan values. Each row has a day number (DAYNUM) and several duration fields. Per-day methods
 * filter rows by DAYNUM, and the weekly totals loop over day numbers 1 to 7 using those per-day
 * methods. A null or empty table gives TimeSpan.Zero from every method, and the methods share no
 * state.
 */
using ValvoNia.Base.Extensions;
using System.Linq;

namespace NormeLin.Base.Employee
{
    public static class EmployeeExtensions
    {
        /// <summary>
        /// Attendance comes only from the first row that matches the day, because ATTENDANCE_DUR is
        /// read once per day rather than summed. A zero or negative value gives TimeSpan.Zero.
        /// </summary>
        public static System.TimeSpan GetAttendanceTime(this Employee_Table employeeTable, int dayNum)
        {
            Employee_Row employee = null;

            if (employeeTable != null)
            {
                employee = employeeTable.FirstOrDefault(emp => emp.DAYNUM.ToInt32() == dayNum);

                if (employee != null && employee.ATTENDANCE_DUR.ToDouble() > 0)
                {
                    return System.TimeSpan.FromSeconds(employee.ATTENDANCE_DUR.ToDouble());
                }
            }

            return System.TimeSpan.Zero;
        }

        public static System.TimeSpan GetTotalAttendanceTime(this Employee_Table employeeTable)
        {
            if(employeeTable != null && employeeTable.Count > 0)
            {
                var totalTime = System.TimeSpan.Zero;

                // Rows with a day number outside 1 to 7 are never counted in this total.
                for (int i = 1; i <= 7; i++)
                {
                    var diff = employeeTable.GetAttendanceTime(i);
                    totalTime += diff;
                }
                return totalTime;
            }
            return System.TimeSpan.Zero;
        }

        /// <summary>
        /// Extra time is the day's attendance minus the COM_DUR summed over all rows for that day.
        /// For example, an attendance of 28800 s with COM_DUR values of 20000 and 10000 gives -1200
        /// s, so the result can be negative. If the summed COM_DUR is zero or less, the result
        /// stays zero.
        /// </summary>
        public static System.TimeSpan GetExtraTime(this Employee_Table employeeTable, int dayNum)
        {
            System.TimeSpan result = System.TimeSpan.Zero;
            if (employeeTable != null && employeeTable.Count > 0)
            {
                var employee = employeeTable.FirstOrDefault(emp => emp.DAYNUM.ToInt32() == dayNum);
                if (employee != null && employee.ATTENDANCE_DUR.ToDouble() > 0)
                {
                    var productivity_dur = employeeTable.Where(emp => emp.DAYNUM.ToInt32() == dayNum).Sum(emp => emp.COM_DUR.ToDouble());
                    if (productivity_dur > 0)
                    {
                        result = System.TimeSpan.FromSeconds(employee.ATTENDANCE_DUR.ToDouble() - productivity_dur);
                    }
                }
            }

            return result;
        }

        public static System.TimeSpan GetTotalExtraTime(this Employee_Table employeeTable)
        {
            if (employeeTable != null && employeeTable.Count > 0)
            {
                var totalTime = System.TimeSpan.Zero;

                for (int i = 1; i <= 7; i++)
                {
                    var diff = employeeTable.GetExtraTime(i);

                    // Negative daily results are skipped, so a day at -1200 s, as in the example
                    // above, adds nothing to the total.
                    if(diff > System.TimeSpan.Zero)
                    {
                        totalTime += diff;
                    }
                }
                return totalTime;
            }
            return System.TimeSpan.Zero;
        }

        public static System.TimeSpan GetProductionTime(this Employee_Table employeeTable, int dayNum)
        {
            if (employeeTable != null && employeeTable.Count > 0)
            {
                var productionTime = employeeTable.Where(emp => emp.DAYNUM.ToInt32() == dayNum).Sum(emp => emp.COM_DUR.ToDouble());
                return System.TimeSpan.FromSeconds(productionTime);
            }
            return System.TimeSpan.Zero;
        }

        /// <summary>
        /// Sums COM_DUR over every row regardless of day number, unlike GetTotalProductionTime,
        /// which sums PROD_DUR.
        /// </summary>
        public static System.TimeSpan GetTotalProjectProductionTime(this Employee_Table employeeTable)
        {
            if (employeeTable != null && employeeTable.Count > 0)
            {
                var productionTime = employeeTable.Sum(emp => emp.COM_DUR.ToDouble());
                return System.TimeSpan.FromSeconds(productionTime);
            }
            return System.TimeSpan.Zero;
        }

        public static System.TimeSpan GetTotalProductionTime(this Employee_Table employeeTable)
        {
            if (employeeTable != null && employeeTable.Count > 0)
            {
                var productionTime = employeeTable.Sum(emp => emp.PROD_DUR.ToDouble());
                return System.TimeSpan.FromSeconds(productionTime);
            }
            return System.TimeSpan.Zero;
        }

        /// <summary>
        /// Sums COM_EXTRA_DUR over the rows whose DAYNUM matches dayNum.
        /// </summary>
        public static System.TimeSpan GetTimeDispatched(this Employee_Table employeeTable, int dayNum)
        {
            if (employeeTable != null && employeeTable.Count > 0)
            {
                var productionTime = employeeTable.Where(emp => emp.DAYNUM.ToInt32() == dayNum).Sum(emp => emp.COM_EXTRA_DUR.ToDouble());
                return System.TimeSpan.FromSeconds(productionTime);
            }
            return System.TimeSpan.Zero;
        }
    }
}
