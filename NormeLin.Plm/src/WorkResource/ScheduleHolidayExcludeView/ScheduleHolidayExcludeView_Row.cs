/*
 * Wraps one data row of the holiday exclusion view and exposes four values through the base
 * indexer as untyped objects. Callers convert them, as the table's FindHLD_ID and FindHLD_NAM do.
 */
namespace NormeLin.Plm.WorkResource.ScheduleHolidayExcludeView
{
  using System;
  using System.Data;    

    public class ScheduleHolidayExcludeView_Row : Row
    {
        public ScheduleHolidayExcludeView_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public ScheduleHolidayExcludeView_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Each of the four properties goes straight through the base indexer, with no conversion
        /// or validation of its own. Any type check on an assigned value is left to the underlying
        /// row.
        /// </summary>
        public object HLD_ID
        {
            get
            {
                return this[lm.iwe(513301)];
            }
            set
            {
                this[lm.iwe(513998)] = value;
            }
        }

        public object SCD_ID
        {
            get
            {
                return this[lm.iwe(513890)];
            }
            set
            {
                this[lm.iwe(513913)] = value;
            }
        }

        public object HLD_NAM
        {
            get
            {
                return this[lm.iwe(513904)];
            }
            set
            {
                this[lm.iwe(513864)] = value;
            }
        }

        public object IS_EXCLUDED
        {
            get
            {
                return this[lm.iwe(513856)];
            }
            set
            {
                this[lm.iwe(513852)] = value;
            }
        }

        public DateTime Preview(int year)
        {
            return DateTime.MinValue;
        }

        public override void SetDefaultValue()
        {

        }
    }
}
