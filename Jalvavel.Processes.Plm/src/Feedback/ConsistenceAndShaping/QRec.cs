/*
 * Base for the bar and part wrappers: it reads production dates, a grouping identifier, a group id
 * and an error flag from a feedback Row, and writes the identifier and flag back into it. Dates
 * are held as integers in yyyymmdd and hhmmss form and are converted by
 * TryIntDatIntTimDurToDatetime. ProdBegin and ProdEnd keep the first valid result they compute, so
 * later changes to the row are not seen. CheckDates tests validity separately and uses neither
 * cache.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using System;
using System;

namespace Jalvavel.Processes.Plm.Feedback.ConsistenceAndShaping
{
    internal abstract class QRec
    {
        protected NormeLin.Row innerRecord;

        /// <summary>
        /// MinValue means not yet computed. A failed parse leaves it there, so the next read tries
        /// again.
        /// </summary>
        private DateTime prodBegin = DateTime.MinValue;

        internal DateTime ProdBegin
        {
            get
            {
                if (prodBegin > DateTime.MinValue)
                    return prodBegin;

                // The start is the FFR_GFH time minus FFR_ET_TIM seconds, but never later than the
                // FFR_GFH time itself. Example: a time of 103000 and a duration of 90 give
                // 10:28:30, while a negative duration leaves the start at 10:30:00.
                if (TryIntDatIntTimDurToDatetime(GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_DAT").ToInt32(), GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_TIM").ToInt32(), out var begin))
                {
                    var dif = begin.AddSeconds(GroupingManager.GetFbkProp(innerRecord, "FFR_ET_TIM").ToInt32() * -1);
                    DateTime limit;
                    if (GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_DAT").ToInt32() > 0 &&
                        TryIntDatIntTimDurToDatetime(GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_DAT").ToInt32(), GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_TIM").ToInt32(), out limit))
                    {
                        if (dif < limit) prodBegin = dif;
                        else prodBegin = limit;
                    }
                    else
                        prodBegin = dif;
                }
                return prodBegin;
            }
        }

        private DateTime prodEnd = DateTime.MaxValue;
        internal DateTime ProdEnd
        {
            get
            {
                // If the end cannot be parsed it stays MaxValue, so a bar without a usable end
                // accepts any part end in PartDateTimeFits.
                if (prodEnd < DateTime.MaxValue)
                    return prodEnd;
                if (TryIntDatIntTimDurToDatetime(GroupingManager.GetFbkProp(innerRecord, "FFCS_PSO_DAT").ToInt32(), GroupingManager.GetFbkProp(innerRecord, "FFCS_PSO_TIM").ToInt32(), out var d))
                    prodEnd = d;
                return prodEnd;
            }
        }

        private Guid guid = Guid.Empty;
        internal Guid Guid
        {
            get
            {
                // Read from FFR_CYC_STA on every access; the guid field is not used. DBNull gives
                // Empty, and any other value is parsed from its string form, which throws if it is
                // not a GUID.
                return GroupingManager.GetFbkProp(innerRecord, "FFR_CYC_STA") != DBNull.Value
                    ? new Guid(GroupingManager.GetFbkProp(innerRecord, "FFR_CYC_STA").ToString())
                    : Guid.Empty;
            }
            set
            {
                GroupingManager.SetFbkProp(innerRecord, "FFR_CYC_STA", value);
            }
        }

        /// <summary>
        /// -1 stands for no group id, and PartDateTimeFits never matches on it.
        /// </summary>
        internal int BarId => GroupingManager.GetFbkProp(innerRecord, "FFR_GRP_ID") != DBNull.Value
                ? GroupingManager.GetFbkProp(innerRecord, "FFR_GRP_ID").ToInt32(-1)
                : -1;

        protected QStation workstation;
        internal QStation Workstation => workstation;

        /// <summary>
        /// The sign of FFR_FLG is dropped, so -3 and 3 map to the same QuarantineError.
        /// </summary>
        internal QuarantineError Flag => Math.Abs(this.innerRecord["FFR_FLG"].ToInt32()).ToEnumType<QuarantineError>();


        internal virtual void SetFlag(int val)
        {
            // Rows without the FFC_UNA_PRC column are left untouched.
            if (innerRecord.ContainProperty("FFC_UNA_PRC"))
                innerRecord["FFC_UNA_PRC"] = val;
        }

        internal bool CheckDates()
        {
            //check the dates are correct
            var ProdBegin = DateTime.MaxValue;
            // The local ProdBegin above hides the property, so this check neither reads nor fills
            // the cached start.
            DateTime begin;
            if (!TryIntDatIntTimDurToDatetime(GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_DAT").ToInt32(),
                    GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_TIM").ToInt32(), out begin)) return false;

            var limit = new DateTime(1970, 1, 1);

            // With a positive FFR_ET_TIM the start comes from FFR_ET_DAT/TIM. When that fails to
            // parse, it falls back to the end minus FFR_GFH_ET seconds.
            if (GroupingManager.GetFbkProp(innerRecord, "FFR_ET_TIM").ToInt32(-1) > 0)
            {
                if (!TryIntDatIntTimDurToDatetime(GroupingManager.GetFbkProp(innerRecord, "FFR_ET_DAT").ToInt32(), GroupingManager.GetFbkProp(innerRecord, "FFR_ET_TIM").ToInt32(), out ProdBegin))
                {
                    ProdBegin = begin.AddSeconds(-GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_ET").ToInt32()); //Means an estimated end not available
                }
            }
            else
                ProdBegin = begin.AddSeconds(-GroupingManager.GetFbkProp(innerRecord, "FFR_GFH_ET").ToInt32());

            // Only calendar days are compared, so any time today passes.
            if (ProdBegin.Date > DateTime.Now.Date || begin.Date > DateTime.Now.Date) return false;
            if (ProdBegin.Date <= limit || begin.Date <= limit) return false;
            if (begin < ProdBegin) return false; //Assert Begining is not after Ending
            else return true;
        }

        /// <summary>
        /// Splits dat as yyyymmdd and tim as hhmmss by integer division, so a tim of 103000 gives
        /// 10:30:00. Any out-of-range field, such as a dat of 0 giving year 0, makes the
        /// constructor throw, and the method returns false with MinValue.
        /// </summary>
        internal static bool TryIntDatIntTimDurToDatetime(int dat, int tim, out DateTime dt)
        {
            int y = dat / 10000;
            int m = dat / 100 % 100;
            int d = dat % 100;
            int hr = tim / 10000;
            int mn = tim / 100 % 100;
            int sc = tim % 100;
            try
            {
                dt = new DateTime(y, m, d, hr, mn, sc);
                return true;
            }
            catch (Exception)
            {
                dt = DateTime.MinValue;
                return false;
            }
        }
    }
}
