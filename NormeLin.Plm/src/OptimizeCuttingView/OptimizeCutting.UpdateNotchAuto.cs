/*
 * Decides when a bar is notched, works out its nesting type, and rebuilds the bar's drill tool
 * rows from the hole tools of its child items. It also checks the bar's remain against a tolerance
 * and a scrap limit, and takes project, group and customer names from the longest child item.
 * UpdateNestBarDrill relies on GetNestingType and GetHoleTools, and writes only for linear bars.
 * UpdateNestbarTool triggers a reload only for plasma bars. SetManagerComputeHandler subscribes
 * OnManagerComputed to Computed, so the manager updates when OnComputed invokes the computed
 * delegate.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar_Tool;
using System.Data;
using System;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Notching runs when the bar asks for notch mode 2 or 3 or a sawing macro, but only if
        /// HasDescriptionBreak() also agrees, or whenever linearNestingParameters is marked as a common cut, whatever the notch
        /// settings are.
        /// </summary>
        public void UpdateNotchAuto()
        {
            bool notchRequested = nestBarRow.BAR_NOTCH.ToInt32(0) == 3
                || nestBarRow.BAR_NOTCH.ToInt32(0) == 2
                || nestBarRow.BAR_SAWING_MACRO.ToInt32(0) > 0;
            if ((notchRequested && HasDescriptionBreak()) || (linearNestingParameters != null && linearNestingParameters.CommonCut))
            {
                // RecheckBar() runs before SplitPartsAndSetDelta() is given the notch mode and the sawing macro, and a
                // missing or unparseable value counts as 0.
                RecheckBar();
                SplitPartsAndSetDelta(nestBarRow.BAR_NOTCH.ToInt32(0), nestBarRow.BAR_SAWING_MACRO.ToInt32(0));
            }
        }

        /// <summary>
        /// A table-level type other than None overrides the bar, so a table set to Plasma returns
        /// Plasma whatever nestBarRow holds; only None falls back to the bar's own type.
        /// </summary>
        public NestingType GetNestingType()
        {
            if (optimizeCuttingViewTable.NestingType != NestingType.None)
            {
                return optimizeCuttingViewTable.NestingType;
            }
            return GetNestingType(nestBarRow);
        }

        /// <summary>
        /// Gathers hole tools from the web, back web, top flange and bottom flange of every child
        /// item and converts each one with the face thickness and material id; with no dataView02
        /// the list stays empty.
        /// </summary>
        private HoleToolList GetHoleTools()
        {
            int wsId = WS_ID.ToInt32(0);
            OptimizeCuttingViewTable.GetHoleToolParam(wsId);
            HoleToolList holeToolList = new HoleToolList();
            if (dataView02 == null)
            {
                return holeToolList;
            }
            // The table copy of dataView02 is shared by every conversion in the loop and disposed
            // once all child items are done.
            using (DataTable cam3DSpecicalOperationTable = dataView02.ToTable())
            {
                foreach (OptimizeCuttingItem item in childRows)
                {
                    foreach (HoleTool hole in item.BradavanWebDiametersAfterPartSymmetry(wsId))
                    {
                        HoleTool holeTool = CreateNewHoleToolFromDictionary(hole, cam3DSpecicalOperationTable, Cam3dProfile.GetWebThickness(false), MAT_ID.ToInt32(0));
                        // Each converted tool goes through CustomUnionWith alone, wrapped in a
                        // one-element array.
                        holeToolList.CustomUnionWith(new HoleTool[] { holeTool });
                    }
                    foreach (HoleTool hole in item.BradavanBackWebDiametersAfterPartSymmetry(wsId))
                    {
                        // Back-web holes use the web thickness, just as the web holes above do.
                        HoleTool holeTool = CreateNewHoleToolFromDictionary(hole, cam3DSpecicalOperationTable, Cam3dProfile.GetWebThickness(false), MAT_ID.ToInt32(0));
                        holeToolList.CustomUnionWith(new HoleTool[] { holeTool });
                    }
                    foreach (HoleTool hole in item.BradavanTopFlangeDiametersAfterPartSymmetry(wsId))
                    {
                        HoleTool holeTool = CreateNewHoleToolFromDictionary(hole, cam3DSpecicalOperationTable, Cam3dProfile.GetTopFlangeThickness(false), MAT_ID.ToInt32(0));
                        holeToolList.CustomUnionWith(new HoleTool[] { holeTool });
                    }
                    foreach (HoleTool hole in item.BradavanBottomFlangeDiametersAfterPartSymmetry(wsId))
                    {
                        HoleTool holeTool = CreateNewHoleToolFromDictionary(hole, cam3DSpecicalOperationTable, Cam3dProfile.GetBottomFlangeThickness(false), MAT_ID.ToInt32(0));
                        holeToolList.CustomUnionWith(new HoleTool[] { holeTool });
                    }
                }
            }
            return holeToolList;
        }

        public void UpdateNestBarDrill()
        {
            if ((bool)suspendManager)
            {
                return;
            }
            if (isDisposing)
            {
                return;
            }
            if (isDisposed)
            {
                return;
            }
            // Rows are written only for linear nesting and only while DeleteBaseRowOnDispose is
            // true; plasma bars are handled by UpdateNestbarTool instead.
            if (!DeleteBaseRowOnDispose || GetNestingType() != NestingType.Linear)
            {
                return;
            }
            // RemoveBar is called with this bar's id before the new rows are added, so the rows
            // written below come from the current hole tools.
            optimizeCuttingViewTable.NestbarToolTable.RemoveBar(nestBarRow.BAR_ID.ToInt32(0));
            foreach (HoleTool current in GetHoleTools())
            {
                NestBar_Tool_Row nestBar_Tool_Row = new NestBar_Tool_Row((DataTable)optimizeCuttingViewTable.NestbarToolTable.GetTable());
                nestBar_Tool_Row.BAT_TYP = current.ToolType;
                nestBar_Tool_Row.BAR_ID = nestBarRow.BAR_ID;
                nestBar_Tool_Row.BAT_GEO = (int)current.Geometry;
                nestBar_Tool_Row.BAT_DIA = current.Diameter;
                // Length and width are written only when present and above zero, so a null or 0.0
                // value leaves the new row's column untouched.
                if (current.Length.HasValue && current.Length.Value > 0.0)
                {
                    nestBar_Tool_Row.BAT_LEN = current.Length.Value;
                }
                if (current.Width.HasValue && current.Width.Value > 0.0)
                {
                    nestBar_Tool_Row.BAT_WDT = current.Width.Value;
                }
                nestBar_Tool_Row.BAT_QTY = current.Quantity;
                nestBar_Tool_Row.BAT_PLANE = (int)current.PartPlane;
                optimizeCuttingViewTable.NestbarToolTable.NewRow(nestBar_Tool_Row);
            }
            // Listeners are notified only after all tool rows are added, and not at all when a
            // guard above returns early.
            RaiseUpdated();
        }

        public void UpdateNestbarTool()
        {
            if ((bool)suspendManager)
            {
                return;
            }
            if (isDisposing)
            {
                return;
            }
            if (isDisposed)
            {
                return;
            }
            // Plasma bars get no tool rows here; a reload is raised instead, and only while
            // DeleteBaseRowOnDispose is true.
            if (DeleteBaseRowOnDispose && GetNestingType() == NestingType.Plasma)
            {
                RaiseWhenReload();
            }
        }

        public int GetDistinctPart()
        {
            return ges.Count;
        }

        public bool NegativeBarRemnantInTolerance()
        {
            // Without nesting parameters the remain is not judged, so the answer is false.
            if (linearNestingParameters == null)
            {
                return false;
            }
            double remain = GetActiveRemain();
            // Only a negative remain within the tolerance counts: with MebTolerance 1.0, a remain
            // of -0.5 is true, while -2.0 or 0.0 is false.
            return remain < 0.0 && Math.Abs(remain) <= Param.MebTolerance;
        }

        public bool BarScrapOversize()
        {
            // Only counts when flag10 is set and the remain is strictly above gej, so a remain equal
            // to the limit is not oversize.
            if (linearNestingParameters != null && flag10 && GetActiveRemain() > gej)
            {
                return true;
            }
            return false;
        }

        public string GetProjectName()
        {
            // The longest child wins; because the test is strictly less-than, the first of
            // equal-length children is kept, and null is returned when there are no children.
            OptimizeCuttingItem optimizeCuttingItem = null;
            foreach (OptimizeCuttingItem item in ChildRows)
            {
                if (optimizeCuttingItem == null || optimizeCuttingItem.Length < item.Length)
                {
                    optimizeCuttingItem = item;
                }
            }
            return (optimizeCuttingItem != null) ? optimizeCuttingItem.COM_NAM.ToTrim() : null;
        }

        public string GetProfileGroupName()
        {
            // Same longest-child pick as GetProjectName, but the group name is read from the
            // item's NestDetRow.
            OptimizeCuttingItem optimizeCuttingItem = null;
            foreach (OptimizeCuttingItem item in ChildRows)
            {
                if (optimizeCuttingItem == null || optimizeCuttingItem.Length < item.Length)
                {
                    optimizeCuttingItem = item;
                }
            }
            return (optimizeCuttingItem != null) ? optimizeCuttingItem.NestDetRow.GRP_NAM.ToTrim() : null;
        }

        public string GetCustomerName()
        {
            // Same longest-child pick, returning the trimmed customer name from NestDetRow, or
            // null with no children.
            OptimizeCuttingItem optimizeCuttingItem = null;
            foreach (OptimizeCuttingItem item in ChildRows)
            {
                if (optimizeCuttingItem == null || optimizeCuttingItem.Length < item.Length)
                {
                    optimizeCuttingItem = item;
                }
            }
            return (optimizeCuttingItem != null) ? optimizeCuttingItem.NestDetRow.CLI_NAM.ToTrim() : null;
        }

        protected virtual void OnComputed()
        {
            // The event is dropped during and after disposal, so handlers such as
            // OnManagerComputed never run on a disposed bar.
            if (isDisposing)
            {
                return;
            }
            if (isDisposed)
            {
                return;
            }
            // The null check lets the method run with no subscribers; each invocation passes a
            // fresh, empty EventArgs.
            if (computed != null)
            {
                computed(this, new EventArgs());
            }
        }

        protected void SetManagerComputeHandler()
        {
            // After this subscription, each invocation from OnComputed ends in a manager update
            // through OnManagerComputed.
            Computed += OnManagerComputed;
        }

        private void OnManagerComputed(object sender, EventArgs e)
        {
            // The sender and arguments are ignored; every computed notification makes the manager
            // refresh.
            GetManager().Update();
        }
    }
}
