/*
 * A list of periods whose GetDays merges all their days into one set, so overlapping or repeated
 * periods give each day only once.
 */
using System.Collections.Generic;

namespace NormeLin.Base.Holidays
{
    public class HolidaysPeriodList : List<HolidaysPeriod>
    {
        public HolidaysPeriodList() { }

        public HashSet<Holiday> GetDays()
        {
            var result = new HashSet<Holiday>();
            foreach (var item in this)
            {
                result.UnionWith(item.GetDays());
            }
            return result;
        }
    }
}
