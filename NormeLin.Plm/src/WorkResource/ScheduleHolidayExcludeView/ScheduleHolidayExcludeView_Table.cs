/*
 * Holds holiday exclusion rows and finds one by name or by identifier. Both searches scan the rows
 * in order and return the first match, or null when nothing matches. SetDescription declares the
 * table name and column layout, and saving goes through the factory's shared adapter.
 */
namespace NormeLin.Plm.WorkResource.ScheduleHolidayExcludeView
{
    using ValvoNia.Base.Extensions;
    using System;

    public class ScheduleHolidayExcludeView_Table : Table<ScheduleHolidayExcludeView_Row>
    {
        public ScheduleHolidayExcludeView_Table(SP_DataTable dt) : base(dt)
        {
        }

        public ScheduleHolidayExcludeView_Table()
        {
        }

        /// <summary>
        /// Both sides are trimmed and compared with ==, which is an ordinal, case-sensitive match.
        /// For example, " Day " finds a row holding "Day", but "day" does not. A null argument
        /// throws on Trim.
        /// </summary>
        public ScheduleHolidayExcludeView_Row FindHLD_NAM(string HLD_NAM)
        {
            foreach (var item in this)
            {
                var row = (ScheduleHolidayExcludeView_Row)item;
                if (row.HLD_NAM.ToString().Trim() == HLD_NAM.Trim())
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Each row's HLD_ID is converted with ToInt32(0) before being compared with the argument.
        /// </summary>
        public ScheduleHolidayExcludeView_Row FindHLD_ID(int HLD_ID)
        {
            foreach (var item in this)
            {
                var row = (ScheduleHolidayExcludeView_Row)item;
                if (row.HLD_ID.ToInt32(0) == HLD_ID)
                    return row;
            }
            return null;
        }

        protected override void SetDescription()
        {
            nomTable = lm.iwe(509965);

            sChampId = "";
            CreateColumn(new string[]
            {
                lm.iwe(510956),
                lm.iwe(510948)
            });
            // The key spans two columns, so a row is identified by the pair of values rather than
            // by either column alone.
            CreateKey(new string[]
            {
                lm.iwe(510938),
                lm.iwe(510929)
            });
            CreateStandardColumn(new string[]
            {
                lm.iwe(510960),
                lm.iwe(510965),
                lm.iwe(510922),
                lm.iwe(510914)
            });
        }

        protected override void GoFactorySave()
        {
            // Save depends on the adapter the factory stored last, so this table should be the one
            // most recently loaded through that factory.
            ScheduleHolidayExcludeView_Factory.Save(this);
        }
    }
}
