/*
 * Models ways as sets of workshop ids and compares them by set inclusion. WayWs holds one way id
 * and its workshop set. WayWsList stores these keyed by WayId, so adding a second item with the
 * same WayId throws and this[id] finds a way directly. GetWaySubsetOf pairs every way of one list
 * with every way of another and collects the ids that pass the inclusion test. GetSubList then
 * turns those ids into a new list of copied WayWs objects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Concurrent;

namespace NormeLin.Plm.Production
{
    [DebuggerDisplay("WayId={WayId}, WsIds=({GetWsIdListString()})")]
    public class WayWs
    {
        int mintWayId;
        HashSet<int> mhsWsList = new HashSet<int>();

        public int WayId
        {
            get
            {
                return mintWayId;
            }
        }

        public HashSet<int> WsList
        {
            get
            {
                return mhsWsList;
            }
        }

        public WayWs(int wayId)
        {
            mintWayId = wayId;
        }

        public string GetWsIdListString()
        {
            // No separator is used, so workshops 1 and 12 could show as "112" in the debugger
            // display.
            return string.Join("", 
                              mhsWsList);
        }
    } // end of class WayWs

    
    public class WayWsList : KeyedCollection<int, WayWs>
    {
        public WayWsList()
        {
        }

        public HashSet<int> ToHashSet()
        {
            HashSet<int> hset = new HashSet<int>();
            foreach (WayWs wayWS in this)
                hset.Add(wayWS.WayId);
            return hset;
        }

        /// <summary>
        /// Gets the way subset.
        /// </summary>
        /// <param name="subsetWay">The subset way WS.</param>
        /// <returns>Ways of this (or of <paramref name="subsetWay"/> when <paramref name="useSubsetAsResult"/> is set) for which the workshops of a way of <paramref name="subsetWay"/> are a subset of the workshops of a way of this</returns>
        public WayWsList GetWaySubsetOf(WayWsList subsetWay, bool useSubsetAsResult = false)
        {
            // A set, so a way matched by several ways of the other list is kept only once.
            HashSet<int> filterWay = new HashSet<int>();

            foreach (WayWs wayWs in this)
            {
                foreach (WayWs subWay in subsetWay)
                {
                    // A subset way with an empty workshop set matches every way here.
                    if (subWay.WsList.IsSubsetOf(wayWs.WsList))
                    {
                        if (!useSubsetAsResult) 
                        {
                            filterWay.Add(wayWs.WayId);
                        }
                        else
                        {
                            filterWay.Add(subWay.WayId);
                        }
                    }
                }
            }

            if (!useSubsetAsResult)
            {
                // Example: this holds way 1 {10,20,30} and way 2 {10}, and subsetWay holds way 5
                // {10,20}; only way 1 contains {10,20}, so way 1 is returned, or way 5 when
                // useSubsetAsResult is set.
                return GetSubList(filterWay);
            }
            else
            {
                // The collected ids here are subsetWay ids, so they must be looked up in subsetWay
                // rather than in this list.
                return subsetWay.GetSubList(filterWay);
            }
        }

        public WayWsList GetSubList(HashSet<int> filterWay)
        {
            WayWsList wayList = new WayWsList();
            foreach (int intWay in filterWay)
            {
                WayWs objWayWs = new WayWs(intWay);
                // Throws KeyNotFoundException for an id not in this list; workshops are copied so
                // the result does not share sets with the source.
                foreach (int intWs in this[intWay].WsList)
                    objWayWs.WsList.Add(intWs);
                wayList.Add(objWayWs);
            }
            return wayList;
        }

        protected override int GetKeyForItem(WayWs item)
        {
            // The WayId is the key that KeyedCollection uses for this[] lookups and duplicate
            // checks.
            if (item != null)
                return item.WayId;
            else
                throw new ArgumentNullException("item");
        }
    } // end of class WayWsList
} // end of namespace NormeLin.Plm.Production
