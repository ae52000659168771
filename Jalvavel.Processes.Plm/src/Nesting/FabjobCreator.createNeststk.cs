/*
 * Fills in stock-bar rows, nesting gap rows and bar workstation assignments while a fabrication
 * job is built. createNeststk defaults a missing quantity and grade, links the bar to its project
 * and import source, then passes its edge gaps to createNeststkGap. createNestingGap adds gap rows
 * for each valid gap, material/thickness record and workstation used by the nesting's bars.
 * getWorkstationId and updateNestbar both resolve a workstation from the bar name through GetWsRow
 * and check part groups against GroupGwsTable, throwing a FabjobCreatorException when a group is
 * not allowed on that workstation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Grp_Ws_Way;
using Jalvavel.Processes.Base;
using NormeLin.Plm.Nesting_Gap;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsPlateGap;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Base.Nesting;
using NormeLin.Plm.Nesting;
using NormeLin.Base.Product;
using NormeLin.Base.Project;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod_Thk;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        #region Private Methods

        /// <summary>
        /// Completes a stock-bar row in place from the bar entity; a null row is rejected before
        /// any field is changed.
        /// </summary>
        private void createNeststk(Neststk_Row nestDorrevikRow, StockBarEntity bar)
        {
            string barName = null;
            if (nestDorrevikRow == null)
                throw new ArgumentNullException("nestDorrevikRow");

            // A quantity of zero or less is replaced by 1 and logged as a warning rather than
            // rejected.
            if (nestDorrevikRow.NST_QTY.ToInt32(0) <= 0)
            {
                barName = nestDorrevikRow.ToString();
                nestDorrevikRow.NST_QTY = 1;
                OnLog(LogEventType.Warning, barName + ": " + ValvoNia.Base.Traduction.TradWord("quantity not provided") + ", 1 set by default", "");
            }

            // A missing grade takes Param.DefNuance when it is positive, otherwise the grade of
            // the first row of _materialTable, and either case is logged.
            if (nestDorrevikRow.MAT_ID.IsNullOrDbNull())
            {
                barName = nestDorrevikRow.ToString();
                if (Param.DefNuance > 0)
                {
                    nestDorrevikRow.MAT_ID = Param.DefNuance;
                    OnLog(LogEventType.Warning, barName + ": " + ValvoNia.Base.Traduction.TradWord("no grade assigned to the bar, set by default"), "");
                }
                else
                {
                    Material_Row matRow = _materialTable.GetFirst();
                    nestDorrevikRow.MAT_ID = matRow.MAT_ID;
                    OnLog(LogEventType.Warning, barName + ": " + ValvoNia.Base.Traduction.TradWord("no grade assigned to the bar") + ", set at random : " + matRow.MAT_NAM, "");
                }
            }

            // A project that is not found in _projectTable is ignored silently; only a found one
            // sets COM_ID and NST_TYP.
            if (!String.IsNullOrWhiteSpace(bar.Project))
            {
                Project_Row finded = _projectTable.FindPrimaryKey(bar.Project);

                if (finded != null)
                {
                    nestDorrevikRow.COM_ID = finded.COM_ID;
                    nestDorrevikRow.NST_TYP = 5;
                }
            }

            // NST_IMP falls back to 1 when the bar has a link id but no origin stock value.
            if (bar.ImportLinkId.HasValue)
            {
                nestDorrevikRow.LNK_ID = bar.ImportLinkId.Value;
                if (bar.OrigineStock.HasValue)
                    nestDorrevikRow.NST_IMP = bar.OrigineStock.Value;
                else
                    nestDorrevikRow.NST_IMP = 1;
            }

            //set Bar Gap
            this.createNeststkGap(nestDorrevikRow, bar.EdgeGaps);
        }

        private void createNestingGap(Nesting_Row nestingRow, List<NestingGap> gaps)
        {
            // A null or empty gap list adds no rows.
            if (gaps != null && gaps.Count > 0)
            {
                // The sets collect the distinct grade ids and PRF_A values of every part in
                // _dictParts, used below to load the matching material/thickness records.
                HashSet<int> matIds = new HashSet<int>();
                HashSet<double> thicknesses = new HashSet<double>();
                foreach(KeyValuePair<int, Part_Table> kvp in _dictParts)
                {
                    foreach(Part_Row partRow in kvp.Value)
                    {
                        matIds.Add(partRow.MAT_ID.ToInt32(0));
                        thicknesses.Add(partRow.PRF_A.ToDouble(0));
                    }
                }
                // Workstations are taken from the nest bars whose NES_ID equals this nesting's, so
                // gap rows only cover machines the nesting uses.
                HashSet<int> wsIds = new HashSet<int>(_nestBarTable.Where(nestBar => (nestBar.NES_ID.ToInt32(0) == nestingRow.NES_ID.ToInt32(0))).Select(nestBar => nestBar.WS_ID.ToInt32(0)).Distinct());

                // With no workstation the problem goes to HandleException and the method returns
                // without adding any gap row.
                if (wsIds.Count == 0)
                {
                    HandleException(new FabjobCreatorException(null, "No WS found for nesting process with parts Material.", false));
                    return;
                }

                Material_Cod_Thk_Table matCodThkTable = Material_Cod_Thk_Factory.GetByMatIds(CurrentCompany.ID, matIds, thicknesses);

                // Keys the loaded records by grade number and thickness.
                matCodThkTable.SetPrimaryKey("MAT_NUM", "COM_THK");

                // Apporter la gestion des coupes communes sur les plaques
                WsPlateGap_Table wsPlateGapTable = WsPlateGap_Factory.GetByCpyIdWithMatCod(CurrentCompany.ID, -1, 0);

                // Each valid gap is crossed with every material/thickness record and every
                // workstation; for example 2 valid gaps, 3 records and 2 workstations give up to
                // 12 rows.
                foreach (NestingGap gap in gaps)
                {
                    if (!gap.IsValid())
                        continue;

                    foreach (Material_Cod_Thk_Row matCodThkRow in matCodThkTable)
                    {
                        foreach (int wsId in wsIds)
                        {
                            Nesting_Gap_Row gapRow = new Nesting_Gap_Row(_GapTable.GetTable());
                            gapRow.NES_ID = nestingRow.NES_ID;
                            gapRow.MCTH_ID = matCodThkRow.MCTH_ID;
                            gapRow.WS_ID = wsId;

                            // A zero gap value means the value comes from the first WsPlateGap
                            // row, the same fallback for every workstation and record.
                            if(gap.CommonCutGap == 0 || gap.PartGap == 0)
                            {
                                WsPlateGap_Row wsPlateGapRow = wsPlateGapTable.FirstOrDefault();

                                if(wsPlateGapRow != null)
                                {
                                    if (gap.CommonCutGap == 0)
                                        gapRow.NEG_COMMON = wsPlateGapRow.WSPG_COMMON_CUT.ToDouble(0);

                                    if (gap.PartGap == 0)
                                        gapRow.NEG_PART = wsPlateGapRow.WSPG_PART.ToDouble(0);
                                }
                            }

                            // Non-zero values from the gap itself always win over the fallback.
                            if (gap.CommonCutGap != 0)
                                gapRow.NEG_COMMON = gap.CommonCutGap;
                            if (gap.PartGap != 0)
                                gapRow.NEG_PART = gap.PartGap;

                            // A row is only added when both values were set; if one gap value is 0
                            // and there is no WsPlateGap row, that combination is skipped.
                            if (gapRow.NEG_COMMON != null && gapRow.NEG_PART != null)
                                _GapTable.NewRow(gapRow);
                        }
                    }
                }
            }
        }

        private void createNeststkGap(Neststk_Row nestDorrevikRow, EdgeGaps edgeGaps)
        {
            // Custom edge gaps turn off the standard gap flag and copy all four sides; empty gaps
            // leave the row untouched.
            if (!edgeGaps.IsEmpty())
            {
                nestDorrevikRow.NST_STD_GAP = (byte)0;
                nestDorrevikRow.NST_GAP_RIGHT = edgeGaps.Right;
                nestDorrevikRow.NST_GAP_LEFT = edgeGaps.Left;
                nestDorrevikRow.NST_GAP_TOP = edgeGaps.Top;
                nestDorrevikRow.NST_GAP_BOTTOM = edgeGaps.Bottom;
            }
        }

        /// <summary>
        /// Returns -1 when the bar has no workstation or the part has no positive group id;
        /// otherwise the workstation id, provided the group is allowed on it.
        /// </summary>
        private int getWorkstationId(string barName, Part_Row partRow)
        {
            int retValue = -1;

            Ws_Row wsRow = GetWsRow(barName);
            int grpId = partRow.GRP_ID.ToInt32(0);

            if (wsRow != null && grpId > 0)
            {
                bool bRes = true;

                // A null or empty GroupGwsTable accepts every group.
                if (GroupGwsTable != null && GroupGwsTable.Count > 0)
                    bRes = GroupGwsTable.SelectDataRows(string.Format("GRP_ID = {0} AND WS_ID = {1}", grpId, wsRow.WS_ID.ToInt32(0))).Length != 0;

                if (bRes)
                    retValue = wsRow.WS_ID.ToInt32(0);
                else
                    throw new FabjobCreatorException(barName,"Group not supported by the WS", true);
            }

            return retValue;
        }

        /// <summary>
        /// Sets the nest bar's workstation from the bar name, or DBNull when none is found.
        /// </summary>
        private void updateNestbar(string barName, NestBar_Row row, Nestdet_Row[] bradavanNestdets)
        {
            Ws_Row wsRow = GetWsRow(barName);

            if (wsRow != null)
            {
                bool bRes = true;

                // The check only runs when there are details and group/workstation links to test
                // against.
                if (bradavanNestdets != null && bradavanNestdets.Length > 0 && GroupGwsTable != null && GroupGwsTable.Count > 0)
                {
                    // Gathers the distinct groups of the parts referenced by the details, matched
                    // by PCE_ID, and stops at the first group the workstation does not support.
                    foreach (int grpId in DicParts.SelectMany(kvp => kvp.Value).Where(partRow => bradavanNestdets.Any(bradavanRow => bradavanRow.PCE_ID.ToInt32(0) == partRow.PCE_ID.ToInt32(0))).Select(partRow => partRow.GRP_ID.ToInt32(0)).Distinct().ToList())
                    {
                        bRes = GroupGwsTable.SelectDataRows(string.Format("GRP_ID = {0} AND WS_ID = {1}", grpId, wsRow.WS_ID.ToInt32(0))).Length != 0;

                        if (!bRes)
                            break;
                    }
                }

                if (bRes)
                {
                    row.WS_ID = wsRow.WS_ID;
                } 
                else
                    throw new FabjobCreatorException(wsRow.WS_NAM.ToString(), "Group not supported by the WS", true);

                int wsId = row.WS_ID.ToInt32(0);

                // Every detail row is realigned to the bar's workstation so details and bar agree.
                if (wsId > 0 && bradavanNestdets != null)
                {
                    foreach (Nestdet_Row detailRow in bradavanNestdets)
                    {
                        if (detailRow.WS_ID.ToInt32(0) != wsId)
                            detailRow.WS_ID =wsId;
                    }
                }


            } 
            else
                row.WS_ID = DBNull.Value;
        }

        #endregion
    }
}
