/*
 * Builds handling rows for a set of mother pieces on one workstation and saves them as one group
 * tagged with a fresh guid. Send walks the child rows of each mother piece and decides for each
 * row whether to emit a handling row. Each emitted row gets a mode from GetHanMod and a counter
 * summed by GetHandlingCnw; rows held back under some station types carry their counter into a
 * neighbouring row. Once every mother piece is processed, handling for all collected pieces is
 * cleared, the table is saved in one call, and a stored procedure runs with the group guid. Any
 * exception inside Send yields false instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Handling;
using NormeLin.Base.Providers;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Handling;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsPaintingCnw;
using NormeLin.Plm.WsTreatmentCnw;
using System.Linq;

namespace NormeLin.Plm.Providers.Handling
{
    /// <summary>
    /// Keeps no state of its own: Connection and dbParams are inherited from ProviderBase, and each
    /// Send call works only on its locals.
    /// </summary>
    internal class HandlingProvider : ProviderBase, IHandlingProvider
    {
        public HandlingProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        /// <summary>
        /// dicBarsInfos is keyed by mother piece id; each inner dictionary maps a bar id to a
        /// length (Item1) and a value written to HAN_CST (Item2). The result is true only when
        /// building, clearing and saving all finish without an exception.
        /// </summary>
        public bool Send(int workstationId, Dictionary<int, Dictionary<int, Tuple<double, string>>> dicBarsInfos)
        {
            // create guid for transfert group
            var grpGuid = Guid.NewGuid();

            var dicf = dicBarsInfos;
            // The mother piece ids are copied into a list so the loop can index them; they are
            // processed in the dictionary's enumeration order.
            var bradavanBarsError = dicf.Select(processing => processing.Key).ToList();

            // table all ws
            var dtWsTable = Ws_Factory.GetAll(Connection);

            // param getter
            WsParamGetter paramGetter = new WsParamGetter(Connection);

            // Stays -1 when no shot-blasting station exists or it has no tooling row; -1 turns off
            // the metrology check below. Only the first row of each lookup is used.
            int iTreatmentId = -1;
            DataTable dtRemba = Ws_Factory.GetShotBlastingBeforeCutting(Connection);
            if (dtRemba.Rows.Count > 0)
            {
                // TolId = 11 : decapage avant coupe
                DataTable dtToolingWs = Ws_Factory.GetToolingWsByTolCor(dtRemba.Rows[0]["WS_ID"].ToInt32(0), 11, Connection);
                if (dtToolingWs.Rows.Count > 0)
                {
                    iTreatmentId = dtToolingWs.Rows[0]["TRT_ID"].ToInt32(0);
                }

            }

            try
            {
                #region Handling

                // One table collects the rows of every mother piece and is saved once at the end,
                // so a throw on a later piece leaves nothing saved by this call.
                var handlingTable = Handling_Factory.GetEmptyTable(Connection);
                // These four are declared outside the loop, so newHandlingRow, lastPcs and lastWs
                // carry over from one mother piece to the next; lastPcs and lastWs start at 0.
                Handling_Row newHandlingRow = null;
                int lastPcs = 0;
                int lastWs = 0;
                List<int> allPcsIds = new List<int>();
                // handling interchange
                for (int ibfCAtiD = 0; ibfCAtiD < bradavanBarsError.Count; ibfCAtiD++)
                {
                    var bfCAtiD = bradavanBarsError[ibfCAtiD];

                    // barId par default à 0
                    int barId = 0;
                    // barId and barPcsId hold the bar of the last start row (mode 1 or 6) of this
                    // mother piece, so later mode 2 rows inherit it; both reset to 0 for each
                    // mother piece.
                    int barPcsId = 0;
                    // Counts mode 2 rows on the current station; it goes back to 0 whenever the
                    // child row's WS_ID differs from the previous one.
                    int iPostCnw = 0;

                    var dicBarInfos = dicBarsInfos[bfCAtiD];

                    // get pcs child list from mother
                    var dtPcsChild = Processing_Factory.GetChildPcsByPcsId(bfCAtiD, Connection);

                    // Finds the mother piece's own row among its children; First throws when it is
                    // missing, which makes Send return false.
                    var barWsId = dtPcsChild.Select(string.Format("PCS_ID = {0}", bfCAtiD)).First()["WS_ID"].ToInt32(0);
                    if (workstationId != barWsId)
                        throw new ArgumentOutOfRangeException("Cannot transfer another ws production");

                    // get all pcsId list from transfer
                    List<int> bradavanPcsId = new List<int>();

                    foreach (DataRow dr in dtPcsChild.Rows)
                    {
                        bradavanPcsId.Add(dr["PCS_ID"].ToInt32(0));

                    }

                    // last postworkstation of these pieces is deleted just before save
                    allPcsIds.AddRange(bradavanPcsId);

                    // True until the first row is appended for this mother piece; only that row
                    // can be held back by the source-station check further down.
                    bool bFirstRow = true;

                    // Accumulates counters of rows not yet written and goes back to 0 each time a
                    // row is handed to the table.
                    int iCnw = 0;

                    // metrology
                    bool bMetrology = false;

                    foreach (DataRow drPcsChild in dtPcsChild.Rows)
                    {
                        // metrology
                        bMetrology = false;
                        if (lastWs != drPcsChild["WS_ID"].ToInt32(0))
                        {
                            iPostCnw = 0;
                        }

                        var wsrow = dtWsTable.FindById(drPcsChild["WS_ID"].ToInt32(0));

                        // metrology
                        var fromwsrow = dtWsTable.FindById(drPcsChild["WS_FROM_ID"].ToInt32(0));
                        bool bTrackingProfileCheckPlm = false;
                        // A child row is skipped entirely when its station's handling parameter is
                        // 1 and WS_TYP is not 1, unless WS_TYP is 0 with a load parameter other
                        // than 1. Example: handling 1 and WS_TYP 2 skips the row; WS_TYP 1, or
                        // WS_TYP 0 with load 0, processes it.
                        if (paramGetter.GetHandlingValue(drPcsChild["WS_ID"].ToInt32(0)) == 1)
                        {
                            if ((wsrow.WS_TYP.ToInt32(0) != 0
                                 || (
                                     wsrow.WS_TYP.ToInt32(0) == 0 && paramGetter.GetHandlingLoadValue(drPcsChild["WS_ID"].ToInt32(0)) == 1))
                                && wsrow.WS_TYP.ToInt32(0) != 1)
                            {
                                bTrackingProfileCheckPlm = true;
                            }
                        }
                        if (!bTrackingProfileCheckPlm)
                        {
                            // Since & binds tighter than |, mode 2 always passes, while modes 1, 6
                            // and 3 pass only when PCS_ID or WS_ID differs from the previous child
                            // row. Example: two consecutive mode 1 rows with the same piece and
                            // station emit only the first. The single operators evaluate every
                            // operand.
                            if ((
                                    drPcsChild["HAN_MOD"].ToInt32(0) == 1          // départ
                                 || drPcsChild["HAN_MOD"].ToInt32(0) == 6          // départ tuilement
                                 || drPcsChild["HAN_MOD"].ToInt32(0) == 3          // départ sous-ensemble
                                 ) & (lastPcs != drPcsChild["PCS_ID"].ToInt32(0) || lastWs != drPcsChild["WS_ID"].ToInt32(0)) // sauf si nouveau pcs dans nouveau ws
                                | drPcsChild["HAN_MOD"].ToInt32(0) == 2)   // départ poste (nouveau pcs dans nouveau ws)
                            {
                                // updatedBarId
                                var updatedBarId = -1;
                                var updatedBarPcsId = -1;
                                // For mode 3 only, the mother piece's bundle rows supply the bar
                                // override: the last non-null BAR_ID and BAR_PCS_ID win, and
                                // otherwise both stay -1, which GetHandlingCnw treats as no
                                // override.
                                if (drPcsChild["HAN_MOD"].ToInt32(0) == 3)
                                {
                                    // profiles
                                    var dtBundleRow = Bundle_Factory.GetByPcsId(bfCAtiD);
                                    if (dtBundleRow != null)
                                    {

                                        foreach (DataRow dr in dtBundleRow.Rows)
                                        {
                                            if (dr["BAR_ID"] != DBNull.Value)
                                                updatedBarId = dr["BAR_ID"].ToInt32(0);

                                            if (dr["BAR_PCS_ID"] != DBNull.Value)
                                                updatedBarPcsId = dr["BAR_PCS_ID"].ToInt32(0);

                                        }
                                    }
                                }

                                // Mode 3 on a Printer, or on a CO3D station whose load parameter
                                // is 0, builds no new row; its counter goes into the previous row
                                // in the else branch instead.
                                bool bAppend = true;
                                if (wsrow.WS_TYP.ToInt32(0) == (int)WsType.Printer && drPcsChild["HAN_MOD"].ToInt32(0) == 3)
                                {
                                    bAppend = false;
                                }

                                if (wsrow.WS_TYP.ToInt32(0) == (int)WsType.CO3D)
                                {
                                    if (paramGetter.GetHandlingLoadValue(drPcsChild["WS_ID"].ToInt32(0)) == 0
                                        && drPcsChild["HAN_MOD"].ToInt32(0) == 3)
                                    {
                                        bAppend = false;
                                    }

                                }

                                if (bAppend)
                                {
                                    // Metrology applies only to CO3D stations, and only when the
                                    // shot-blasting treatment was found and the mother piece's
                                    // tooling rows contain it.
                                    if (wsrow.WS_TYP.ToInt32(0) == (int)WsType.CO3D && iTreatmentId >= 0)
                                    {
                                        var dtPcsTrt = Processing_Tooling_Factory.GetByPcsId(bfCAtiD, Connection);

                                        // check treatement shotblasting
                                        if (dtPcsTrt.FindById(bfCAtiD, iTreatmentId) != null)
                                        {
                                            // set metrology
                                            bMetrology = true;
                                        }

                                    }
                                    newHandlingRow = new Handling_Row(handlingTable.GetTable());

                                    newHandlingRow.EMP_ID = dbParams.EmpId;
                                    newHandlingRow.WS_ID = drPcsChild["WS_ID"].ToInt32(0);
                                    newHandlingRow.PCS_ID = drPcsChild["PCS_ID"].ToInt32(0);
                                    newHandlingRow.HAN_MOD = GetHanMod(drPcsChild["bIsEphemere"].ToInt32(0) == 1, drPcsChild["HAN_MOD"].ToInt32(0));

                                    // Adds this row's counter to whatever was carried over from
                                    // rows held back before it.
                                    iCnw += GetHandlingCnw(drPcsChild["PCS_ID"].ToInt32(0), wsrow, fromwsrow, updatedBarId, updatedBarPcsId, drPcsChild["HAN_MOD"].ToInt32(0), bMetrology, paramGetter);
                                    newHandlingRow.HAN_CNW = iCnw;
                                    newHandlingRow.HAN_GUID = grpGuid;

                                    int iHanVal = 0;
                                    // Start rows take the bar from the child row, and length and
                                    // HAN_CST from dicBarInfos only when that bar is listed there.
                                    // They also set the bar that later mode 2 rows inherit.
                                    if (drPcsChild["HAN_MOD"].ToInt32(0) == 1 || drPcsChild["HAN_MOD"].ToInt32(0) == 6)
                                    {
                                        // départ ou départ tuilement
                                        var rowBarId = drPcsChild["BAR_ID"].ToInt32(0);
                                        newHandlingRow.BAR_ID = rowBarId;
                                        if (dicBarInfos.ContainsKey(rowBarId))
                                        {
                                            newHandlingRow.HAN_LEN = dicBarInfos[rowBarId].Item1;
                                            newHandlingRow.HAN_CST = dicBarInfos[rowBarId].Item2;
                                        }

                                        barId = newHandlingRow.BAR_ID.ToInt32(0);
                                        barPcsId = newHandlingRow.PCS_ID.ToInt32(0);
                                    }
                                    else if (drPcsChild["HAN_MOD"].ToInt32(0) == 2)
                                    {
                                        //  départ poste
                                        newHandlingRow.BAR_ID = barId;
                                        // Mode 2 rows reuse the bar of the latest start row, or 0
                                        // if none came yet. HAN_VAL is 0 for the first mode 2 row
                                        // on a station and 1 after it: three such rows give 0, 1,
                                        // 1.
                                        newHandlingRow.BAR_PCS_ID = barPcsId;

                                        iHanVal = iPostCnw == 0 ? 0 : 1;
                                        iPostCnw++;
                                    }
                                    newHandlingRow.HAN_VAL = iHanVal;

                                    // metrology
                                    bool bNewRow = true;
                                    // The first appended row of a mother piece is held back when
                                    // its source station is a Printer, or a CO3D station with load
                                    // parameter 0 (&& binds before ||, so a Printer alone is
                                    // enough). Its counter stays in iCnw for the next row.
                                    if (fromwsrow != null)
                                    {
                                        if (bFirstRow)
                                        {
                                            if (fromwsrow.WS_TYP.ToInt32(0) == (int)WsType.Printer ||
                                                (fromwsrow.WS_TYP.ToInt32(0) == (int)WsType.CO3D) &&
                                                paramGetter.GetHandlingLoadValue(fromwsrow.WS_ID.ToInt32(0)) == 0)
                                            {
                                                bNewRow = false;
                                            }
                                        }
                                    }
                                    if (bNewRow)
                                    {
                                        handlingTable.NewRow(newHandlingRow);
                                        iCnw = 0;
                                    }
                                    // fin
                                    bFirstRow = false;
                                }
                                else
                                {
                                    // update cnw for next cause auto print
                                    if (newHandlingRow != null)
                                    {
                                        // Without a previous row object nothing is computed.
                                        // Otherwise the held row's counter is added to the latest
                                        // row object, which is passed to NewRow again with the
                                        // updated HAN_CNW.
                                        iCnw += GetHandlingCnw(drPcsChild["PCS_ID"].ToInt32(0), wsrow, fromwsrow, updatedBarId, updatedBarPcsId, drPcsChild["HAN_MOD"].ToInt32(0), bMetrology, paramGetter);
                                        newHandlingRow.HAN_CNW = iCnw;
                                        handlingTable.NewRow(newHandlingRow);
                                        iCnw = 0;
                                    }
                                }

                            }
                        }
                        // Updated for every child row, including skipped ones, so the next row's
                        // comparisons always use the directly preceding child row.
                        lastPcs = drPcsChild["PCS_ID"].ToInt32(0);
                        lastWs = drPcsChild["WS_ID"].ToInt32(0);
                    }
                }

                // All rows are saved in one go, only after every piece has been checked. Cancelled
                // transfers are then flagged by this call's group guid.
                // delete last postworkstation
                Handling_Factory.ClearHandlingFromPcsId(allPcsIds, Connection);
                // Runs only after the clear has finished; both are reached only when no child row
                // threw.
                handlingTable.FactorySave();
                // update status for checking
                UpdateTransfertCanceled(grpGuid, Connection);

                #endregion Handling
            }
            catch
            {
                // Every exception is swallowed here, including the workstation mismatch and a
                // missing mother row; the caller sees only false.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update transfert canceled
        /// </summary>
        /// <param name="grpGuid"></param>
        /// <param name="connection"></param>
        private void UpdateTransfertCanceled(Guid grpGuid, ConnectionFlavorBase connection)
        {
            // Failures are logged rather than thrown, so Send still returns true when this update
            // fails after a successful save.
            try
            {
                const string spName = "USP_HANDLING_UPDATE_TRANSFERT_CANCELED_BY_HANGUID";

                DbCommand cmd = null;

                cmd = connection.GetCommand(spName);
                using (cmd)
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    connection.AddParameter(cmd, "@HAN_GUID", DbType.Guid, grpGuid);

                    cmd.ExecuteNonQuery();
                }


            }
            catch(Exception ex)
            {

                // The log message carries the outer message and one level of inner exception
                // message.
                var msg = ex.Message;
                if (ex.InnerException != null)
                    msg = msg + Environment.NewLine + ex.InnerException.Message;

                Log.WriteLog(LogEventType.Error, msg, "sp", "");
            }
        }

        /// <summary>
        /// Mode 2 maps to 0; every other mode maps to 95 when the piece is flagged ephemeral and to
        /// 96 otherwise. Example: mode 6, not ephemeral, gives 96.
        /// </summary>
        private static int GetHanMod(bool bIsEphemere, int hanMod)
        {
            int hanModPlm = 0;

            try
            {
                if (hanMod == 2)
                {
                    hanModPlm = 0;
                }
                else
                {
                    if (bIsEphemere)
                        hanModPlm = 95;
                    else
                        hanModPlm = 96;
                }


            }
            catch
            {
                hanModPlm = 0;

            }
            return hanModPlm;
        }

        /// <summary>
        /// Send passes the child's own station as wsFrom and its source station as wsTo, and passes
        /// barId and barPcsId as -1 unless a mode 3 bundle supplied them. The result sums up to
        /// three parts: a CO3D or Tracer part, a Printer part, and a destination part. Example:
        /// Printer wsFrom with parameter 3 and no override, Assembly wsTo, mode 1, R90 value 5
        /// gives 3 + 5 = 8.
        /// </summary>
        private static int GetHandlingCnw(int updatedPcsId, Ws_Row wsFrom, Ws_Row wsTo, int barId, int barPcsId, int hanMod, bool bHandlingMetro, WsParamGetter paramGetter)
        {
            int returnValue = 0;
            try
            {

                // from ws
                int wsCondition = 0;

                // Condition 1 applies when wsFrom is CO3D with metrology set. Condition 2 applies
                // only when condition 1 did not, with wsFrom a Tracer and wsTo a CO3D station.
                if (wsFrom.WS_TYP.ToInt32(0) == (int)WsType.CO3D && bHandlingMetro)
                {
                    wsCondition = 1;
                }

                if (wsCondition == 0)
                {
                    if (wsFrom != null && wsTo != null
                                       && wsFrom.WS_TYP.ToInt32(0) == (int)WsType.Tracer && wsTo.WS_TYP.ToInt32(0) == (int)WsType.CO3D)
                    {
                        wsCondition = 2;
                    }
                }
                if (wsCondition > 0)
                {

                    // Condition 1 reads the parameter of wsFrom and condition 2 that of wsTo, both
                    // keyed by WS_ID.
                    int woCesparData = paramGetter.GetHandlingCnwValue(wsCondition == 1 ? wsFrom.WS_ID.ToInt32(0) : wsTo.WS_ID.ToInt32(0));

                    // get pcs from process
                    if (barId != -1)
                    {
                        // A treatment record looked up by barId replaces the parameter only when
                        // its first row has a non-null TrtCnw.
                        var dtTrtTrtRow = WsTreatmentCnw_Factory.GetByTrtId(barId);
                        if (dtTrtTrtRow != null && dtTrtTrtRow.Count > 0)
                        {
                            var trtTrtRow = dtTrtTrtRow.GetFirst();
                            if (trtTrtRow["TrtCnw"] != DBNull.Value)
                                woCesparData = trtTrtRow["TrtCnw"].ToInt32(0);
                        }
                    }

                    // rajoute le cnw de la WS de départ
                    returnValue += woCesparData;
                }

                // treatment or painting
                if (wsFrom.WS_TYP.ToInt32(0) == (int)WsType.Printer)
                {
                    // For a Printer wsFrom, the station parameter can be replaced by the PntCnw of
                    // the painting record looked up by barPcsId, again only from a non-null first
                    // row.
                    var iHandlingcesparData = paramGetter.GetHandlingCnwValue(wsFrom.WS_ID.ToInt32(0));

                    // par traitement thermique ou peinture
                    if (barPcsId != -1)
                    {
                        var ctrlPntRow = WsPaintingCnw_Factory.GetByPntId(barPcsId);
                        if (ctrlPntRow != null && ctrlPntRow.Count > 0)
                        {
                            var pntPntRow = ctrlPntRow.GetFirst();
                            if (pntPntRow["PntCnw"] != DBNull.Value)
                                iHandlingcesparData = pntPntRow["PntCnw"].ToInt32(0);
                        }
                    }

                    returnValue += iHandlingcesparData;
                }
                // end treatment or painting

                if (wsTo != null)
                {
                    // Destination part for any wsTo that is neither CO3D nor Printer, keyed by
                    // PUR_ID. An Assembly wsTo in mode 1 uses the R90 value when it is positive
                    // and the regular value otherwise.
                    if (wsTo.WS_TYP.ToInt32(0) != (int)WsType.CO3D && wsTo.WS_TYP.ToInt32(0) != (int)WsType.Printer)
                    {
                        if (wsTo.WS_TYP.ToInt32(0) == (int)WsType.Assembly && hanMod == 1 && paramGetter.GetHandlingCnwR90Value(wsTo["PUR_ID"].ToInt32(0)) > 0)
                        {
                            returnValue += paramGetter.GetHandlingCnwR90Value(wsTo["PUR_ID"].ToInt32(0));
                        }
                        else
                        {
                            returnValue += paramGetter.GetHandlingCnwValue(wsTo["PUR_ID"].ToInt32(0));
                        }
                    }
                }
                else if (wsFrom.WS_TYP.ToInt32(0) == (int)WsType.Assembly || wsFrom.WS_TYP.ToInt32(0) == (int)WsType.Cutting || wsFrom.WS_TYP.ToInt32(0) == (int)WsType.Layout || wsFrom.WS_TYP.ToInt32(0) == (int)WsType.Tracer)
                {
                    // Used only when wsTo is null and wsFrom is Assembly, Cutting, Layout or
                    // Tracer; this part is then keyed by wsFrom's PUR_ID.
                    returnValue += paramGetter.GetHandlingCnwValue(wsFrom["PUR_ID"].ToInt32(0));
                }

            }
            catch
            {
                // An exception anywhere discards the partial sum, so the whole counter for this
                // row becomes 0.
                returnValue = 0;
            }

            return returnValue;
        }
    }
}
