/*
 * Builds every chain of workstation IDs on a production layout by following path-table links from
 * entry rows, then checks each chain's subcontracting flags and marks offending workstations on
 * the form's error provider. GetLayoutPaths starts one chain per entry row that matches a
 * workstation control and extends it with GetNextWs, which returns null rather than an empty list
 * to signal the end of a chain. AllWsPathForSubContractingAreValidOnThisLayout passes those chains
 * and the layout's workstation controls to IsValidForSubContractingPath, which both decides
 * validity and sets or clears the error marks.
 */
using ElnoRa.Data.Alridex.LayoutGamme;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.WorkstationView;
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.WsPath;

namespace Jalvavel.Forms.Plm
{
    public static class LayoutHelper
    {
        /// <summary>
        /// Entry rows have a null or DBNull WS1_ID and a WS2_ID equal to a workstation's WS_ID.
        /// Each round extends every pending chain along its first successor and forks a copy for
        /// each other successor into subPaths, which become the next round's chains. Example: rows
        /// (null→1), (1→2), (1→3) and (2→4) give [1,2,4] in round one and the fork [1,3] in round
        /// two.
        /// </summary>
        public static List<List<int?>> GetLayoutPaths(Layout layout, WsPath_Table wsPathTable)
        {
            List<List<int?>> allPaths = new List<List<int?>>();
            List<List<int?>> paths = new List<List<int?>>();
            List<List<int?>> subPaths = new List<List<int?>>();

            for (int i = 0; i < layout.Controls.Count; i++)
            {
                if (layout.Controls[i] is Workstation wsControl)
                {
                    WorkstationViewRow workstationViewRow = wsControl.WorkstationViewRow;
                    IEnumerable<WsPath_Row> wsPathRows = wsPathTable.Where(wsPathRow => CompareFunctions.NullOrDbNull(wsPathRow.WS1_ID) && wsPathRow.WS2_ID.ToInt32(0) == workstationViewRow.WS_ID.ToInt32(0));
                    if (wsPathRows.Count() != 0)
                        foreach (WsPath_Row wsPathRow in wsPathRows)
                        {
                            List<int?> validPath = new List<int?>();
                            validPath.Add(wsPathRow.WS2_ID.ToInt32Nullable());
                            paths.Add(validPath);
                        }
                }
            }
            if (paths.Count == 0) return paths;

            while (paths.Count > 0)
            {
                for (int p = 0; p < paths.Count; p++)
                {
                    List<int?> currentPath = paths[p];

                    int? lastWs = currentPath.Last();
                    List<int?> nextWs = GetNextWs(lastWs.Value, wsPathTable);

                    while (nextWs != null)
                    {
                        int wsId = nextWs.First().Value;
                        nextWs.RemoveAt(0);

                        // A fork copies the chain before wsId is appended, so it shares the prefix
                        // up to the branching workstation and then continues from the sibling
                        // instead.
                        if (nextWs.Count > 0)
                        {
                            foreach (int? w in nextWs)
                            {
                                List<int?> linkedPath = new List<int?>(currentPath);
                                linkedPath.Add(w);
                                subPaths.Add(linkedPath);
                            }
                        }

                        currentPath.Add(wsId);
                        nextWs = GetNextWs(currentPath.Last().Value, wsPathTable);
                    }
                }

                // Copies go into allPaths because paths is cleared and reused for the next round.
                foreach (List<int?> path in paths)
                {
                    List<int?> validPath = new List<int?>(path);
                    allPaths.Add(validPath);
                }

                paths.Clear();

                if (subPaths.Count > 0)
                {
                    foreach (List<int?> subPath in subPaths)
                    {
                        List<int?> path = new List<int?>(subPath);
                        paths.Add(path);
                    }
                }

                subPaths.Clear();
            };

            return allPaths;
        }
        /// <summary>
        /// Null rather than an empty list means there is no successor. This covers IDs of zero or
        /// below and workstations whose outgoing rows all have WSP_TYP 99, and callers stop
        /// extending a chain on null.
        /// </summary>
        public static List<int?> GetNextWs(int wsId, WsPath_Table wsPathTable)
        {
            if (wsId <= 0) return null;

            IEnumerable<WsPath_Row> wsPathRows = wsPathTable.Where(wsPathRow => wsPathRow.WS1_ID.ToInt32(0) == wsId && wsPathRow.WSP_TYP.ToInt32(0) != 99);

            if (wsPathRows.Count() == 0) return null;

            List<int?> nextWs = new List<int?>();

            foreach (WsPath_Row wsPathRow in wsPathRows)
            {
                nextWs.Add(wsPathRow.WS2_ID.ToInt32Nullable());
            }

            return nextWs;
        }

