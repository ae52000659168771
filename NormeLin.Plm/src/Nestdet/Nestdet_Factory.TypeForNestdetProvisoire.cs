/*
 * Static query helpers for nesting detail records, built on ConnexionManager. One method
 * classifies a MEF number's fabrication records as profile or plate nesting by their machining
 * codes. Three methods look up a default material PAR_ID for a piece and workstation in the ssel
 * tables, and one sums nested quantities outside a given nesting. One adjusts a quantity in an
 * in-memory nestdet table, and the last two build, without running, delete commands for rat
 * records tied to a nesting. Each query method builds its SQL as a string, binds any ?-parameters,
 * and converts the scalar result with ToInt32(0).
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Nesting;
using NormeLin.Plm.Fabdet;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        #region GetDefault
        /// <summary>
        /// Scans the USI_ID of every eligible Fab record for the MEF number: bend-type codes set
        /// bIsProfil and cut-type codes set bIsPlate. PROFIL is returned only if bend codes were
        /// seen and no cut codes; Plate only if cut codes were seen and no bend codes. Otherwise
        /// the result stays UNKNOWN. Example: rows BEND, BEND give PROFIL; BEND, CUT give UNKNOWN,
        /// as does an empty result set.
        /// </summary>
        public static NestingType TypeForNestdetProvisoire(int iNoMef)
        {
            var bIsProfil = false;
            var bIsPlate = false;
            var res = NestingType.UNKNOWN;
            var sSql = $"SELECT Fbt_Wws.USI_ID" + Environment.NewLine;
            sSql += $"FROM Fbt_Fab, Fbt_Wws, Fbt_Mas, Fbt_Mef" + Environment.NewLine;
            sSql += $"WHERE Fbt_Wws.WWS_ID=Fbt_Fab.WWS_ID AND Fbt_Fab.MAS_ID=Fbt_Mas.MAS_ID AND Fbt_Mas.MEF_ID=Fbt_Mef.MEF_ID" + Environment.NewLine;
            // With pre-assembly enabled, only Fab records not yet attached to an assembly are
            // counted.
            if (Param.bPreAssemblage)
            {
                sSql += $"      AND Fbt_Fab.ASSEMBLAGE_ID IS NULL" + Environment.NewLine;
            }
            sSql += $"      AND Fbt_Fab.QTY>0" + Environment.NewLine;
            sSql += $"      AND NOT (Fbt_Fab.STATUS IN (16,32))" + Environment.NewLine;
            sSql += $"      AND NOT(Fbt_Wws.ARTICLE_TYPE_ID IN (3,6,7,11,12,13,18,19,20,21,22,23,24, 25,26,29,30))" + Environment.NewLine;
            // A USI_ID allowed by this list but matched by no case in the switch below leaves both
            // flags unchanged.
            sSql += $"      AND Fbt_Wws.USI_ID IN (0,1,2,65536,65537,65542,65543,131072,131073,131078,131079,196608,196614,196615,262144,262145,262150,262151)" + Environment.NewLine;   // Rajout des code plasma / oxycoup
            // iNoMef is an int, so the interpolation inserts only its digits.
            sSql += $"      AND Fbt_Mef.MEF_NO={iNoMef}" + Environment.NewLine;
            sSql += $"      AND Fbt_Fab.SendNotFlag=0;" + Environment.NewLine;    // Exclusion des records Fab en attente de Send To
            using var reader = ConnexionManager.PlmMain.GetReader(sSql);

            try
            {
                // Reading stops once both flags are set, because the result can then only be
                // UNKNOWN.
                while (reader.Read() && !(bIsProfil & bIsPlate))
                {
                    // A null machining code counts as both kinds, which forces UNKNOWN and ends
                    // the loop.
                    if (reader[ApiNesting.COL_USI_ID] == DBNull.Value)
                    {
                        bIsProfil = true;
                        bIsPlate = true;
                        continue;
                    }

                    switch ((Usinage)reader[ApiNesting.COL_USI_ID])
                    {
                        case Usinage.BEND:
                        case (Usinage)65537:    // Multi-process bend
                        case (Usinage)131073:
                        case (Usinage)262145:
                            bIsProfil = true;
                            break;
                        case Usinage.CUT:
                        case (Usinage)65543:    // Multi-process cut
                        case (Usinage)131079:
                        case (Usinage)196615:
                        case (Usinage)262151:   // code plasma / oxycoup
                            bIsPlate = true;
                            break;

                    }
                }
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }
            // The & operator here works on bools, so the outcome matches &&; only the two pure
            // cases change res.
            if (bIsProfil & !bIsPlate)
            {
                res = NestingType.PROFIL;   // one sheet = one produced record
            }
            if (!bIsProfil & bIsPlate)
            {
                res = NestingType.Plate;    // one sheet = several produced record (1 or more Qte)
            }
            return res;
        }

        /// <summary>
        /// Finds the PAR_ID bound to the piece and workstation on the 'NT2' column whose TAB_CD,
        /// read as a number, lies within 0.01 of Param.ProfileThicknessTolerance. A wsId of 0 means
        /// the row's own WS_ID is used. machineType defaults to 0, so the SKIP=0 filter applies
        /// unless a caller passes null explicitly. If several rows match, the scalar takes the
        /// first one in an unspecified order.
        /// </summary>
        public static int GetDefaultMaterialForWS(Nestdet_Row nestdet, int wsId = 0, int? machineType = 0)
        {
            var sSql = $"SELECT ssel_val.PAR_ID" + Environment.NewLine;
            sSql += $"FROM ssel_cmt, ssel_tab, ssel_col, ssel_val" + Environment.NewLine;
            sSql += $"WHERE  ssel_col.CMT_ID=ssel_cmt.CMT_ID AND ssel_val.TAB_ID=ssel_tab.TAB_ID AND ssel_col.COL_ID=ssel_tab.COL_ID1" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.SSN_ID=62" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.CMT_TYP=1" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.GTY_ID=7" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_TYP=2" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_ID1=?PCE_ID" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_ID2=?WS_ID " + Environment.NewLine;
            sSql += $"    AND ssel_col.COL_CD='NT2'" + Environment.NewLine;
            // The tolerance is formatted with InvariantCulture so the SQL always gets a dot
            // decimal separator, e.g. 1.5 becomes "1.5" and never "1,5".
            sSql += $"    AND abs(CAST(ssel_tab.TAB_CD AS FLOAT)-{Param.ProfileThicknessTolerance.ToString(System.Globalization.CultureInfo.InvariantCulture)})<0.01" + Environment.NewLine;

            if (machineType.HasValue)
            {
                // machineType is inserted into the SQL text as an integer, not bound as a
                // parameter.
                sSql += $"    AND ssel_val.SKIP={(int)machineType}" + Environment.NewLine;
            }

            var command = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(command, "PCE_ID", DbType.Int32, nestdet.PCE_ID);
            // Both branches bind the same WS_ID parameter name; only the source value differs.
            if (wsId == 0)
            {
                ConnexionManager.PlmMain.AddParameter(command, "WS_ID", DbType.Int32, (object)nestdet.WS_ID);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(command, "WS_ID", DbType.Int32, wsId);
            }

            return ConnexionManager.PlmMain.ExecDbCommandScalar(command).ToInt32(0);
        }

        /// <summary>
        /// Same ssel lookup, but the column comes from the profile's Fbt_Prf.DIM_ID1 instead of a
        /// fixed code. Sheet and profile thickness columns are excluded. There is no workstation
        /// override and no SKIP filter, so nestdet.WS_ID is always used.
        /// </summary>
        public static int GetDefaultMaterialForWSAndProfile(Nestdet_Row nestdet, int prfId)
        {
            var sSql = $"SELECT ssel_val.PAR_ID" + Environment.NewLine;
            sSql += $"FROM ssel_cmt, ssel_tab, ssel_col, ssel_val, Fbt_Prf" + Environment.NewLine;
            sSql += $"WHERE  Fbt_Prf.DIM_ID1=ssel_col.COL_ID AND Fbt_Prf.PRF_ID=?PRF_ID AND ssel_col.CMT_ID=ssel_cmt.CMT_ID AND ssel_val.TAB_ID=ssel_tab.TAB_ID AND ssel_col.COL_ID=ssel_tab.COL_ID1" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.SSN_ID=62" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.CMT_TYP=1" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.GTY_ID=7" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_TYP=2" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_ID1=?PCE_ID" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_ID2=?WS_ID " + Environment.NewLine;
            sSql += $"    AND ssel_col.COL_CD!='NT2'" + Environment.NewLine;     // pas l'épaisseur tôle
            sSql += $"    AND ssel_col.COL_CD!='NT3'" + Environment.NewLine;     // pas l'épaisseur profil
            // TAB_CD is still compared with ProfileThicknessTolerance, as in
            // GetDefaultMaterialForWS.
            sSql += $"    AND abs(CAST(ssel_tab.TAB_CD AS FLOAT)-{Param.ProfileThicknessTolerance.ToString(System.Globalization.CultureInfo.InvariantCulture)})<0.01" + Environment.NewLine;

            var command = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(command, "PCE_ID", DbType.Int32, nestdet.PCE_ID);
            ConnexionManager.PlmMain.AddParameter(command, "PRF_ID", DbType.Int32, prfId);
            ConnexionManager.PlmMain.AddParameter(command, "WS_ID", DbType.Int32, nestdet.WS_ID);
            return ConnexionManager.PlmMain.ExecDbCommandScalar(command).ToInt32(0);
        }

        /// <summary>
        /// Same query as GetDefaultMaterialForWS without the thickness comparison, so any 'NT2' row
        /// for the piece, workstation and SKIP value can supply the PAR_ID.
        /// </summary>
        public static int GetNextDefaultMaterialForWS(Nestdet_Row nestdet, int wsId = 0, int? machineType = 0)
        {
            var sSql = $"SELECT ssel_val.PAR_ID" + Environment.NewLine;
            sSql += $"FROM ssel_cmt, ssel_tab, ssel_col, ssel_val" + Environment.NewLine;
            sSql += $"WHERE  ssel_col.CMT_ID=ssel_cmt.CMT_ID AND ssel_val.TAB_ID=ssel_tab.TAB_ID AND ssel_col.COL_ID=ssel_tab.COL_ID1" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.SSN_ID=62" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.CMT_TYP=1" + Environment.NewLine;
            sSql += $"    AND ssel_cmt.GTY_ID=7" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_TYP=2" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_ID1=?PCE_ID" + Environment.NewLine;
            sSql += $"    AND ssel_val.JOIN_ID2=?WS_ID " + Environment.NewLine;
            if (machineType.HasValue)
            {
                sSql += $"    AND ssel_val.SKIP={(int)machineType}" + Environment.NewLine;
            }
            sSql += $"    AND ssel_col.COL_CD='NT2'" + Environment.NewLine;
            var command = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(command, "PCE_ID", DbType.Int32, nestdet.PCE_ID);
            if (wsId == 0)
            {
                ConnexionManager.PlmMain.AddParameter(command, "WS_ID", DbType.Int32, (object)nestdet.WS_ID);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(command, "WS_ID", DbType.Int32, wsId);
            }
            return ConnexionManager.PlmMain.ExecDbCommandScalar(command).ToInt32(0);
        }
        #endregion
        /// <summary>
        /// Sums NED_QTY times the owning nesting's NES_QTY over the Abt_Ned rows for this drawing,
        /// assembly and piece, leaving out nesting exeptNesId. Example: other nestings holding 2
        /// pieces with NES_QTY 3 and 1 piece with NES_QTY 4 give 2*3 + 1*4 = 10. With no matching
        /// rows, SUM yields NULL, which is passed to ToInt32(0).
        /// </summary>
        public static int GetQuantityInNestdetExeptOne(int dwgId, int assId, int pceId, int exeptNesId)
        {
            var sSql = @"SELECT sum(Abt_Ned.NED_QTY * Abt_Nes.NES_QTY) FROM Abt_Ned, Abt_Nes WHERE Abt_Ned.NES_ID = Abt_Nes.NES_ID AND Abt_Ned.ASS_ID = ?ASS_ID AND Abt_Ned.DWG_ID = ?DWG_ID AND Abt_Ned.PCE_ID = ?PCE_ID AND Abt_Ned.NES_ID != ?NES_ID;";

            var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "DWG_ID", dwgId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "ASS_ID", assId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "PCE_ID", pceId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "NES_ID", exeptNesId);
            return ConnexionManager.PlmMain.ExecDbCommandScalar(cmd).ToInt32(0);
        }

        /// <summary>
        /// Adds qteDelta to NED_QTY of the nestdet row matching the fabdet row's piece, and its
        /// drawing and assembly where relevant. When nestdetTable is null it is loaded by the
        /// fabdet's MEF_ID and handed back through ref, so later calls can reuse it. The method
        /// issues no database command itself.
        /// </summary>
        public static void UpdateNestdetQte(Fabdet_Row fabdetRow, int qteDelta, ref Nestdet_Table nestdetTable)
        {
            if (nestdetTable == null)
            {
                nestdetTable = GetByMefId((fabdetRow.MEF_ID).ToInt32(0));
            }
            var filter = "PCE_ID=" + fabdetRow.PCE_ID;
            var rows = nestdetTable.SelectDataRows(filter);
            if (rows.Length > 0)
            {
                var nestdetRow = rows[0].ToSpRow<Nestdet_Row>();
                // Whether DWG_ID and ASS_ID narrow the filter is decided from the first row found
                // for the piece only. Example: if that row has a DWG_ID but no ASS_ID, the filter
                // becomes "PCE_ID=5 AND DWG_ID=12".
                if (nestdetRow.DWG_ID != DBNull.Value)
                {
                    filter += " AND DWG_ID=" + fabdetRow.DWG_ID;
                }
                if (nestdetRow.ASS_ID != DBNull.Value)
                {
                    filter += " AND ASS_ID=" + fabdetRow.ASS_ID;
                }

                var filteredRows = nestdetTable.SelectDataRows(filter);
                if (filteredRows.Length > 0)
                {
                    var nestdetRow1 = filteredRows[0].ToSpRow<Nestdet_Row>();
                    // A null NED_QTY is read through ToInt32(0) before qteDelta is added; only the
                    // first filtered row changes.
                    nestdetRow1.NED_QTY = nestdetRow1.NED_QTY.ToInt32(0) + qteDelta;
                }
            }
        }
        #region Delete
        /// <summary>
        /// Returns an unexecuted DELETE of the rat_lin links with JOIN_TYP 2 and JOIN_ID equal to
        /// the nesting id; it runs on ConnexionManager.Default, not PlmMain.
        /// </summary>
        public static DbCommand GetCommandToRemoveRatLink(int nesId)
        {
            return ConnexionManager.Default.GetCommand(string.Format("DELETE FROM rat_lin WHERE (rat_lin.JOIN_TYP = {0} AND rat_lin.JOIN_ID = {1});", 2, nesId));
        }
        /// <summary>
        /// Builds one command with three DELETEs, run in order: rat_cmt rows reached through
        /// fabdet/nestdet joins and rat_lin links, then the rat_lin links of the nesting's nestdet
        /// rows, then the rat_ded rows those nestdet rows reference. rat_cmt goes first because its
        /// subquery walks the rat_lin rows that the second statement removes. Placeholders {0} and
        /// {3} both receive 2, and {2} and {4} both receive nesId. {1} is the join text from
        /// JoinCondition.GetJoinFabdetNestdet(true).
        /// </summary>
        public static DbCommand GetCommandToRemoveRatItems(int nesId)
        {
            return ConnexionManager.Default.GetCommand(string.Format(
                    "DELETE rat_cmt FROM rat_cmt rat_cmt WHERE rat_cmt.CMT_ID IN (SELECT DISTINCT BURN.CMT_ID FROM rat_cmt AS BURN INNER JOIN rat_lin AS linkFabricEnt ON linkFabricEnt.LIN_ID = BURN.LIN_ID INNER JOIN {1} ON nestdet.DWG_ID = BURN.ENT_ID INNER JOIN rat_lin AS linkNesting ON linkNesting.LIN_ID = nestdet.NED_ID WHERE (BURN.ENT_TYP = {0} AND linkFabricEnt.JOIN_TYP = {0} AND linkFabricEnt.JOIN_ID = fabdet.FBD_ID AND nestdet.NES_ID = {2} AND linkNesting.JOIN_TYP = {3} AND linkNesting.JOIN_ID = nestdet.NED_ID));"+
                    "DELETE rat_lin FROM rat_lin INNER JOIN nestdet ON nestdet.NED_ID = rat_lin.JOIN_ID AND rat_lin.JOIN_TYP = {3} WHERE (nestdet.NES_ID = {4});"+
                    "DELETE rat_ded FROM rat_ded INNER JOIN nestdet ON nestdet.DED_ID = rat_ded.DED_ID WHERE (nestdet.NES_ID = {4});",
                2, JoinCondition.GetJoinFabdetNestdet(true), nesId, 2, nesId
                ));
        }
        #endregion
    }
}
