/*
 * A list of nesting bars that keeps a Guid-to-position dictionary in step with the list, so bars
 * can be found, tested and removed by Id without a scan. Every insert, removal, replacement and
 * sort rewrites the stored positions from the changed index onward. The total methods add up each
 * bar's value times its BAR_QTY. SortWithCache can skip a set number of calls between sorts.
 * CreateBarsMinPriority builds a fresh collection of candidate bars from the leading priority run
 * of stock entries, keeping a bar only when at least one part fits on it.
 */
using Core = ValvoNia;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Runtime.Remoting.Contexts;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;

namespace NormeLin.Plm.LinearAuto
{
    public class LinearNestingBarAutoCollection : IList<LinearNestingBarAuto>
    {
        /// <summary>
        /// Number of calls SortWithCache skips between sorts; null means no skip count is running.
        /// Traced with 3 passed on every call: call 1 sorts and arms the count, calls 2 and 3
        /// return early, call 4 sorts and disarms it, call 5 arms it again and sorts.
        /// </summary>
        private int? delayCount = null;
        private int delayCountCurrent = 0;


        /// <summary>
        /// Filled only when testAdd is set, with each accepted bar's GetKeyHash value. Only Clear
        /// empties it, so after a bar is removed, a later bar with the same key is still dropped.
        /// </summary>
        private HashSet<string> itemPartHash = new HashSet<string>(StringComparer.Ordinal);
        private readonly List<LinearNestingBarAuto> list = new List<LinearNestingBarAuto>();
        /// <summary>
        /// Rule kept by every mutator: mapId[list[i].Id] == i for each i, and the map holds no
        /// other keys.
        /// </summary>
        private readonly Dictionary<Guid, int> mapId = new Dictionary<Guid, int>();

        public double Scrap { get; set; } // L'addition des chutes des barres
        public int NbBarre { get; set; } // le nombre de barre total de la coupe
        public double Riblon { get; set; } // L'addition des riblons de barres
        public int NbPacket { get; set; } // Le nombre de packets
        public int NbPartNotProcessed { get; set; }
        public double LongueurBarre { get; set; } // ajout
        public string Name { get; set; }        
        public double PoidsScrap { get; set; } // ajout
        public double PoidsRiblon { get; set; } // ajout
        public double PoidsBarre { get; set; }
        public int Level { get; set; }

        public double MaxScrapLength { get; set; } // Utilisé pour les barres multiples pour atteindre le longeur de barre souhaité
        public int NbBarScrap { get; set; }

        // for test
        bool testAdd;

        public LinearNestingBarAutoCollection()
        {
        }

        public LinearNestingBarAutoCollection(string nom)
        {
            Name = nom;
        }

        /// <summary>
        /// With testAdd true, Insert silently drops a bar whose key hash was already added, in
        /// place of adding it.
        /// </summary>
        public LinearNestingBarAutoCollection(bool testAdd)
        {
            this.testAdd = testAdd;
        }


        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public LinearNestingBarAuto this[int index]
        {
            get { return list[index]; }
            // Replacing a bar with one of the same Id is allowed. Replacing it with a different Id
            // already present elsewhere throws before anything changes.
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                LinearNestingBarAuto oldItem = list[index];
                if (oldItem.Id != value.Id)
                {
                    if (mapId.ContainsKey(value.Id))
                    {
                        throw new ArgumentException(
                            "Can not set an item with and Id already contained in the collection.", "value");
                    }
                }
                list[index] = value;
                // The old entry is removed before the new one is written. When both Ids are equal,
                // the reverse order would delete the entry just written.
                mapId.Remove(oldItem.Id);
                mapId[value.Id] = index;
            }
        }

        public LinearNestingBarAuto this[Guid id]
        {
            // An unknown Id throws KeyNotFoundException from the dictionary lookup.
            get { return this[mapId[id]]; }
        }

        public bool Remove(Guid id)
        {
            int index;
            // Unknown Ids return false without touching the list.
            if (!mapId.TryGetValue(id, out index)) return false;
            RemoveAt(index);
            return true;
        }

        public bool Contains(Guid id)
        {
            return mapId.ContainsKey(id);
        }

        /// <summary>
        /// Appending goes through Insert, so the duplicate-Id check and the testAdd filter apply. A
        /// bar dropped by the filter leaves no trace and raises no error.
        /// </summary>
        public void Add(LinearNestingBarAuto item)
        {
            Insert(Count, item);
        }