        /// <summary>
        /// Keeps the order of the layout's Controls collection.
        /// </summary>
        public static IEnumerable<Workstation> GetWorkstationControls(Layout layout)
        {
            List<Workstation> workstationsControls = new List<Workstation>();

            for (int i = 0; i < layout.Controls.Count; i++)
            {
                if (layout.Controls[i] is Workstation wsControl)
                {
                    workstationsControls.Add(wsControl);
                }
            }
            return workstationsControls.AsEnumerable();
        }

        /// <summary>
        /// Each ID maps to the first control with that WS_ID, and First throws if none matches.
        /// Returns true without touching error marks when no control has a nonzero WS_CON;
        /// otherwise only a chain whose controls are all 1 passes. Example: WS_CON values [1,0,1]
        /// mark the 0 control and return false, [1,2] clears marks and returns false, and [1,1]
        /// clears marks and returns true.
        /// </summary>
        public static bool IsValidForSubContractingPath(List<int?> wsIdPath, FormProductionWorkflow formProductionWorkflow, IEnumerable<Workstation> workstations)
        {
            string errorMessage = $"{Traduction.TradWord(aps.aicm(91416))}{aps.aicm(91468)}{Traduction.TradWord(aps.aicm(91471))}{aps.aicm(91553)}";

            // wsControls is lazy, so this lookup runs again on each enumeration below.
            IEnumerable<Workstation> wsControls = wsIdPath.Select(wsId => workstations.First(workstation => workstation.WorkstationViewRow.WS_ID.ToInt32(0) == wsId));

            bool onlySubcontractingWs = true;

            foreach (Workstation wsControl in wsControls)
            {
                if (wsControl.WorkstationViewRow != null &&
                    wsControl.WorkstationViewRow.WS_CON.ToInt32(0) != 0)
                {
                    onlySubcontractingWs = false;
                    break;
                }
            }

            if (onlySubcontractingWs) return true;

            Func<Workstation, bool> IsSubcontracting_WS = (linkedWsViewRow) => linkedWsViewRow.WorkstationViewRow.WS_CON.ToInt32(0) == 1;
            bool allSubcontracting_WS = wsControls.All(IsSubcontracting_WS);

            IEnumerable<Workstation> notSubcontracting_WS = wsControls.Where(linkedWorkstationControl => linkedWorkstationControl.WorkstationViewRow.WS_CON.ToInt32(0) == 0);

            if (!allSubcontracting_WS && notSubcontracting_WS.Count() > 0)
            {
                foreach (Workstation notSubcontractingWs in notSubcontracting_WS)
                    formProductionWorkflow.errorProviderForm.SetError(notSubcontractingWs, errorMessage);

                return false;
            }

            foreach (Workstation wsControl in wsControls)
                formProductionWorkflow.errorProviderForm.SetError(wsControl, null);

            return allSubcontracting_WS && notSubcontracting_WS.Count() == 0;
        }
        /// <summary>
        /// All stops at the first invalid chain, so later chains keep their previous error marks,
        /// and a layout with no chains counts as valid.
        /// </summary>
        public static bool AllWsPathForSubContractingAreValidOnThisLayout(FormProductionWorkflow formProductionWorkflow, Layout layout, WsPath_Table wsPathTable)
        {
            List<List<int?>> wsIdPaths = GetLayoutPaths(layout, wsPathTable);
            IEnumerable<Workstation> wsControls = GetWorkstationControls(layout);

            if (wsIdPaths.All(wsIdPath => IsValidForSubContractingPath(wsIdPath, formProductionWorkflow, wsControls))) return true;

            return false;
        }
    }
}
