/*
 * Holds trim-cut CNC settings and decides whether a bar's tooling list is acceptable: CncParam
 * carries only the flange-cut flag, and TrimCutCncParam adds a minimum scrap length and its own
 * tooling list, which CheckToolings matches against a caller's array.
 */
using System;
using System.Linq;

namespace NormeLin.Plm.TrimCut
{
    public class CncParam
    {
        bool _DoFlangeCut;
        public bool DoFlangeCut
        {
            get { return _DoFlangeCut; }
            set { _DoFlangeCut = value; }
        }
    }
    public class TrimCutCncParam : CncParam
    {
        double _MinScrapLength;
        public double MinScrapLength
        {
            get { return _MinScrapLength; }
            set { _MinScrapLength = value; }
        }
        int[] _Toolings;
        public int[] Toolings
        {
            get { return _Toolings; }
            set { _Toolings = value; }
        }

        public bool NeedCheckToolings()
        {
            return (Toolings != null && Toolings.Length > 0);
        }
        /// <summary>
        /// Passes when no toolings are configured; otherwise returns true at the first own tooling
        /// found in barToolings, e.g. Toolings {3,7} with a bar of {7} succeeds at i=1, while a bar
        /// of {5} fails.
        /// </summary>
        public bool CheckToolings(int[] barToolings)
        {
            if (!NeedCheckToolings())
                return true;
            int[] TrimcutToolings = Toolings;
            for(int i=0; i<TrimcutToolings.Length; i++)
            {
                int iTooling = TrimcutToolings[i];
                if (barToolings.Contains(iTooling))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