        public void Clear()
        {
            // Clear drops the references without disposing the bars; ClearAll disposes them first.
            list.Clear();
            mapId.Clear();
            itemPartHash.Clear();
        }

        public bool Contains(LinearNestingBarAuto item)
        {
            // Membership is by Id, so a different instance that carries a stored Id counts as
            // contained.
            return item != null && mapId.ContainsKey(item.Id);
        }

        public void CopyTo(LinearNestingBarAuto[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public IEnumerator<LinearNestingBarAuto> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        public int IndexOf(LinearNestingBarAuto item)
        {
            int index;
            // The position comes from the map, not from a list scan, so a null bar or a bar with
            // an unknown Id gives -1.
            if (item == null || !mapId.TryGetValue(item.Id, out index))
            {
                return -1;
            }
            return index;
        }

        public void Insert(int index, LinearNestingBarAuto item)
        {
            if (index < 0 || index > Count) throw new ArgumentOutOfRangeException("index");
            if (item == null) throw new ArgumentNullException("item");
            // The Id check runs before the testAdd filter, so a repeated Id throws even when the
            // filter would have dropped the bar.
            if (mapId.ContainsKey(item.Id))
            {
                throw new ArgumentException(
                    "An item with the same Id (or Name) has already been added.", "item");
            }
            if (testAdd)
            {
                if (!itemPartHash.Add(item.GetKeyHash())) return;
            }
            list.Insert(index, item);
            // Bars at and after the insert point shifted up by one. Inserting X at 1 into [A,B,C]
            // gives [A,X,B,C], and the map is rewritten to X=1, B=2, C=3.
            UpdateIndexesBigger(index);
        }

        public bool Remove(LinearNestingBarAuto item)
        {
            return item != null && Remove(item.Id);
        }

        public void RemoveAt(int index)
        {
            // Reading this[index] first makes a bad index throw before the map is changed.
            Guid id = this[index].Id;
            mapId.Remove(id);
            list.RemoveAt(index);
            // Bars after the removed one shifted down by one, so their stored positions are
            // rewritten from the same index.
            UpdateIndexesBigger(index);
        }

        private void UpdateIndexesBigger(int from)
        {
            // Cost grows with Count - from, so changes near the front rewrite almost the whole
            // map.
            for (int i = from; i < Count; i++)
            {
                mapId[this[i].Id] = i;
            }
        }

        /// <summary>
        /// Total stock length used. Two bars, one 6000 long with BAR_QTY 3 and one 4000 long with
        /// BAR_QTY 1, give 6000*3 + 4000*1 = 22000.
        /// </summary>
        public double GetLongueurBarre()
        {
            double lenRemainBars = 0;
            for (int i = 0; i < this.Count; i++)
            {
                lenRemainBars += this[i].BAR_QTY * this[i].BarLength;
            }
            return lenRemainBars;
        }
        public double GetPoidsBarre()
        {
            double poidsBarres = 0;
            for (int i = 0; i < this.Count; i++)
                poidsBarres += this[i].BAR_QTY * this[i].BarWeight;

            return poidsBarres;
        }
        /// <summary>
        /// Counts a bar's remainder only when it reaches BAR_RIB_MAX of that bar's stock entry.
        /// With BAR_RIB_MAX 500, a remainder of 300 adds nothing, and a remainder of 800 with
        /// BAR_QTY 2 adds 1600.
        /// </summary>
        public double GetScrap()
        {
            double s = 0;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Scrap >= this[i].NestDorrevikAuto.BAR_RIB_MAX)
                    s += this[i].Scrap * this[i].BAR_QTY;
            }
            return s;
        }
        /// <summary>
        /// Uses the same BAR_RIB_MAX threshold as GetScrap, so the scrap weight and scrap length
        /// count the same bars.
        /// </summary>
        public double GetPoidsScrap()
        {
            double s = 0;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Scrap >= this[i].NestDorrevikAuto.BAR_RIB_MAX)
                    s += this[i].PoidsScrap * this[i].BAR_QTY;
            }
            return s;
        }

        /// <summary>
        /// Unlike the scrap totals, every bar is summed here with no threshold.
        /// </summary>
        public double GetPoidsRiblon()
        {
            double r = 0;
            for (int i = 0; i < this.Count; i++)
                r += this[i].PoidsRiblon * this[i].BAR_QTY;

            return r;
        }
        /// <summary>
        /// Reads the stored Scrap and LongueurBarre properties, not the Get totals. The percent
        /// form is a ratio, not multiplied by 100: Scrap 1200 over LongueurBarre 24000 gives 0.05.
        /// A zero LongueurBarre gives a double infinity or NaN, not an exception.
        /// </summary>
        public double TestScrap(bool percent)
        {
            if (percent)
                return this.Scrap / this.LongueurBarre;
            else
                return this.Scrap;
        }

        /// <summary>
        /// Same ratio as TestScrap, built from the stored Riblon value.
        /// </summary>
        public double TestRiblon(bool percent)
        {
            if (percent)
                return this.Riblon / this.LongueurBarre;
            else
                return this.Riblon;
        }

        public void ClearAll()
        {
            // Each bar is disposed while it is still in the list. Clear then empties the list, the
            // map and the key-hash set.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                this[i].Dispose();
            }
            this.Clear();
        }

        public void SortWithCache(IComparer<LinearNestingBarAuto> comparer, bool asParallel = false, int? delayCount = null)
        {
            // An armed count swallows calls until it reaches its limit. The call that reaches it
            // resets the state and sorts.
            if (this.delayCount != null)
            {
                this.delayCountCurrent++;
                if (this.delayCountCurrent < this.delayCount.Value) return;
                this.delayCount = null;
                this.delayCountCurrent = 0;
            }
            else
            {
                // A count passed while none is armed starts it and still lets this call sort.
                if (delayCount != null)
                {
                    this.delayCount = delayCount;
                    this.delayCountCurrent = 0;
                }
            }

            // The cache spans the whole sort and is disposed in finally even if the comparer
            // throws.
            var cache = new Cache(this);

            try
            {
                if (!asParallel)
                {
                    // The sorted copy is fully built before this.list is cleared, because the
                    // query enumerates that same list. The whole map is then rebuilt from index 0.
                    var list = this.OrderBy(e => e, comparer).ToList();
                    this.list.Clear();
                    this.list.AddRange(list);
                    UpdateIndexesBigger(0);
                }
                else
                {
                    // The comparer is called from up to 12 threads at once, so it must not depend
                    // on unsynchronised shared state.
                    var list = this.AsParallel().WithDegreeOfParallelism(12).OrderBy(e => e, comparer).ToList();
                    this.list.Clear();
                    this.list.AddRange(list);
                    UpdateIndexesBigger(0);
                }
            }
            finally
            {
                if (cache != null) cache.Dispose();
            }
        }

        /// <summary>
        /// Tries each stock entry against the part groups. For each fitting part it keeps an empty
        /// bar on that stock, tagged with the group and part indexes that fit. Stock entries that
        /// pass none of the tests yield no bar.
        /// </summary>
        public static LinearNestingBarAutoCollection CreateBarsMinPriority(ProfileAuto profileAuto, LinearNestingBarAuto bar, 
            NestDorrevikAutoCollection nestDorrevikAutoCollection, ProfilePartAutoCollection profilePartAutoCollection, 
            LinearParameter linearParameter , bool haveEquivalence, bool timerFinished)
        {
            LinearNestingBarAutoCollection barCollection = new LinearNestingBarAutoCollection();

            int i = 0;

            // Both stay at their start values until the first bar is accepted. Until then, entries
            // of any priority pass the loop test.
            int prio = -1;
            int prioWarehouse = 0;
            // Holds (Length, RemainingQty) pairs of stock entries that already gave a bar. A pair
            // is added only on acceptance, so an entry equal to a rejected one is still tried.
            HashSet<Tuple<double, int>> hashNestDorrevik =
                            new HashSet<Tuple<double, int>>();

            // Scans stock in collection order and stops at the first entry whose Priority or
            // PriorityWarehouse differs from the first bar built. So only the leading run of one
            // priority is used, and the order of nestDorrevikAutoCollection decides which run that is.
            while (i < nestDorrevikAutoCollection.Count &&
                   (prio == -1 || nestDorrevikAutoCollection[i].Priority == prio) &&
                   (prioWarehouse == 0 || nestDorrevikAutoCollection[i].PriorityWarehouse == prioWarehouse))
            {
                // évite le traitement des priorités identiques
                Tuple<double, int> t = new Tuple<double, int>(nestDorrevikAutoCollection[i].Length, nestDorrevikAutoCollection[i].RemainingQty);
                if (!hashNestDorrevik.Contains(t))
                {
                    if (nestDorrevikAutoCollection[i].NotCompleted)
                    {
                        // With equivalence on, Longueur_Commerciale stock is skipped.
                        if( !haveEquivalence||
                            nestDorrevikAutoCollection[i].Type != NestDorrevikAuto_Type.Longueur_Commerciale)
                        {
                            LinearNestingBarAuto b = null;

                            // A Barre_Manuelle entry carries its own workstation pair from its
                            // LinearNestingBar. Other types are built without them.
                            if( nestDorrevikAutoCollection[i].Type == NestDorrevikAuto_Type.Barre_Manuelle)
                            {
                                b = new LinearNestingBarAuto(profileAuto, bar, nestDorrevikAutoCollection[i],
                                   nestDorrevikAutoCollection[i].LinearNestingBar.WsAuto,
                                   nestDorrevikAutoCollection[i].LinearNestingBar.WsAutoSec); // linha
                            }
                            else
                            {
                                b = new LinearNestingBarAuto(profileAuto, bar, nestDorrevikAutoCollection[i]);
                            }

                            if( b!=null)
                            {
                                // The part order is set again for each stock entry, because the
                                // category sort depends on this bar's length. With equivalence on,
                                // the sort is applied to profileAuto.ProfilePartAutoCollection
                                // instead.
                                if( !profileAuto.HaveEquivalence)
                                {
                                    if( linearParameter.SortPartNestingAuto==Core.Base.Enums.SortPartNestingAuto.SortByLengthNestsKey)
                                    {
                                        profilePartAutoCollection.SortByCategoryLength(b.BarLength);
                                    }
                                    else
                                    {
                                        profilePartAutoCollection.SortByLength();
                                    }    
                                }
                                else // equivalence
                                {
                                    profileAuto.ProfilePartAutoCollection.SortByQtyAscLength();
                                }

                                for (int j = 0; j < profilePartAutoCollection.Count; j++)
                                {
                                    bool haveItemResult = false;

                                    if( b.IsValidPartAutoCollection(profilePartAutoCollection[j], 
                                        profilePartAutoCollection, linearParameter.BarWithSamePriority))
                                    {
                                        for (int k = 0; k < profilePartAutoCollection[j].Count;k++)
                                        {
                                            PartAuto pLocal = profilePartAutoCollection[j][k];
                                            if (b.NestDorrevikAuto.Type == NestDorrevikAuto_Type.Longueur_Commerciale &&
                                                profilePartAutoCollection.TypeCollection == TypePartCollection.Equivalence &&
                                                pLocal.ProfileOrigAppro)
                                            {
                                                continue;
                                            }

                                            b.WsAuto = profilePartAutoCollection[j].WsAuto;
                                            // The workstation comes from the part group. The bar
                                            // passes when that workstation has no CNC bench entry,
                                            // or when the stock length is at most CNC_LEN_MAX.
                                            haveItemResult = (!b.WsAuto.CNC_BENCH_ENTRY ||
                                                        b.NestDorrevikAuto.Length <= b.WsAuto.CNC_LEN_MAX);

                                            // == 0 donc repetitif
                                            if (!b.WsAuto.CNC_REP && b.Items.Count > 0)
                                            {
                                                // When CNC_REP is false and the bar already holds
                                                // items, this result replaces the length result.
                                                // With REP_MAX 3, two distinct parts pass and three
                                                // fail.
                                                haveItemResult = b.GetDistinctPart().Count < b.WsAuto.REP_MAX;
                                            }

                                            if (haveItemResult)
                                            {
                                                if (nestDorrevikAutoCollection[i].IsOkForStorage(b.WsAuto.WsID, linearParameter.DtWsCutStorageTable))
                                                {
                                                    LinearNestingItemAuto itemAutoNew =
                                                        LinearNestingItemAuto.CreateNewItem(b, pLocal);

                                                    // The first item fixes the bar's secondary
                                                    // workstation. Any later item with a different one
                                                    // is refused.
                                                    if (b.Items.Count == 0)
                                                    {
                                                        b.WsAutoSec = pLocal.WsAutoSec;
                                                    }
                                                    else
                                                    {
                                                        //if we have item, let as it
                                                        if (b.WsAutoSec != pLocal.WsAutoSec)
                                                        {
                                                            haveItemResult = false;
                                                        }
                                                    }
                                                    if (haveItemResult)
                                                    {
                                                        // The item is added only long enough to measure the
                                                        // remaining length, then removed on acceptance, so
                                                        // accepted bars leave here empty.
                                                        b.Items.Add(itemAutoNew);

                                                        // Read as remain > -0.01 OR (CutParts AND half the
                                                        // item length > remain). The -0.01 allows for
                                                        // rounding. A remain of 0.005 passes. A remain of
                                                        // -50 with CutParts and a 200 item also passes,
                                                        // since 100 > -50.
                                                        if ((b.LinearNestingManager.GetActiveRemain() > -0.01) ||
                                                            (linearParameter.CutParts)
                                                            && (itemAutoNew.Length / 2d > b.LinearNestingManager.GetActiveRemain()))
                                                        {
                                                            haveItemResult = true;

                                                            b.Items.Remove(itemAutoNew);
                                                            if (b.Items.Count == 0)
                                                            {
                                                                b.WsAutoSec = null;
                                                            }

                                                            // j and k record the first part found to fit this
                                                            // bar.
                                                            b.LevelCollection = j;
                                                            b.LevelPartAuto = k;
                                                            barCollection.Add(b);
                                                            // The first acceptance fixes the priority pair,
                                                            // which ends the while loop at the first entry with
                                                            // a different pair.
                                                            prio = nestDorrevikAutoCollection[i].Priority;
                                                            prioWarehouse = nestDorrevikAutoCollection[i].PriorityWarehouse;
                                                            hashNestDorrevik.Add(t);
                                                        }
                                                        else
                                                        {
                                                            haveItemResult = false;
                                                        }
                                                    }
                                                }
                                            }

                                            // A refused trial bar is disposed with DisposeParent
                                            // cleared. An accepted one is kept, and when
                                            // timerFinished is set the part loop stops at it.
                                            if (!haveItemResult)
                                            {
                                                b.DisposeParent = false;
                                                b.Dispose();
                                            }
                                            else if (timerFinished)
                                            {
                                                break;
                                            }

                                            // A fresh trial bar replaces b after each part, so one
                                            // stock entry can yield several bars, one per fitting
                                            // part, unless timerFinished stops the loops after the
                                            // first.
                                            if (nestDorrevikAutoCollection[i].Type == NestDorrevikAuto_Type.Barre_Manuelle)
                                            {
                                                b = new LinearNestingBarAuto(profileAuto, bar, nestDorrevikAutoCollection[i],
                                                   nestDorrevikAutoCollection[i].LinearNestingBar.WsAuto,
                                                   nestDorrevikAutoCollection[i].LinearNestingBar.WsAutoSec); // linha
                                            }
                                            else
                                            {
                                                b = new LinearNestingBarAuto(profileAuto, bar, nestDorrevikAutoCollection[i]);
                                            }
                                        }
                                    }

                                    // Carries the timerFinished stop out of the group loop as
                                    // well.
                                    if (haveItemResult && timerFinished)
                                    {
                                        break;
                                    }
                                }

                                // The last trial bar, still unaccepted, is disposed here. So is
                                // the first one when no group passed IsValidPartAutoCollection.
                                if (!barCollection.Contains(b))
                                {
                                    b.DisposeParent = false;
                                    b.Dispose();
                                }
                            }
                        }
                    }
                }
                i++;
            }

            if( linearParameter.SmallScrapPriority)
            {
                // When the first bar's stock is Standard with NST_TYP 3 or 6, only the last bar is
                // kept.
                if (barCollection.Count > 0)
                {
                    if (barCollection[0].NestDorrevikAuto.Type == NestDorrevikAuto_Type.Standard)
                    {
                        if (barCollection[0].NestDorrevikAuto.NeststkRow.NST_TYP.ToInt32(0) == 3 ||
                            barCollection[0].NestDorrevikAuto.NeststkRow.NST_TYP.ToInt32(0) == 6)
                        {
                            // Bars are taken from the front Count - 1 times. With 4 bars, three
                            // are removed and the one first at index 3 remains. Each removed bar
                            // is also dropped from profileAuto.BarNotProcessed and disposed.
                            int nbBarsToRemove = barCollection.Count - 1;
                            for (i = 0; i < nbBarsToRemove; i++)
                            {
                                LinearNestingBarAuto barAuto = barCollection[0];
                                barCollection.RemoveAt(0);
                                profileAuto.BarNotProcessed.Remove(barAuto);
                                barAuto.DisposeParent = false;
                                barAuto.Dispose();
                            }
                        }
                    }
                }
            }

            return barCollection;
        }
    }
}
