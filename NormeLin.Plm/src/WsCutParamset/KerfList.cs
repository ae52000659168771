/*
 * Holds Kerf entries and finds them by approximate Sl, by exact amperage or by largest Sl, and
 * reports amperage bounds. Lookups scan in list order, return the first match, and give null when
 * none matches.
 */
using System;
using System.Linq;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.WsCutParamset
{
    public class KerfList : SortableBindingList<Kerf>
    {
        public KerfList() { }

        /// <summary>
        /// Sl counts as equal within 0.01, so with entries 1.5 and 1.505 a query of 1.503 returns
        /// whichever comes first.
        /// </summary>
        public Kerf GetBySlValue(double slValue)
        {
            foreach (var c in this)
            {
                if (Math.Abs(c.Sl - slValue) < 0.01)
                {
                    return c;
                }
            }
            return null;
        }

        public Kerf GetByAmperage(int amperage)
        {
            foreach (var c in this)
            {
                if (c.Amperage == amperage)
                {
                    return c;
                }
            }
            return null;
        }

        public void Add(KerfList list) 
        { 
            foreach (var item in list) 
            { 
                Add(item);
            } 
        }

        public Kerf GetByMaxSl()
        {
            Kerf sdr = null;
            // Only a strictly larger Sl replaces the current pick, so ties keep the earliest
            // entry.
            foreach (var kerf in this)
            {
                if (sdr == null)
                {
                    sdr = kerf;
                }

                if (sdr.Sl < kerf.Sl)
                {
                    sdr = kerf;
                }
            }

            return sdr;
        }

        /// <summary>
        /// Both bounds give 0 on an empty list, where Max or Min would throw.
        /// </summary>
        public int GetMaxAmperage() => Count > 0 ? this.Max(Kerf => Kerf.Amperage) : 0;

        public int GetMinAmperage() => Count > 0 ? this.Min(Kerf => Kerf.Amperage) : 0;

        /// <summary>
        /// With entries 100 and 200, a request of 150 gives 200 and 100 gives 100.
        /// </summary>
        public int GetAmperageByValue(int amperage)
        {
            if (Count <= 0)
            {
                return 0;
            }

            if (this.FirstOrDefault(k => k.Amperage == amperage) == null)
            {
                return GetMaxAmperage();
            }

            return amperage;
        }
    }
}
