/*
 * Predicate holders for LINQ filters over way-validity rows, tool rows and tuples. Each private
 * class keeps the values a filter compares against in public fields, and its methods test one item
 * against them. Callers fill the fields first, then pass the methods as delegates to Where-style
 * calls. hw reaches into an hv instance through dnt to share its allowed and excluded workstation
 * lists, so dnt must be set before dnv runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.ProductionTree
{

    public static partial class NewProductionTreeHelper
    {
        private partial class ht
        {
            /// <summary>
            /// Passes only when cw is positive, ok is at least 1, ko is zero or below, and the way
            /// is not in wayError. For example cw 2, ok 1, ko 0 passes unless the way is listed.
            /// </summary>
            internal bool dnn(ae<int, int, int, int> w) => w.cw > 0 && w.ok >= 1 && w.ko <= 0 && !this.wayError.Contains(w.way);
        }

        private class hu
        {
            public int loadingAreaLevel;

            /// <summary>
            /// Keeps way-1 rows at or below loadingAreaLevel. With loadingAreaLevel 3, a way-1 row
            /// at level 3 passes, but a row at level 4 or on way 2 does not.
            /// </summary>
            internal bool dno(NormeLin.Plm.Grp_Ws_Way.WayValid_Row w)
            {
                return ObjectExtensions.ToInt32(w.GWW_WAY, 0) == 1 && ObjectExtensions.ToInt32(w.GWW_LEVEL, 0) <= this.loadingAreaLevel;
            }
        }

        /// <summary>
        /// Captured state for filtering rows and groups strictly above prsyraNo; rows at prsyraNo
        /// itself are excluded.
        /// </summary>
        private class hv
        {
            public int prsyraNo;
            public List<int> wsAllowedList;
            public List<int> wsExcludedList;
            public Func<NormeLin.Plm.Grp_Ws_Way.WayValid_Row, bool> dnp;
            public Func<IGrouping<af<int, int, int>, NormeLin.Plm.Grp_Ws_Way.WayValid_Row>, bool> dnq;

            internal bool dnr(NormeLin.Plm.Grp_Ws_Way.WayValid_Row r)
            {
                return ObjectExtensions.ToInt32(r.GWW_LEVEL, 0) > this.prsyraNo;
            }

            internal bool dns(IGrouping<af<int, int, int>, NormeLin.Plm.Grp_Ws_Way.WayValid_Row> g)
            {
                return g.Key.Level > this.prsyraNo;
            }
        }

        private class hw
        {
            public int way;
            public hv dnt;

            internal bool dnu(NormeLin.Plm.Grp_Ws_Way.WayValid_Row r)
            {
                return ObjectExtensions.ToInt32(r.GWW_WAY, 0) == this.way;
            }

            /// <summary>
            /// A row passes only on the matching way, with a workstation that is in the allowed
            /// list and not in the excluded list. Exclusion wins when an id is in both lists, and
            /// both lists come from dnt.
            /// </summary>
            internal bool dnv(NormeLin.Plm.Grp_Ws_Way.WayValid_Row r)
            {
                var wsId = ObjectExtensions.ToInt32(r.WS_ID, 0);
                return ObjectExtensions.ToInt32(r.GWW_WAY, 0) == this.way && this.dnt.wsAllowedList.Contains(wsId) && !this.dnt.wsExcludedList.Contains(wsId);
            }
        }

        private class hx
        {
            public int wayLevel;
            public Func<(int, int, int, int, int, bool, bool), bool> dnw;

            internal bool dnx((int, int, int, int, int, bool, bool) s)
            {
                return s.Item1 == this.wayLevel;
            }
        }

        private class hy
        {
            public List<int> pcsToolings;

            internal bool dny((int, int, int, int, bool, bool) d)
            {
                return this.pcsToolings.Contains(d.Item1);
            }
        }

        private class hz
        {
            public int loadingAreaWsId;
            public List<int> wsAllowedList;
            public List<int> wsExcludedList;
            public Func<NormeLin.Plm.Grp_Ws_Way.WayValid_Row, bool> dnz;

            /// <summary>
            /// Applies the same allowed and excluded test as hw.dnv, but without a way check. It
            /// also drops the loading-area workstation itself, even when that workstation is
            /// allowed.
            /// </summary>
            internal bool doa(NormeLin.Plm.Grp_Ws_Way.WayValid_Row wd)
            {
                var int32 = ObjectExtensions.ToInt32(wd.WS_ID, 0);
                return int32 != this.loadingAreaWsId && this.wsAllowedList.Contains(int32) && !this.wsExcludedList.Contains(int32);
            }
        }

        private class ia
        {
            public int way;

            internal bool dob(NormeLin.Plm.Grp_Ws_Way.WayValid_Row r)
            {
                return ObjectExtensions.ToInt32(r.GWW_WAY, 0) == this.way;
            }

            internal bool dod(NormeLin.Plm.Grp_Ws_Way.WayValid_Row r)
            {
                return ObjectExtensions.ToInt32(r.GWW_WAY, 0) == this.way;
            }
        }

        private class ib
        {
            public int level;
            public int wayLevel;
            public int wsId;
            public Func<(int, int, int, int, int, bool, bool), bool> doe;
            public Func<NormeLin.Plm.WsTool.WsTool_Row, bool> dof;

            /// <summary>
            /// The comparison is strictly greater, so a row whose level equals level is rejected.
            /// </summary>
            internal bool dog(NormeLin.Plm.Grp_Ws_Way.WayValid_Row r)
            {
                return ObjectExtensions.ToInt32(r.GWW_LEVEL, 0) > this.level;
            }

            internal bool doh((int, int, int, int, int, bool, bool) s)
            {
                return s.Item1 == this.wayLevel;
            }

            internal bool doi(NormeLin.Plm.WsTool.WsTool_Row wtt)
            {
                return ObjectExtensions.ToInt32(wtt.WS_ID, 0) == this.wsId;
            }

            internal bool doj((int, int, int, int, int, bool, bool) s)
            {
                return s.Item1 == this.wayLevel;
            }
        }

        private class ic
        {
            public NormeLin.Plm.Nestdet.Nestdet_Row ndr;

            /// <summary>
            /// Matches a fab row to the nest row by piece id. The drawing and assembly ids are
            /// compared only when the nest row has them, so a null or DBNull value there matches
            /// any fab row. For example, a nest row with PCE_ID 7 and no DWG_ID matches fab rows
            /// with PCE_ID 7 and any drawing, provided the assembly check also holds.
            /// </summary>
            internal bool dok(NormeLin.Plm.Fabdet.Fabdet_Row fd)
            {
                return ObjectExtensions.ToInt32(fd.PCE_ID, 0) == ObjectExtensions.ToInt32(((NormeLin.Plm.Nestdet.Nestdet_Base_Row) this.ndr).PCE_ID, 0) && (ObjectExtensions.IsNullOrDbNull(((NormeLin.Plm.Nestdet.Nestdet_Base_Row) this.ndr).DWG_ID) || ObjectExtensions.ToInt32(((NormeLin.Plm.Nestdet.Nestdet_Base_Row) this.ndr).DWG_ID, 0) == ObjectExtensions.ToInt32(fd.DWG_ID, 0)) && (ObjectExtensions.IsNullOrDbNull(((NormeLin.Plm.Nestdet.Nestdet_Base_Row) this.ndr).ASS_ID) || ObjectExtensions.ToInt32(((NormeLin.Plm.Nestdet.Nestdet_Base_Row) this.ndr).ASS_ID, 0) == ObjectExtensions.ToInt32(fd.ASS_ID, 0));
            }
        }
    }
}
