/*
 * Sets a nested bar's allowed cutting angle range from workstation parameters and maintains the
 * bar's child part rows. Every method reads or writes the shared nestBarRow and childRows, and
 * some batch their writes inside a suspendManager scope. SplitPartsAndSetDelta needs a fixed
 * order: split rows with quantities above one, reorder the rows, compute each part's delta against
 * its neighbours, then recompute the length.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Fnc;
using ZalneBex.Enums;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, LinearNesting.ILinearNestingBar, LinearNesting.ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region InitGroup...

        /// <summary>
        /// For any non-Cad workstation type, the SDC_ANGMIN and SDC_ANGMAX parameters are used
        /// directly. For Cad, the range is chosen by the cutting technology stored in BAR_PRC.
        /// </summary>
        private void InitBarAngles(int workstationId)
        {
            double angle;
            if (wsType != WsType.Cad)
            {
                nestBarRow.BAR_ANG_MIN = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "SDC_ANGMIN", WsParamType.Numeric);
                nestBarRow.BAR_ANG_MAX = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "SDC_ANGMAX", WsParamType.Numeric);

                return;
            }
            // BAR_PRC goes through ToInt32 with a default of 0 before the cast. Any value that
            // matches none of the three cases leaves BAR_ANG_MIN and BAR_ANG_MAX as they were.
            switch ((WksCuttingTechno)nestBarRow.BAR_PRC.ToInt32(0))
            {
                // Standard takes the union of the plasma and precision ranges. For example, a
                // plasma range of -45..45 and a precision range of -30..60 give -45..60.
                case WksCuttingTechno.Standard:
                    nestBarRow.BAR_ANG_MIN = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PLASMA_AMIN", WsParamType.Numeric).ToDouble();
                    nestBarRow.BAR_ANG_MAX = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PLASMA_AMAX", WsParamType.Numeric).ToDouble();

                    angle = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PREC_AMIN", WsParamType.Numeric).ToDouble();
                    // The precision minimum replaces the plasma one only when it is lower, so the
                    // wider bound is kept.
                    if (angle < nestBarRow.BAR_ANG_MIN.ToDouble())
                    {
                        nestBarRow.BAR_ANG_MIN = angle;
                    }

                    angle = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PREC_AMAX", WsParamType.Numeric).ToDouble();
                    // Likewise, the precision maximum is kept only when it exceeds the plasma
                    // maximum.
                    if (angle > nestBarRow.BAR_ANG_MAX.ToDouble())
                    {
                        nestBarRow.BAR_ANG_MAX = angle;
                    }
                    break;
                case WksCuttingTechno.Precision:
                    nestBarRow.BAR_ANG_MIN = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PREC_AMIN", WsParamType.Numeric).ToDouble();
                    nestBarRow.BAR_ANG_MAX = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PREC_AMAX", WsParamType.Numeric).ToDouble();

                    break;
                case WksCuttingTechno.Plasma:
                    nestBarRow.BAR_ANG_MIN = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PLASMA_AMIN", WsParamType.Numeric).ToDouble();
                    nestBarRow.BAR_ANG_MAX = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(workstationId, "WKS_CUT_PLASMA_AMAX", WsParamType.Numeric).ToDouble();
                    break;
            }
        }

        #endregion


        /// <summary>
        /// Returns true at the first child row whose front or back break has the Description type.
        /// An empty childRows list gives false.
        /// </summary>
        bool HasDescriptionBreak()
        {
            bool flag = false;
            for (int i = 0; i < childRows.Count; i++)
            {
                if (childRows[i].FrontBreak.Type == PartBreakType.Description || childRows[i].BackBreak.Type == PartBreakType.Description)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Clears ITM_RET on each part whose symmetry flag for its RetState is zero. Parts in any
        /// other RetState keep their ITM_RET.
        /// </summary>
        void ResetRetWithoutSymmetry()
        {
            for (int i = 0; i < childRows.Count; ++i)
            {
                // Breaks are re-initialised from the nest detail for every row, before and
                // regardless of the RetState test.
                childRows[i].ReInitBreakWithNestdet();
                switch (childRows[i].RetState)
                {
                    case PartRetState.OnlyXSize:
                        // SymX, SymY and SymXY go through ToInt32 with a default of 0, so a value
                        // that fails conversion also clears ITM_RET.
                        if (childRows[i].SymX.ToInt32(0) == 0)
                            childRows[i].NestItemRow.ITM_RET = 0;
                        break;
                    case PartRetState.OnlyYSize:
                        if (childRows[i].SymY.ToInt32(0) == 0)
                            childRows[i].NestItemRow.ITM_RET = 0;
                        break;
                    case PartRetState.XAndYSize:
                        if (childRows[i].SymXY.ToInt32(0) == 0)
                            childRows[i].NestItemRow.ITM_RET = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Zeroes the bar's SLN values and every part's manual and automatic notch inside a single
        /// suspendManager scope, which the using block disposes even if an assignment throws.
        /// </summary>
        void ResetNotches()
        {
            using (suspendManager.StartSuspend())
            {
                nestBarRow.BAR_SLN = 0;
                nestBarRow.BAR_SLN_AUTO = 0;
                for (int i = 0; i < childRows.Count; ++i)
                {
                    childRows[i].ItemNotch = 0.0;
                    childRows[i].ItemNotchAuto = 0.0;
                }
            }
        }

        /// <summary>
        /// Walks the rows backwards, so inserting a new part at j + 1 never shifts an index the
        /// loop has yet to visit. A row with BAR_QTY 3 is decremented twice, with one AddPart call
        /// after it each time, and ends with BAR_QTY 1.
        /// </summary>
        void SplitPartsAndSetDelta(int firstValue, int secondValue)
        {
            // Becomes true only if at least one row was split. It controls both the reorder and
            // the length recomputation.
            bool isSlnMax = false;
            for (int j = childRows.Count - 1; j >= 0; --j)
            {
                var item = childRows[j];
                while (item.BAR_QTY.ToInt32(0) > 1)
                {
                    isSlnMax = true;
                    item.BAR_QTY = item.BAR_QTY.ToInt32(0) - 1;
                    AddPart(item.NestDetRow, j + 1, item.Flange, -1, false);
                }
            }

            // Rows are reordered only after a split, so the neighbour lookups below see the new
            // sequence.
            if (isSlnMax)
            {
                using (suspendManager.StartSuspend())
                {
                    UpdateChildRowOrder(true);
                }
            }

            if ((childRows.Count > 0))
            {
                // The last part is given only its previous part, if any, as a neighbour.
                LinearNestingBreakTooling.SetDelta(this, null, childRows[childRows.Count - 1], childRows.Count > 1 ? childRows[childRows.Count - 2] : null, linearNestingParameters, secondValue, firstValue, true);
                if (childRows.Count > 1)
                {
                    // The first part is given only childRows[1] as a neighbour. The loop below covers
                    // every inner part with both of its neighbours.
                    LinearNestingBreakTooling.SetDelta(this, childRows[1], childRows[0], null, linearNestingParameters, secondValue, firstValue, true);
                    // This loop runs only with three or more parts. With exactly two, the two
                    // calls above cover both parts.
                    for (int i = 1; i < childRows.Count - 1; ++i)
                    {
                        LinearNestingBreakTooling.SetDelta(this, childRows[i + 1], childRows[i], childRows[i - 1], linearNestingParameters, secondValue, firstValue, true);
                    }
                }
            }
            // The length is recomputed only when parts were added. Otherwise only the deltas have
            // changed.
            if (isSlnMax)
            {
                using (suspendManager.StartSuspend())
                {
                    ComputeLength(true, false);
                }
            }
        }
    }
}
