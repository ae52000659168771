/*
 * Pairs a start and end Holiday and expands them into the set of every day between them, both ends
 * included.
 */
using System.Collections.Generic;

namespace NormeLin.Base.Holidays
{
    public class HolidaysPeriod
    {
        public Holiday Start { get; private set; }

        public Holiday End { get; private set; }

        public HolidaysPeriod(Holiday start, Holiday end)
        {
            Start = start;
            End = end;
        }

        public HashSet<Holiday> GetDays()
        {
            var result = new HashSet<Holiday>();
            var current = Start.ToDateTime();
            var loop = true;
            // The walk stops only when it reaches End exactly, so End is expected not to fall
            // before Start. A Start equal to End yields one day.
            while (loop)
            {
                result.Add(new Holiday(current.Year, current.Month, current.Day));
                if (current == End.ToDateTime())
                    loop = false;
                else
                    current = current.AddDays(1);
            }
            return result;
        }
    }
}
