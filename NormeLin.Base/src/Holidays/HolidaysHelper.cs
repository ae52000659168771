/*
 * Builds a company's off-day periods over a date range. GetOffDate loads the company's holiday
 * rows once and cuts the range into slices that each lie within one calendar year.
 * GetPeriodFromYear then turns every row into a start/end period for that slice's year, and all
 * slices' periods are joined in one list.
 */
using ValvoNia.Base.Calendar;
using ValvoNia.Base.Extensions;
using System;

namespace NormeLin.Base.Holidays
{
    public static class HolidaysHelper
    {
        public static HolidaysPeriodList GetOffDate(int cpyId, DateTime startDate, DateTime endDate)
        {
            if (endDate < startDate)
                throw new ArgumentException();
            var holidays_Table = Holidays_Factory.GetByCpyIdBetweenDates(cpyId, startDate, endDate);

            DateTime usedEndDate = endDate;
            DateTime usedStartDate = startDate;
            HolidaysPeriodList result = new HolidaysPeriodList();
            bool loop = true;
            // For 2023-11-15 to 2025-02-01 the slices are 2023-11-15 to 12-31, 2024-01-01 to
            // 12-31, and 2025-01-01 to 02-01. The loop exits only through the break.
            while (loop)
            {
                if (usedEndDate.Year > usedStartDate.Year)
                    usedEndDate = new DateTime(usedStartDate.Year, 12, 31);
                result.AddRange(GetPeriodFromYear(holidays_Table, usedStartDate, usedEndDate));
                if (usedEndDate == endDate)
                    break;
                usedStartDate = new DateTime(usedEndDate.Year + 1, 1, 1);
                usedEndDate = endDate;
            }

            return result;
        }

        /// <summary>
        /// Only the slice's year is used here; rows are not filtered against startDate and endDate.
        /// </summary>
        private static HolidaysPeriodList GetPeriodFromYear(Holidays_Table holidays_Table, DateTime startDate, DateTime endDate)
        {
            if (holidays_Table is null)
                throw new ArgumentNullException(nameof(holidays_Table));
            if (startDate.Year != endDate.Year)
                throw new ArgumentException();
            if (endDate < startDate)
                throw new ArgumentException();

            HolidaysPeriodList result = new HolidaysPeriodList();
            foreach (Holidays_Row row in holidays_Table)
            {
                Holiday start, end;
                var time = startDate.Date;
                int year = time.Year;
                Holiday helper;
                row.HLD_NAM.ToString();
                // Rows with HLD_NAT 1 and HLD_TYP 0 or 1 become one day in the slice's year: type
                // 0 at a fixed month and day, type 1 at HLD_OFS days from Easter.
                if (row.HLD_NAT.ToInt32(0) == 1 && row.HLD_TYP.ToInt32(0) < 2)
                {
                    if (row.HLD_TYP.ToInt32(0) == 0)
                        helper = new Holiday(year, row.HLD_MON.ToInt32(0), row.HLD_DAY.ToInt32(0));
                    else
                        helper = new Holiday(Easter.EasterRelativeHoliday(year, row.HLD_OFS.ToInt32(0)));
                    end = start = helper;
                }
                else
                {
                    // Other rows use their own HLD_YEAR date. With HLD_NAT 1 the period is that
                    // one day; otherwise it runs HLD_OFS days on, so 2024-08-05 with an offset of
                    // 2 ends on 2024-08-07.
                    helper = new Holiday(row.HLD_YEAR.ToInt32(0), row.HLD_MON.ToInt32(0), row.HLD_DAY.ToInt32(0));
                    start = helper;
                    if (row.HLD_NAT.ToInt32(0) == 1)
                        end = helper;
                    else
                        end = helper.AddDays(row.HLD_OFS.ToInt32(0));
                }
                result.Add(new HolidaysPeriod(start, end));
            }
            return result;
        }
    }
}
