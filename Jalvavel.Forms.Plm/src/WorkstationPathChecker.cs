/*
 * Decides whether a workstation can reach a path row with no target, using a breadth-first search
 * over the path table. Check seeds the level list with one root node and then calls RecheckPath
 * repeatedly. Each call expands the last level: it looks up rows whose source is each node's id,
 * and it either returns true on an empty target or builds the next level of child nodes. Each
 * child links to its parent, so a child whose id already appears on its parent chain is rejected
 * and skipped. Any exception ends the loop and makes Check return false.
 */
using NormeLin.Plm.WsPath;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Walks the workstation path table level by level, starting from a workstation, and tells whether
    /// a path reaches a row that has no target workstation. Paths that come back to a workstation already
    /// on them are dropped; a check fails when no path is left or the search goes deeper than 200 levels.
    /// </summary>
    public class WorkstationPathChecker : IDisposable
    {
        private WsPath_Table wsPathTable;
        /// <summary>
        /// Holds one list per search level, with the start node at index 0 and the frontier last;
        /// it is shared between calls, so Check clears it first.
        /// </summary>
        List<List<_WsTree>> rerecurssionTrees;
        public WorkstationPathChecker(WsPath_Table wsPathTable)
        {
            if (wsPathTable == null)
                throw new ArgumentNullException(nameof(wsPathTable));
            this.wsPathTable = wsPathTable;
            rerecurssionTrees = new List<List<_WsTree>>();
        }

        /// <summary>
        /// Any exception thrown inside the try, including one from the table lookup, becomes false.
        /// </summary>
        public bool Check(int wsId)
        {
            // This runs outside the try, so calling Check after Dispose throws instead of
            // returning false.
            rerecurssionTrees.Clear();
            _WsTree wsTree;
            List<_WsTree> reList;
            reList = new List<_WsTree>();
            wsTree = new _WsTree(wsId);
            reList.Add(wsTree);
            this.rerecurssionTrees.Add(reList);
            try
            {
                while (RecheckPath() != true) ;
                return true;
            }
            catch
            {
                return false;
            }

        }
        public void Dispose()
        {
            rerecurssionTrees = null;
            wsPathTable = null;
        }
        private bool RecheckPath()
        {
            List<_WsTree> lastTree;
            int j;
            int i;
            DataRow[] drs;
            DataRow dr;
            _WsTree nwTree;

            if (this.rerecurssionTrees.Count == 0)
            {
                throw new InvalidOperationException();
            }
            // Counts stored levels including the root, so expansion stops once 201 level lists
            // exist.
            if (this.rerecurssionTrees.Count > 200)
            {
                throw new _ReRecussionError();
            }
            List<_WsTree> newTreeFactor = new List<_WsTree>();
            lastTree = this.rerecurssionTrees[this.rerecurssionTrees.Count - 1];

            for (j = 0; j < lastTree.Count; j++)
            {
                drs = wsPathTable.SelectDataRows($"{WsPath_Table.Col.WS1_ID_COL} = {lastTree[j].WsId}");
                for (i = 0; i < drs.Length; i++)
                {
                    dr = drs[i];
                    // A missing target ends the whole search with success, before the remaining
                    // rows and nodes of this level are examined.
                    if (Core.Base.Tools.CompareFunctions.NullOrDbNull(dr[WsPath_Table.Col.WS2_ID_COL]))
                    {
                        return true;
                    }
                    nwTree = null;
                    try
                    {
                        // A missing match yields 0 as the fallback id; only _MisMatch is swallowed
                        // here, and a depth error still escapes to Check.
                        nwTree = new _WsTree(lastTree[j], Core.Base.Extensions.ObjectExtensions.ToInt32(dr[WsPath_Table.Col.WS2_ID_COL], 0));
                    }
                    catch (_MisMatch) { }
                    if (nwTree != null)
                    {
                        newTreeFactor.Add(nwTree);
                    }
                }
            }
            // An empty next level means every path looped back on itself, so the check fails.
            if (newTreeFactor.Count == 0)
            {
                throw new _EndIsNotStartTester();
            }

            this.rerecurssionTrees.Add(newTreeFactor);
            return false;
        }

        #region Nested types 
        private class _WsTree
        {
            public const int RerecursionMax = 200;
            int level;
            public int Level { get { return level; } }
            int wsId = -1;
            public int WsId { get { return wsId; } }
            _WsTree parentFinder = null;
            public _WsTree ParentFinder { get { return parentFinder; } }
            public _WsTree(int wsId = -1)
            {
                this.wsId = wsId;
                this.parentFinder = null;
            }
            /// <summary>
            /// For example, with root 5 and child 7, a candidate 5 walks up 7 and then 5, finds a
            /// match and throws _MisMatch.
            /// </summary>
            public _WsTree(_WsTree parentFinder, int wsId)
            {
                this.wsId = wsId;
                if (parentFinder != null)
                {
                    this.parentFinder = parentFinder;
                    level = parentFinder.Level + 1;
                    if (level > RerecursionMax)
                    {
                        throw new _ReRecussionError();
                    }
                    if (CheckHaveMatchingParent(parentFinder, wsId) == false)
                    {
                        throw new _MisMatch();
                    }
                }
            }
            /// <summary>
            /// Returns false when b equals the id of a or of any ancestor, and true once the root
            /// is passed without a match.
            /// </summary>
            private bool CheckHaveMatchingParent(_WsTree a, int b)
            {
                if (a == null)
                    throw new ArgumentNullException();

                if (a.WsId == b)
                    return false;

                if (a.ParentFinder == null)
                {
                    return true;
                }
                else
                {
                    return CheckHaveMatchingParent(a.ParentFinder, b);
                }
            }
        }
        /// <summary>
        /// These private exceptions only steer control flow inside the checker and never leave
        /// Check.
        /// </summary>
        private class _MisMatch : Exception
        {
        }
        private class _ReRecussionError : Exception { }
        private class _EndIsNotStartTester : Exception
        {
        }
        #endregion // Nested types 
    }


}
