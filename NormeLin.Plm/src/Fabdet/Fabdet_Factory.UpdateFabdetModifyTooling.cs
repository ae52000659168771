/*
 * Flags fabdet rows for recalculation and reads their state from the PLM database, building each
 * SQL command by appending text fragments line by line. The update methods add extra clauses for
 * the Tooling or Profile level and pass their ids as table-valued parameters. They take an
 * optional connection that falls back to ConnexionManager.Default, must be a ConnectionMsSql, and
 * run the command as a non-query. The load methods run on ConnexionManager.PlmMain and return a
 * count, a yes/no row check, a DataTable of drawing and assembly numbers, a filter string or a
 * DrawingStatus.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using ValvoNia.Cn;
using NormeLin.Plm.Enums;
using System.Data;
using ValvoNia.Base;
using Microsoft.SqlServer.Server;
using ValvoNia.Base.Tools;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Fabdet {
    public static partial class Fabdet_Factory {
        #region Update
        #region Update Fabdet for a list of pieces
        /// <summary>
        /// Flags the fabdet of every piece id in bradavanPce for recalculation at the given level. Only
        /// Tooling and Profile add a level clause; any other level adds nothing.
        /// </summary>
        public static void UpdateFabdetModifyTooling(List<int> bradavanPce, Level level = Level.Profile, ConnectionFlavorBase cnxObject = null) {
            // With no connection given, the default one is used, so callers can pass null to mean
            // the default.
            if (cnxObject is null) cnxObject = ConnexionManager.Default;
            DbCommand d;
            ConnectionMsSql cnxMs;
            var bradavanTable = new List<SqlDataRecord>();
            SqlDataRecord l;
            // Each id becomes its own one-column int record, and duplicates stay as separate rows;
            // for [3, 3, 8] the table sent has three rows.
            foreach (var i in bradavanPce) {
                l = new SqlDataRecord((new SqlMetaData("Int32InListTable", SqlDbType.Int)));
                l.SetInt32(0, i);
                bradavanTable.Add(l);
            }
            // An empty list sends nothing to the database; the loop above adds no records in that
            // case.
            if (bradavanPce.Count <= 0) return;
            var sqlString = global::lm.iwe(426692) + System.Environment.NewLine;
            sqlString += global::lm.iwe(426656) + System.Environment.NewLine;
            sqlString += global::lm.iwe(426651) + System.Environment.NewLine;
            sqlString += global::lm.iwe(426584) + System.Environment.NewLine;
            sqlString += global::lm.iwe(426554) + System.Environment.NewLine;
            // The fragment is used as a format string, and 512 fills its placeholder.
            sqlString += string.Format(global::lm.iwe(426595), 512) + System.Environment.NewLine;
            if (level == Level.Tooling) {
                sqlString += global::lm.iwe(430037) + System.Environment.NewLine;
                sqlString += global::lm.iwe(429588) + System.Environment.NewLine;
            }
            else if (level == Level.Profile) {
                sqlString += global::lm.iwe(430516) + System.Environment.NewLine;
            }
            // The integers 0, 1 and 3 are joined as text between the fragments, so the line reads
            // fragment, "0", fragment, "1", fragment, "3", fragment.
            sqlString += global::lm.iwe(430279) + 0 + global::lm.iwe(430152) + 1 + global::lm.iwe(430152) + 3 + global::lm.iwe(430143) + System.Environment.NewLine;
            // The cast comes before the command is built, but the failure is only raised after
            // GetCommand; the table parameter below exists only on ConnectionMsSql.
            cnxMs = cnxObject as ConnectionMsSql;
            d = cnxObject.GetCommand(sqlString);
            if (cnxMs is null) throw new Exception(global::lm.iwe(431435));
            // The records are bound under the name Int32InListTable with the table type
            // IntegerIdTable, so the SQL text and the database table type must agree on these
            // names.
            cnxMs.AddTableParameter(d, "Int32InListTable", bradavanTable, "IntegerIdTable");
            cnxMs.ExecDbCommandNonQuery(d, false);
        }
        #endregion

        /// <summary>
        /// Add the fabdet to the modification list in order to calculate the value
        /// </summary>
        public static void UpdateFabdetModify(Dictionary<int, FadbdetDataRowModificationType> idWithLmfModDetValues, Level level = Level.Profile, ConnectionFlavorBase cnxObject = null) {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;
            // Entries whose value casts to 0 are dropped, and the rest become (id, int value)
            // pairs; {5: 0, 7: 2} yields only (7, 2). This is a lazy LINQ query, so it is
            // evaluated again on each Count() and when the parameter reads it.
            var lmfModIdWithMefModValuesFiltered = idWithLmfModDetValues.Where(d => (int)d.Value != 0).Select(kvp => Tuple.Create(kvp.Key, (int)kvp.Value));

            // Return if there is no data to update.
            if (lmfModIdWithMefModValuesFiltered.Count() <= 0) return;
            var sqlString = global::lm.iwe(431297) + System.Environment.NewLine;
            sqlString += global::lm.iwe(431223) + System.Environment.NewLine;
            sqlString += global::lm.iwe(431854) + System.Environment.NewLine;
            sqlString += global::lm.iwe(431934) + System.Environment.NewLine;
            sqlString += global::lm.iwe(431849) + System.Environment.NewLine;
            sqlString += global::lm.iwe(431937) + System.Environment.NewLine;
            // As in UpdateFabdetModifyTooling, Tooling appends two fragments, Profile one, and any
            // other level none.
            if (level == Level.Tooling) {
                sqlString += global::lm.iwe(431862) + System.Environment.NewLine;
                sqlString += global::lm.iwe(431756) + System.Environment.NewLine;
            }
            else if (level == Level.Profile) {
                sqlString += global::lm.iwe(431660) + System.Environment.NewLine;
            }
            // 0, 1 and 3 are spliced as text between fragments in the same way as the other
            // update.
            sqlString += global::lm.iwe(431637) + 0 + global::lm.iwe(432627) + 1 + global::lm.iwe(432627) + 3 + global::lm.iwe(432226) + System.Environment.NewLine;
            sqlString += System.Environment.NewLine;
            DbCommand cmd;
            ConnectionMsSql cnxMs;
            // cnxObject checks the connection type, builds the command and executes it.
            cnxMs = cnxObject as ConnectionMsSql;
            cmd = cnxObject.GetCommand(sqlString);
            // Without an MS SQL connection this throws before any parameter is added, so nothing
            // is executed.
            if (cnxMs is null) throw new Exception(global::lm.iwe(432978));
            if (lmfModIdWithMefModValuesFiltered.Count() > 0)
                cnxMs.AddIntIntListParameter(cmd, "MefMsTableToUpdateInFabdet", lmfModIdWithMefModValuesFiltered);
            cnxMs.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// An empty list returns at once; otherwise GetUpdateCommandForGrpList builds the command
        /// (with null as its second argument) and it runs on PlmMain rather than on a
        /// caller-supplied connection.
        /// </summary>
        public static void UpdateFabdetForGrpList(List<int> bradavanGrpFab) {
            if (bradavanGrpFab.Count <= 0) return;
            var cmd = GetUpdateCommandForGrpList(bradavanGrpFab, null);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }


        #endregion Update

        #region Load
		
        /// <summary>
        /// Return the number of fabdet with values to repopulate (modified, ffaId and/or GrpId null)
        /// </summary>
        public static int GetNbFabdetNotValid() {
            // The query text is a single fragment with no parameters.
            var sqlString = global::lm.iwe(433324);
            using (var dbreader = ConnexionManager.PlmMain.GetReader(sqlString)) {
                if (dbreader.Read()) {
                    // Only the NB column of the first row is read, with 0 as the fallback argument
                    // to ToInt32; when the reader has no row, the method returns 0 below.
                    return dbreader["NB"].ToInt32(0);
                }
            }
            return 0;
        }
		
        /// <summary>
        /// Returns true if the fabdet has already been modified (grpId and fasId might be calculated).
        /// </summary>
        public static bool FabdetMofify(int mefId) {
            // Only whether the query returns any row matters; the row contents are never read.
            var hasRows = false;
            var sqlString = "";
            sqlString = global::lm.iwe(435402);
          
            var cmd = ConnexionManager.PlmMain.GetCommand(sqlString);
            // mefId is bound as an Int32 parameter named mefId, so the fragment's SQL must refer
            // to that name.
            ConnexionManager.PlmMain.AddParameter(cmd, "mefId", DbType.Int32, mefId);
            var dbreader = ConnexionManager.PlmMain.GetReader(cmd);
            hasRows = dbreader.HasRows;
            dbreader.Close();
            dbreader.Dispose();
            return hasRows;
        }

        /// <summary>
        /// Returns true when any MEF in bradavanMef has a fabdet without a profile group. The list must
        /// hold at least one id, or bradavanMef[0] throws.
        /// </summary>
        public static bool FabdetWithoutGrpProfil(List<int> bradavanMef) {
            var hasRows = false;
            var sqlString = "";
            sqlString = global::lm.iwe(436210) + System.Environment.NewLine;
            sqlString += global::lm.iwe(436050) + System.Environment.NewLine;
            sqlString += global::lm.iwe(436073) + System.Environment.NewLine;
            sqlString += global::lm.iwe(436069) + System.Environment.NewLine;
            sqlString += global::lm.iwe(436114) + System.Environment.NewLine;

            // The ids are joined directly into the SQL text. One id uses a single fragment. For
            // [4, 9, 12], the text is the opening fragment, then "4", then the separator fragment
            // before "9" and before "12", then the closing fragment.
            if (bradavanMef.Count == 1) {
                sqlString += global::lm.iwe(436008) + bradavanMef[0] + System.Environment.NewLine;
            }
            else {
                sqlString += global::lm.iwe(436003) + bradavanMef[0];
                for (int i = 1; i < bradavanMef.Count; i++)
                    sqlString += global::lm.iwe(436031) + bradavanMef[i];
                sqlString += global::lm.iwe(436017) + System.Environment.NewLine;
            }

            sqlString += global::lm.iwe(436019) + System.Environment.NewLine;
            sqlString += global::lm.iwe(435997) + System.Environment.NewLine;

            // The command has no parameters, because the ids are already in its text; HasRows
            // alone decides the result.
            var cmd = ConnexionManager.PlmMain.GetCommand(sqlString);
            var dbreader = ConnexionManager.PlmMain.GetReader(cmd);
            hasRows = dbreader.HasRows;
            dbreader.Close();
            dbreader.Dispose();
            return hasRows;
        }

        public static System.Data.DataTable GetMefFabdetWithoutGrpProfile(int cpyId) {
            var dt = default(SP_DataTable);
            var cmd = default(DbCommand);
            // Dropping the temp table first lets SELECT INTO recreate it when an earlier run on
            // the same session left it behind.
            var sqlString = "Drop table if exists #ListMefWithFabdetNotWellSet" +System.Environment.NewLine;

                     // For each matching fabdet, the drawing piece MEF id is stored when Fab_grpId
                     // is null, and the assembly MEF id otherwise; the assembly id can be null
                     // because of the left join.
                     sqlString  += "SELECT Distinct Case" +global::lm.iwe(438715);
                     sqlString  += "When MefFab.Fab_grpId is null Then DwgMef.MEF_id" +global::lm.iwe(436257);
                     sqlString  += "Else AssMef.MEF_id" +global::lm.iwe(436279);
                     sqlString  += "End as MefId " +global::lm.iwe(436292);

                     sqlString  += "Into #ListMefWithFabdetNotWellSet" +global::lm.iwe(436340);
                     sqlString  += "From PLM.Fabdet MefFab" +global::lm.iwe(436373);
                     sqlString  += "join Plm.tMef DwgMef on MefFab.Fab_pceMefid = DwgMef.Mef_id" +global::lm.iwe(436389);
                     sqlString  += "left join Plm.tMef AssMef on MefFab.Fab_asbMefid = AssMef.Mef_id" +global::lm.iwe(436435);
                     sqlString  += "left join Plm.tMef ArcMef on MefFab.fab_ProfGeoCurMefid = ArcMef.Mef_id" +global::lm.iwe(436482);
                     sqlString  += "left join Plm.tMef NcfMef on MefFab.fab_ProfLinMefid = NcfMef.Mef_id" +global::lm.iwe(436537);
                     sqlString  += "left join Plm.tMef SrfMef on MefFab.fab_ProfGeoSrfMefid = SrfMef.Mef_id" +global::lm.iwe(436590);
                     sqlString  += "left join Plm.tMef LineMef on MefFab.fab_ProfGeoLinMefid = LineMef.Mef_id" +global::lm.iwe(436642);
                     // These conditions sit in the where clause, so a fabdet that fails them
                     // yields no row.
                     sqlString  += "where " + global::lm.iwe(436712);
                     // A row counts as not well set in these cases. Its group is null and some
                     // profile MEF's modification level is at least that of both the assembly and
                     // the drawing MEF. Or its group is set and some profile level is below either
                     // of them. Or its group or Fas id is null. Example: a group is set, ArcMef is
                     // at level 2 and AssMef at level 3, so 2 < 3 selects the row.
                     sqlString  += "((Fab_Grpid is null and((ArcMef.MEF_modificationLevel >= AssMef.MEF_modificationLevel and ArcMef.MEF_modificationLevel >= DwgMef.MEF_modificationLevel)" +global::lm.iwe(436796);
                     sqlString  += "or (NcfMef.MEF_modificationLevel >= AssMef.MEF_modificationLevel and NcfMef.MEF_modificationLevel >= DwgMef.MEF_modificationLevel)" +global::lm.iwe(436897);
                     sqlString  += "or (SrfMef.MEF_modificationLevel >= AssMef.MEF_modificationLevel and SrfMef.MEF_modificationLevel >= DwgMef.MEF_modificationLevel)" +global::lm.iwe(436999);
                     sqlString  += "or (LineMef.MEF_modificationLevel >= AssMef.MEF_modificationLevel and LineMef.MEF_modificationLevel >= DwgMef.MEF_modificationLevel)))" +global::lm.iwe(437101);
                     // A comparison against a MEF missing from a left join yields unknown in SQL,
                     // so that branch alone never selects the row.
                     sqlString  += "or (Fab_Grpid is not null and (ArcMef.MEF_modificationLevel < AssMef.MEF_modificationLevel or ArcMef.MEF_modificationLevel < DwgMef.MEF_modificationLevel))" +global::lm.iwe(437205);
                     sqlString  += "or (Fab_Grpid is not null and (NcfMef.MEF_modificationLevel < AssMef.MEF_modificationLevel or NcfMef.MEF_modificationLevel < DwgMef.MEF_modificationLevel))" +global::lm.iwe(437315);
                     sqlString  += "or (Fab_Grpid is not null and (SrfMef.MEF_modificationLevel < AssMef.MEF_modificationLevel or SrfMef.MEF_modificationLevel < DwgMef.MEF_modificationLevel))" +global::lm.iwe(437425);
                     sqlString  += "or (Fab_Grpid is not null and (LineMef.MEF_modificationLevel < AssMef.MEF_modificationLevel or LineMef.MEF_modificationLevel < DwgMef.MEF_modificationLevel))" +global::lm.iwe(437535);
                     sqlString  += "or Fab_Grpid is null or Fab_Fasid is null)" +global::lm.iwe(437645);
                     // The closing parenthesis on the line above ends the whole OR group. Because
                     // of that, the company filter, the rule that at least one profile recipe id
                     // is set and the non-null drawing MEF all apply to every branch. cpyId goes
                     // into the text as an integer.
                     sqlString  += "and Fab_cpyId = " + cpyId + System.Environment.NewLine;
                     sqlString  += "and (Fab_ProfLinRcpId is not null or " +global::lm.iwe(437694);
                     sqlString  += "Fab_ProfGeoCurRcpId is not null or " +global::lm.iwe(437750);
                     sqlString  += "Fab_ProfGeoLinRcpId is not null or " +global::lm.iwe(437809);
                     sqlString  += "Fab_ProfGeoSrfRcpId is not null) and" +global::lm.iwe(437869);
                     sqlString  += "DwgMef.Mef_id is not null" + System.Environment.NewLine;

                     // The clustered index on MefId serves the joins of the final select, which
                     // all match on that column.
                     sqlString  += "Create CLUSTERED INDEX IX_#ListMefWithFabdetNotWellSet ON #ListMefWithFabdetNotWellSet (MefId)" +global::lm.iwe(437929);

                     // For each listed MEF, this returns the piece's drawing MEF number, the
                     // assembly number and the assembly drawing number. Rows where all three are
                     // null are left out.
                     sqlString  += "select Distinct mdf.mef_num as MOF_NUMBER" +global::lm.iwe(439823);
                     sqlString  += ", dwg.ASB_NUMBER" +global::lm.iwe(439942);
                     sqlString  += ", mdf2.mef_num as ASB_DRAWING_NUMBER" +global::lm.iwe(439962);
                     sqlString  += "from #ListMefWithFabdetNotWellSet MefFabProblem" +global::lm.iwe(440009);
                     sqlString  += "left join PLM.tAssembly dwg on dwg.ASB_MEFID = MefFabProblem.mefid" +global::lm.iwe(440050);
                     sqlString  += "left join plm.tMef mdf2 on dwg.ASB_DRAWID = mdf2.Mef_id" +global::lm.iwe(440102);
                     sqlString  += "left join PLM.tPieces mof on mof.PCE_MEFID = MefFabProblem.mefid" +global::lm.iwe(440143);
                     sqlString  += "left join Plm.tMef mdf on mdf.Mef_id = mof.PCE_DWGid" +global::lm.iwe(440190);
                     sqlString  += "left join plm.tDrawing mmdf on mmdf.DWG_id = mof.PCE_DWGid" +global::lm.iwe(440232);
                     sqlString  += "where mdf.mef_num is not null or dwg.ASB_number is not null or mdf2.mef_num is not null" +global::lm.iwe(440279);

                     // The temp table is dropped again at the end, so the session is left without
                     // it.
                     sqlString  += "Drop table if exists #ListMefWithFabdetNotWellSet" +global::lm.iwe(440346);
                     cmd = ConnexionManager.PlmMain.GetCommand( sqlString);
                     // dt starts as null and is passed by ref; GetSPTableEtDataAdapter fills it
                     // with the result of the final select.
                     ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt, false, false);
                     // A primary key is set only when dt is not null and has a MefId column.
                     if (dt != null && dt.Columns["MefId"] != null) dt.PrimaryKey = new DataColumn[] { dt.Columns["MefId"] };
                     return dt;
        }

        public static string GetMonitorFilterString(object dwgId, object assId, object pceId, object fasId = null, object jobId = null) {
            // Each id keeps -1 when it is null or DBNull, and otherwise is converted with -1 as
            // the fallback. For example, dwgId = DBNull.Value and assId = 42 give -1 and 42.
            int intDwgId = -1, intAssId = -1, intPceId = -1, intFasId = -1, intJobId = -1;
            if (!CompareFunctions.NullOrDbNull(dwgId)) intDwgId = dwgId.ToInt32(-1);
            if (!CompareFunctions.NullOrDbNull(assId)) intAssId = assId.ToInt32(-1);
            if (!CompareFunctions.NullOrDbNull(pceId)) intPceId = pceId.ToInt32(-1);
            if (!CompareFunctions.NullOrDbNull(fasId)) intFasId = fasId.ToInt32(-1);
            if (!CompareFunctions.NullOrDbNull(jobId)) intJobId = jobId.ToInt32(-1);
            var sqlString = string.Format(global::lm.iwe(476349), intDwgId, intAssId, intPceId);

            // When Param.bPhase is true, the Fas and job ids are converted but not added to the
            // filter.
            if (!Param.bPhase) {
                sqlString += string.Format(global::lm.iwe(476249), intFasId, intJobId);
            }
            return sqlString;
        }

        public static DrawingStatus GetMaxNesStaOtherMef(int mefId) {
            var sqlString = global::lm.iwe(476190) + System.Environment.NewLine;
            sqlString += global::lm.iwe(476916) + System.Environment.NewLine;
            sqlString += global::lm.iwe(476933) + System.Environment.NewLine;
            sqlString += global::lm.iwe(477002) + System.Environment.NewLine;
            sqlString += global::lm.iwe(476868) + System.Environment.NewLine;
            sqlString += global::lm.iwe(477071) + System.Environment.NewLine;
            sqlString += global::lm.iwe(477148) + System.Environment.NewLine;
            sqlString += global::lm.iwe(477013) + System.Environment.NewLine;
            var cmd = ConnexionManager.PlmMain.GetCommand(sqlString);
            // mefId is bound as an int parameter named mefid, so the fragments must refer to that
            // name.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "mefid", mefId);
            // ExecuteScalar returns the first column of the first row, which is converted with 0
            // as the fallback argument and then cast to DrawingStatus.
            return (DrawingStatus)cmd.ExecuteScalar().ToInt32(0);
        }
        #endregion Load
    }
}
