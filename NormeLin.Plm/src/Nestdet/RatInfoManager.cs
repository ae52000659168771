/*
 * Works out, for rows that name another row through a rat id, the chain of ancestors above each
 * row and which ids have children, and decides which table rows a deletion takes along. Inputs are
 * first recorded as RatInfoTemp placeholders keyed by their id, and each id is registered as a
 * child of its rat id. Resolution then repeatedly replaces placeholders with the info stored for
 * their rat id, loading unknown ones through Nestdet_Factory, until none are left. Resolved
 * RatInfo entries are then wrapped with their parent chain from ParentResolver. The three
 * dictionaries are built lazily by the first call that needs them and shared by all later calls.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using Jalvavel.Logic.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.Nestdet
{
    public class RatInfoManager
    {

        // Fields


        IEnumerable<IRatInfoInput> inputs;
        /// <summary>
        /// Maps each input id to its current info: a RatInfoTemp while unresolved, then whatever
        /// its rat id resolved to, NullRatInfo if nothing was found, or a RatInfoValue once
        /// wrapped. Null until CreateRatInfo runs.
        /// </summary>
        Dictionary<int, IRatInfo> ratInfos;
        /// <summary>
        /// Infos keyed by id that are never replaced: the input placeholders plus everything loaded
        /// from Nestdet_Factory; ParentResolver walks it to build parent chains.
        /// </summary>
        Dictionary<int, IRatInfo> resolvedRatInfos;
        /// <summary>
        /// Rat id to the set of ids naming it as their rat id; an id with an entry here counts as a
        /// rat.
        /// </summary>
        Dictionary<int, HashSet<int>> ratChildren;

        // Constructors


        public RatInfoManager(IEnumerable<IRatInfoInput> inputList)
        {
            if (inputList == null)
            {
                throw new ArgumentNullException("inputList");
            }
            inputs = inputList;
        }

        // Methods


        public bool IsRat(Nestdet_Row row)
        {
            // Row lookups need the inputs to be the table itself, so any other input collection is
            // rejected before the row is checked.
            if (!(inputs is Nestdet_Table tRow))
            {
                throw new InvalidOperationException();
            }
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            int id = row.NED_ID.ToInt32();
            return IsRat(id);
        }

        /// <summary>
        /// Returns the rows to delete, deepest in the rat chain first, or null when any of them
        /// still has a positive QTY_USE; then nothing is changed and notInTable stays null.
        /// notInTable receives collected ids without a table row, and restoreNestdet is called for
        /// a rat id whose row must exist before quantity is added back to it.
        /// </summary>
        public Nestdet_Row[] ToBeRemoved(Nestdet_Row row, out HashSet<int> notInTable, Action<int> restoreNestdet)
        {
            if (!(inputs is Nestdet_Table tRow))
            {
                throw new InvalidOperationException();
            }
            notInTable = null;
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            int id = row.NED_ID.ToInt32();
            int? ratParent = null;
            if (!row.RAT_NED_ID.IsNullOrDbNull())
            {
                // GetRatInfo may trigger initialization and resolution; a null result leaves
                // ratParent null, so the row is handled like one without a rat id.
                ratParent = GetRatInfo(row)?.GetFirstParent();
            }
            Dictionary<int, int> restore = new Dictionary<int, int>();
            HashSet<int> shouldRemove = new HashSet<int>();

            if (ratParent == null)
            {
                CollectChildren(row.NED_ID.ToInt32(), shouldRemove);
            }
            else if (ratChildren.ContainsKey(ratParent.Value))
            {
                var childs = ratChildren[ratParent.Value];

                int anchorId;
                // As one of several children, the first parent and all its children go; as the
                // only child, or when absent from the set, only row and its descendants go.
                // Example: parent 7 with children {5, 6}; removing 5 anchors at 7 and collects 7,
                // 5, 6 and their descendants.
                if (childs.Contains(id) && childs.Count > 1)
                {
                    anchorId = ratParent.Value;
                }
                else
                {
                    anchorId = id;
                }
                CollectChildren(anchorId, shouldRemove);
                // If the anchor is still a placeholder, its own rat id r is remembered with the
                // NED_QTY of one of the anchor's children (the set's First), to be added back to
                // r's row afterwards.
                if (resolvedRatInfos.ContainsKey(anchorId))
                {
                    if (resolvedRatInfos[anchorId] is RatInfoTemp RatInfoTemp1_)
                    {
                        int r = RatInfoTemp1_.RatId;
                        if (ratChildren.ContainsKey(anchorId))
                        {
                            Nestdet_Row parent = tRow.FindPrimaryKey(ratChildren[anchorId].First());
                            if (parent != null)
                            {
                                restore.Add(r, parent.NED_QTY.ToInt32());
                            }

                        }
                    }
                }
            }
            //
            // Alle löschen, die kein anderes Rat in Verwendung
            //


            Dictionary<int, List<int>> order = new Dictionary<int, List<int>>();
            // Groups collected ids by depth, the length of their parent chain; ids whose info is
            // not a RatInfoValue get depth 0, ids missing from ratInfos are skipped. With ratInfos
            // still null nothing is grouped and the result is empty.
            if (ratInfos != null)
            {
                foreach (int se in shouldRemove)
                {
                    if (ratInfos.ContainsKey(se))
                    {
                        int j = 0;
                        IRatInfo info = ratInfos[se];
                        if (info is RatInfoValue)
                        {
                            j = ((RatInfoValue)info).Parent.Length;
                        }
                        List<int> ol = null;
                        if (order.ContainsKey(j))
                        {
                            ol = order[j];
                        }
                        else
                        {
                            ol = new List<int>();
                            order.Add(j, ol);
                        }
                        ol.Add(se);
                    }

                }
            }

            HashSet<int> realRemove = new HashSet<int>();
            List<Nestdet_Row> retValue = new List<Nestdet_Row>();
            // Depth 3 comes before 2 before 0, so rows are listed before the rows they hang under.
            foreach (int num in order.Keys.OrderByDescending(p => p))
            {
                foreach (int rem in order[num])
                {
                    Nestdet_Row rw = tRow.FindPrimaryKey(rem);
                    if (rw != null)
                    {
                        // A single row still in use aborts the whole removal before any quantity
                        // is restored.
                        if (rw.QTY_USE.ToInt32() > 0)
                        {
                            return null;
                        }
                        else
                        {
                            realRemove.Add(rem);
                            retValue.Add(rw);
                        }
                    }
                }
            }

            // Collected ids minus those found in the table, including ids that were never grouped.
            notInTable = new HashSet<int>(shouldRemove);
            notInTable.ExceptWith(realRemove);

            foreach (var item in restore)
            {
                Nestdet_Row rw = tRow.FindPrimaryKey(item.Key);
                if (rw == null)
                {
                    // If the row is still missing after restoreNestdet, the quantity is not added
                    // anywhere.
                    restoreNestdet(item.Key);
                    rw = tRow.FindPrimaryKey(item.Key);
                }
                if (rw != null)
                {
                    rw.NED_QTY = rw.NED_QTY.ToInt32() + item.Value;
                }
            }

            return retValue.ToArray();
        }

        /// <summary>
        /// Returns the resolved info with its parent chain, or null when the rat id did not end in
        /// a RatInfo. The row must be among the inputs; otherwise it is never added and the final
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public RatInfoValue GetRatInfo(IRatInfoInput row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            if (row.RatId == null)
            {
                throw new ArgumentException("row");
            }
            int id = row.Id;

            //
            // Wenn RatInfos noch Nicht aufgelöst => Initialisieren
            // 


            if (ratInfos == null)
            {
                CreateRatInfo();
            }

            //
            // Wenn im Cache schon gerechnet
            // 

            if (ratInfos.ContainsKey(id))
            {
                // A cached entry that is not a RatInfo gets another resolution pass.
                if (!(ratInfos[id] is RatInfo))
                {
                    SearchAmbigousRatInfo();
                }
            }
            //
            // Wenn nicht jetzt rechnen
            // 
            else
            {
                AddRatInfo(row);
                SearchAmbigousRatInfo();
            }

            if (ratInfos[id] is RatInfoValue)
            {
                return (RatInfoValue)ratInfos[id];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Adds id and, recursively, every id registered under it; before ratChildren is built only
        /// id itself is added.
        /// </summary>
        void CollectChildren(int id, HashSet<int> hashSet)
        {
            hashSet.Add(id);
            if (ratChildren != null)
            {
                if (ratChildren.ContainsKey(id))
                {
                    foreach (int k in ratChildren[id])
                    {
                        CollectChildren(k, hashSet);
                    }

                }
            }
        }

        /// <summary>
        /// True only for ids that some entry names as its rat id; being present as a row is not
        /// enough.
        /// </summary>
        public bool IsRat(int id)
        {
            //
            // Wir brauhen mindestens die RatInfos zur Initialisierung;
            // 

            if (ratInfos == null)
            {
                CreateRatInfo();
            }

            return ratChildren.ContainsKey(id);
        }

        //
        // Intern
        // 
        HashSet<int> CheckForRatInfo()
        {
            // One rat id for each entry in ratInfos that is still a placeholder, i.e. what is left
            // to resolve.
            HashSet<int> retValue = new HashSet<int>();
            foreach (var k in ratInfos)
            {
                if (k.Value is RatInfoTemp)
                {
                    retValue.Add(((RatInfoTemp)k.Value).RatId);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Each pass replaces every placeholder with the info stored for its rat id, which may
        /// itself be a placeholder, so entries climb one level per pass until none is left.
        /// Example: inputs 5 -&gt; Temp(3), 3 -&gt; Temp(1), factory returns a RatInfo for 1: pass
        /// one gives 5 Temp(1) and 3 the RatInfo; pass two gives 5 the RatInfo too.
        /// </summary>
        void SearchAmbigousRatInfo()
        {
            // The resolver reads resolvedRatInfos directly, so it sees entries loaded later in
            // this call; its cache lives only for this call.
            ParentResolver resolver = new ParentResolver(resolvedRatInfos);
            HashSet<int> originalRatInfo = CheckForRatInfo();

            while (originalRatInfo.Count > 0)
            {
                Dictionary<int, IRatInfo> newOne = new Dictionary<int, IRatInfo>();
                HashSet<int> queryRatInfo = new HashSet<int>();

                foreach (int k in originalRatInfo)
                {
                    if (resolvedRatInfos.ContainsKey(k))
                    {
                        newOne.Add(k, resolvedRatInfos[k]);
                    }
                    else
                    {
                        queryRatInfo.Add(k);
                    }
                }

                // Only unknown rat ids are loaded; loaded placeholders are registered under their
                // own rat id so IsRat and CollectChildren see them.
                foreach (var k in Nestdet_Factory.GetRatInfo(queryRatInfo))
                {
                    resolvedRatInfos.Add(k.Key, k.Value);
                    if (k.Value is RatInfoTemp)
                    {
                        RegisterRatInfo(((RatInfoTemp)k.Value).RatId, k.Key);
                    }

                    newOne.Add(k.Key, k.Value);
                }

                Dictionary<int, IRatInfo> toFig = new Dictionary<int, IRatInfo>();

                foreach (var k in ratInfos)
                {
                    if (k.Value is RatInfoTemp)
                    {
                        int ratId = ((RatInfoTemp)k.Value).RatId;
                        if (newOne.ContainsKey(ratId))
                        {
                            toFig.Add(k.Key, newOne[ratId]);
                        }
                        else
                        {
                            // A rat id the factory did not return becomes NullRatInfo, which ends
                            // the climb and makes GetRatInfo return null for that entry.
                            toFig.Add(k.Key, new NullRatInfo());
                        }
                    }
                }

                // Applied after the scan because ratInfos can't be modified while being
                // enumerated.
                foreach (var k in toFig)
                {
                    ratInfos[k.Key] = k.Value;
                }

                originalRatInfo = CheckForRatInfo();
            }


            //
            // Rekursion auflösen 
            // 
            foreach (int rInfo in ratInfos.Keys.ToArray())
            {
                // Keys were copied first since entries are replaced here; each RatInfo is wrapped
                // with the rat id chain above its key, nearest first, which gives ToBeRemoved its
                // depth.
                IRatInfo ratInfo = ratInfos[rInfo];
                if (ratInfo is RatInfo)
                {
                    ratInfos[rInfo] = new RatInfoValue((RatInfo)ratInfo, resolver.GetParent(rInfo));
                }
            }

        }

        private void CreateRatInfo()
        {

            // Builds all three dictionaries fresh and records every input as a placeholder;
            // nothing is resolved yet.
            ratInfos = new Dictionary<int, IRatInfo>();

            resolvedRatInfos = new Dictionary<int, IRatInfo>();

            ratChildren = new Dictionary<int, HashSet<int>>();

            foreach (IRatInfoInput el in inputs)
            {
                AddRatInfo(el);
            }

        }

        bool AddRatInfo(IRatInfoInput val)
        {
            // Skips values not among the inputs, without a rat id, or whose id is already
            // recorded; only a newly added entry returns true.
            if (!inputs.Contains(val))
            {
                return false;
            }

            if (val.RatId == null)
            {
                return false;
            }

            if (!ratInfos.ContainsKey(val.Id))
            {
                int ratId = val.RatId.Value;
                RatInfoTemp toAdd = new RatInfoTemp(ratId);
                ratInfos.Add(val.Id, toAdd);
                RegisterRatInfo(toAdd.RatId, val.Id);
                resolvedRatInfos.Add(val.Id, toAdd);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the set on first use; a duplicate child is absorbed by the set.
        /// </summary>
        void RegisterRatInfo(int id, int child)
        {
            HashSet<int> hs = null;
            if (ratChildren.ContainsKey(id))
            {
                hs = ratChildren[id];
            }
            else
            {
                hs = new HashSet<int>();
                ratChildren.Add(id, hs);
            }
            hs.Add(child);
        }



        /// <summary>
        /// Marks an entry whose rat id could not be loaded; being neither placeholder nor RatInfo,
        /// it stops resolution, and its RatId must not be read.
        /// </summary>
        class NullRatInfo : IRatInfo
        {

            // Properties


            public int RatId
            {
                get { throw new NotSupportedException(); }
            }
        }

        /// <summary>
        /// Builds the chain of rat ids above a key by following placeholders in the resolved infos,
        /// memoizing every key it visits.
        /// </summary>
        class ParentResolver
        {

            // Fields


            Dictionary<int, int[]> parentCache = new Dictionary<int, int[]>();
            Dictionary<int, IRatInfo> ratInfoList;

            // Constructors


            public ParentResolver(Dictionary<int, IRatInfo> list)
            {
                ratInfoList = list;
            }

            // Methods


            public int[] GetParent(int key)
            {
                // Null for a key that is missing or not a placeholder, otherwise its rat id
                // followed by that id's chain. With 5 -> Temp(3), 3 -> Temp(1) and 1 loaded as a
                // RatInfo, GetParent(5) gives [3, 1]. Null results are cached too.
                if (!parentCache.ContainsKey(key))
                {
                    int[] retValue = null;
                    if (ratInfoList.ContainsKey(key))
                    {
                        IRatInfo ri = ratInfoList[key];
                        if (ri is RatInfoTemp)
                        {
                            int ratId = ((RatInfoTemp)ri).RatId;
                            int[] parent = GetParent(ratId);
                            if (parent != null)
                            {
                                List<int> bradavan = new List<int>(parent);
                                bradavan.Insert(0, ratId);
                                retValue = bradavan.ToArray();
                            }
                            else
                            {
                                retValue = new int[] { ratId };
                            }
                        }
                    }
                    parentCache.Add(key, retValue);
                    return retValue;
                }
                else
                {
                    return parentCache[key];
                }
            }
        }
    }

    //
    //Interne Struktur zum Auflösen der absteigenden Kapps
    //
    public class RatInfoTemp : IRatInfo
    {

        // Properties


        int ratId;
        /// <summary>
        /// Id this placeholder still has to be resolved through; set only by the constructor.
        /// </summary>
        public int RatId
        {
            get
            {
                return ratId;
            }

            private set
            {
                ratId = value;
            }
        }

        // Constructors


        public RatInfoTemp(int ratId)
        {
            RatId = ratId;
        }
    }
}
