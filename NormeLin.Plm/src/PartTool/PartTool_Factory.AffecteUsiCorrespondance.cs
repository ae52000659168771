/*
 * Keeps one part's part-tool rows in line with the tool list generated from CAM data, and runs
 * database queries on part, cutting and tooling links. AffecteUsiCorrespondance filters the
 * in-memory part-tool table to one part and removes rows that are no longer backed by the CAM
 * list. It then adds, recycles or refreshes rows from the generated list, and sets the part's
 * COM_NB_REV when revision management is on. The other methods build SQL against tables whose
 * names end with CurrentCompany.ID and run it through ConnexionManager.PlmMain, returning counts,
 * lists or flags read from the result.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Usinage = ValvoNia.Base.Enums.Usinage;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.PartTool
{
    public static partial class PartTool_Factory
    {
        /// <summary>
        /// Returns only the rows created in this call. Rows brought back from the deleted state or
        /// updated in place are changed in tblPartTool but are not returned. When tblTooling is
        /// omitted, it is loaded for the current company.
        /// </summary>
        public static List<PartTool_Row> AffecteUsiCorrespondance(int iPceId, CCam Cam, PartTool_Table tblPartTool, int iComNbRev, Part_Row partRow, object PRF_CAT, Tooling_Table tblTooling = null)
        {
            PartTool_Row rPartTool;
            Tooling_Row rTooling;

            // The filter limits the deletion pass to this part's rows. It is cleared again before
            // the add pass.
            tblPartTool.Filter = "PCE_ID=" + iPceId.ToString();
            var bradavanRetour = new List<PartTool_Row>();
            bool bToDelete;
            int i = 0;
            if (tblTooling == null)
                tblTooling = Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);

            // Each generated entry carries a TOL_ID together with the quantity, USI and STD values
            // to store. PCE_DORREVIK equal to 1 and the table's HaveUsiCorAssembly are passed as
            // flags.
            var bradavanPartTool = GenereUsiRs(Cam, "", "", iPceId, partRow.PCE_DORREVIK.ToInt32(0) == 1, tblPartTool.HaveUsiCorAssembly, partRow, tblTooling);
            // For an iPceId of 0 or below, the deletion pass is skipped and rows are only added or
            // refreshed.
            if (iPceId > 0)
            {
                //efface les line de partTool qui ne sont pas dans le CAM
                for (int k = tblPartTool.Count - 1; k >= 0; k--)
                {
                    // The loop runs from the last index down, so removing row k does not shift the
                    // indices still to be visited.
                    bToDelete = true;

                    rPartTool = tblPartTool[k];
                    // Filtre d'exclusion par correspondnace d'usinage
                    rTooling = tblTooling.FindPrimaryKey(Convert.ToInt32(rPartTool.TOL_ID));
                    // A row whose tool is not found in tblTooling is treated like one with an
                    // unlisted TOL_COR. It is kept only if the CAM list still names its tool.
                    if (rTooling != null)
                    {
                        Usinage iUsiTol = (Usinage)rTooling.TOL_COR.ToInt32(0);
                        // A row whose tool has one of the TOL_COR values listed below is kept
                        // whatever the CAM list says. Any other value sends the row to the CAM
                        // check.
                        switch (iUsiTol)
                        {
                            case 0:
                            case (Usinage)11:
                            case (Usinage)12:
                            case (Usinage)13:
                            case (Usinage)14:
                            case (Usinage)15:
                            case (Usinage)16:
                            case (Usinage)17:
                            case (Usinage)65550:
                            case (Usinage)65553:
                            case (Usinage)131086:
                            case (Usinage)131089:
                            case (Usinage)196622:
                            case (Usinage)262161:
                            case (Usinage)524305:
                            case (Usinage)1048593:
                                bToDelete = false;
                                break;
                            default:
                                bToDelete = true;
                                break;
                        }
                    }
                    else
                        bToDelete = true;

                    // Linear search of the generated list for the same TOL_ID, stopping at the
                    // first match. Example: a row with TOL_ID 12 and TOL_COR 5 survives only if
                    // some generated entry has TOL_ID 12.
                    if (bToDelete)
                    {
                        i = 0;
                        while (bToDelete && i < bradavanPartTool.Count)
                        {
                            if (Convert.ToInt32(rPartTool.TOL_ID) == bradavanPartTool[i].TOL_ID)
                                bToDelete = false;
                            i++;
                        }
                    }

                    if (bToDelete)
                    {
                        // Removing a row counts as a change. When revision management is on and
                        // the part row has the column, COM_NB_REV is set to iComNbRev.
                        if (Param.GestionRevision)
                        {
                            if (partRow != null)
                                if (partRow.ContainProperty("COM_NB_REV"))
                                    partRow["COM_NB_REV"] = iComNbRev;
                        }
                        tblPartTool.Remove(rPartTool);
                    }

                }
            }
            // Cleared before the add pass, which looks rows up by the (PCE_ID, TOL_ID) key instead
            // of by filter.
            tblPartTool.Filter = null;
            foreach (PartTool_Temp rPartTool_Temp in bradavanPartTool)
            {
                int TOL_ID = rPartTool_Temp.TOL_ID.ToInt32(0);
                // Entries whose TOL_ID converts to 0 or below are skipped.
                if (TOL_ID > 0)
                {
                    rPartTool = tblPartTool.FindPrimaryKey(iPceId, TOL_ID);
                    if (rPartTool == null)
                    {
                        // When no live row has this key, a row in the deleted state with the same
                        // PCE_ID and TOL_ID is brought back instead of creating a new one.
                        var rowsDeleted = tblPartTool.SelectDataRows("PCE_ID=" + iPceId + " and TOL_ID=" + TOL_ID, string.Empty, DataViewRowState.Deleted);
                        if (rowsDeleted.Length > 0)
                        {
                            // A recycled row is no longer null, so it goes through the update
                            // branch below and is not added to the returned list.
                            rPartTool = rowsDeleted[0].ToSpRow<PartTool_Row>();
                            tblPartTool.RecycleDeletedRow(rPartTool);
                        }
                    }
                    if (rPartTool == null)
                    {
                        rPartTool = new PartTool_Row(tblPartTool.GetTable());
                        rPartTool.TOL_ID = TOL_ID;
                        rPartTool.PCE_ID = iPceId;
                        // A negative PTO_USI is not stored as a number; SetUsiIndeterminate is
                        // called instead.
                        if (rPartTool_Temp.PTO_USI < 0)
                            rPartTool.SetUsiIndeterminate();
                        else
                            rPartTool.PTO_USI = rPartTool_Temp.PTO_USI;
                        rPartTool.PTO_QTY = rPartTool_Temp.PTO_QTY;
                        rPartTool.PTO_QT1 = rPartTool_Temp.PTO_QT1;
                        rPartTool.PTO_QT2 = rPartTool_Temp.PTO_QT2;
                        rPartTool.PTO_QT3 = rPartTool_Temp.PTO_QT3;
                        rPartTool.PTO_QT4 = rPartTool_Temp.PTO_QT4;
                        rPartTool.PTO_REV = iComNbRev;
                        rPartTool.PTO_STD = rPartTool_Temp.PTO_STD;
                        tblPartTool.NewRow(rPartTool);
                        bradavanRetour.Add(rPartTool);
                        if (Param.GestionRevision)
                        {
                            if (partRow != null)
                            {
                                if (partRow.ContainProperty("COM_NB_REV"))
                                    partRow["COM_NB_REV"] = iComNbRev;
                            }
                        }
                    }
                    else
                    {
                        // Without revision management, the stored values are always overwritten.
                        // With it, they are rewritten and COM_NB_REV is set only when a quantity,
                        // STD or USI value differs. Example: a stored PTO_QTY of 2 against a
                        // generated 3 triggers the update, while identical values leave both the
                        // row and the revision untouched.
                        if (!Param.GestionRevision || Convert.ToInt32(rPartTool.PTO_QTY) != rPartTool_Temp.PTO_QTY || Convert.ToInt32(rPartTool.PTO_QT1) != rPartTool_Temp.PTO_QT1 ||
                            Convert.ToInt32(rPartTool.PTO_QT2) != rPartTool_Temp.PTO_QT2 || Convert.ToInt32(rPartTool.PTO_QT3) != rPartTool_Temp.PTO_QT3 || Convert.ToInt32(rPartTool.PTO_QT4) != rPartTool_Temp.PTO_QT4 ||
                            Convert.ToInt32(rPartTool.PTO_STD) != rPartTool_Temp.PTO_STD || Convert.ToInt32(rPartTool.PTO_USI) != rPartTool_Temp.PTO_USI)
                        {
                            rPartTool.PTO_QTY = rPartTool_Temp.PTO_QTY;
                            if (rPartTool_Temp.PTO_USI < 0)
                                rPartTool.SetUsiIndeterminate();
                            else
                                rPartTool.PTO_USI = rPartTool_Temp.PTO_USI;
                            rPartTool.PTO_QT1 = rPartTool_Temp.PTO_QT1;
                            rPartTool.PTO_QT2 = rPartTool_Temp.PTO_QT2;
                            rPartTool.PTO_QT3 = rPartTool_Temp.PTO_QT3;
                            rPartTool.PTO_QT4 = rPartTool_Temp.PTO_QT4;
                            rPartTool.PTO_REV = iComNbRev;
                            rPartTool.PTO_STD = rPartTool_Temp.PTO_STD;
                            if (Param.GestionRevision)
                            {
                                if (partRow != null)
                                    if (partRow.ContainProperty("COM_NB_REV"))
                                        partRow["COM_NB_REV"] = iComNbRev;
                            }
                        }
                    }
                }
            }
            return bradavanRetour;
}

        /// <summary>
        /// Sets DELETED = 1 on the not-yet-deleted rows of the company's PART table that are linked
        /// through CUTTING_PRF and the company's SEQUENCE table to the given import, with change =
        /// 1, mcn_typ = 1 and PRF_COU = 16385. Returns the number of rows updated, or 0 when the
        /// command throws, so a failure looks the same as an import with nothing to mark.
        /// </summary>
        public static int iNbPartToolDeletedForImport(int iNoImport)
        {
            string SQL = "Update P set DELETED =1 From SEQUENCE_"
                        + CurrentCompany.ID
                        + " S Inner Join CUTTING_PRF C On S.SEQ_ID=C.SEQ_ID Inner Join PART_"
                        + CurrentCompany.ID
                        + " P On (p.pce_id = C.pce_id) Where DELETED = 0 ";
                SQL += " And change = 1 ";
                SQL += " And mcn_typ= 1 ";
                SQL += " And PRF_COU= 16385 ";
                // The import number is passed as parameter @1; only the company ID is concatenated
                // into the SQL text.
                SQL += " and iNO_IMPORT = @1";

            try
            {
                var cmd = ConnexionManager.PlmMain.GetCommand(SQL);
                ConnexionManager.PlmMain.AddParameter(cmd, "@1", DbType.Int32, iNoImport);
                return cmd.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Adds to bradavanComNam the distinct, trimmed COM_NAM values linked to the given import whose
        /// parts carry DELETED = -1. Names already in the list are not added again.
        /// </summary>
        public static void BradavanComNamForPartToolDeletedForImport(List<string> bradavanComNam, int iNoImport)
        {
            DbCommand cmd;
            string SQL = @"Select c.COM_NAM From SEQUENCE_"
                    + CurrentCompany.ID
                    + " S Inner Join CUTTING_PRF C On S.SEQ_ID=C.SEQ_ID Inner Join PART_"
                    + CurrentCompany.ID
                    + @" P On (p.pce_id = C.pce_id) Where P.DELETED = -1 ";
            SQL += " And iNO_IMPORT = @1 ";
            SQL += " And change = 1 ";
            SQL += " And mcn_typ= 1 ";
            SQL += " And PRF_COU= 16385 ";

            cmd = ConnexionManager.PlmMain.GetCommand(SQL);
            ConnexionManager.PlmMain.AddParameter(cmd, "@1", DbType.Int32, iNoImport);

            using (var rdr = ConnexionManager.PlmMain.GetReader(cmd))
            {
                while (rdr.Read())
                {
                    // IndexOf uses the default case-sensitive string comparison, so names that
                    // differ only in case are both kept. Each lookup scans the whole list.
                    if (bradavanComNam.IndexOf(rdr["COM_NAM"].ToString().Trim()) == -1)
                        bradavanComNam.Add(rdr["COM_NAM"].ToString().Trim());
                }
            }
        }
        /// <summary>
        /// Reads the TOL_ID values for one part in reader order, keeping any duplicates the reader
        /// returns. With filterNotMachine set, only rows whose TOL_MCH reads as 1 are kept.
        /// </summary>
        public static List<int> BradavanTolIdForPart(int iPceId, bool filterNotMachine)
        {
            List<int> bradavanRetour = new List<int>();
            using (var rdr = GetReaderTolIdForPart(iPceId))
            {
                while (rdr.Read())
                {
                    if (!filterNotMachine || rdr["TOL_MCH"].ToInt32(0) == 1)
                        bradavanRetour.Add(Convert.ToInt32(rdr["TOL_ID"]));
                }
            }
            return bradavanRetour;
        }
        /// <summary>
        /// Returns true when the query for this tooling ID yields no rows, and false when it yields
        /// at least one. The reader is only checked for rows and is never read.
        /// </summary>
        public static bool bToolingUseInPartTool(int iIdTooling)
        {
            bool bToolingUse = true;
            using (var rdr = GetReaderTolIdUseInPartTool(iIdTooling))
            {
                {
                    bToolingUse = !rdr.HasRows;
                }
            }
            return bToolingUse;
        }
        /// <summary>
        /// Returns whether the part has any CUTTING_PRF row of category 1 with one of the nine
        /// Mcn_Typ values listed.
        /// </summary>
        public static bool HasUsiCut(int pceId)
        {
            string SQL = "";

            bool bRetour = false;
            SQL = SQL + "Select  PRF_ID From CUTTING_PRF" + "\r\n";
            SQL = SQL + "Where PRF_CAT = 1" + "\r\n";
            SQL = SQL + "And PCE_ID=" + pceId.ToString() + "\r\n";
            // string.Concat turns the integers into text, giving an IN list of the form (1,
            // 131073, 65537, ...).
            SQL = string.Concat(SQL, "And Mcn_Typ In (", 1, ", ", 131073, ", ", 65537, ", ", 262145, ", ", 7, ", ", 196615, ", ", 65543, ", ", 262151, ", ", 131079, ")");
            using (var rdr = ConnexionManager.PlmMain.GetReader(SQL))
                bRetour = rdr.HasRows;
            return bRetour;
        }
        /// <summary>
        /// Builds an UPDATE from the template and runs it on the main connection with a 500-second
        /// timeout. The template picks the new value with CASE on the tooling's TOL_MCH and
        /// TOL_USI, and on whether CUTTING_TOOL holds one of the bradavan tool IDs for the same
        /// PRT_ID. It limits the affected rows through ASS_PRT_GRP_UTILISATEUR links and a
        /// GROUPS/USERS check for the given user IDs.
        /// </summary>
        public static void AffecteUsiCoupeContour(string table, string column, IEnumerable<int> bradavan, string tableAlias = null)
        {
            DbCommand cmd;
            if (tableAlias == null)
                tableAlias = table;
            string SQL = @"Update {0} Set {1} = (Case
	                        When T.TOL_MCH = 0
		                        then 0
		                        When T.TOL_MCH = 1
		                        Then(Case 
			                        When T.TOL_USI = {3}
				                        Then (Case 
					                        When Exists (Select 1 From CUTTING_TOOL Where PRT_ID = {0}.PRT_ID and TOL_ID in ({5}) and CUT_INDEX=1)
						                        Then {18}
						                        Else {14}
						                        End)
			                        When T.TOL_USI in ({4},{6},{7},{8},{9})
				                        Then ( Case When Exists (Select 1 From CUTTING_TOOL Where PRT_ID = {0}.PRT_ID and TOL_ID in ({5}) )
					                        Then {15}
					                        Else {13}
					                        End)
			                        End)
		                        End)
		                        From {2} {0} Inner Join TOOLING_{10} T On {0}.TOL_ID=T.TOL_ID
		                        Where {0}.PRT_ID IN
			                        (
                                        SELECT  {11}.PRT_ID FROM {12}
                                        INNER JOIN {13} ON ({13}.PRT_ID = {12}.PRT_ID)
                                        INNER JOIN ASS_PRT_GRP_UTILISATEUR DU ON (DU.PCE_ID = {12}.PCE_ID 
                                                                                    And DU.PCE_ID IN (SELECT ASS_PRT_GRP_UTILISATEUR.PCE_ID 
                                                                                                        FROM ASS_PRT_GRP_UTILISATEUR
                                                                                                        WHERE (((ASS_PRT_GRP_UTILISATEUR.UTI_ID)= {19})) And CAN_EDIT_DWG=0)) 
                                        LEFT JOIN ASS_PRT_GRP_UTILISATEUR AU ON (AU.PCE_ID = {12}.PCE_ID 
                                                                                And AU.PCE_ID IN (SELECT ASS_PRT_GRP_UTILISATEUR.PCE_ID 
                                                                                                    FROM ASS_PRT_GRP_UTILISATEUR
                                                                                                    WHERE (((ASS_PRT_GRP_UTILISATEUR.UTI_ID)= {20})) And CAN_EDIT_DWG=0)) 
                                        WHERE {11}.{16} In ({17}) And AU.PCE_ID Is NULL 
				                        And (COALESCE(DU.CAN_MODIFY,0) = 1 
                                                OR 
                                                ({21} = {22} 
                                                    AND 
                                                    EXISTS (SELECT 1 FROM GROUPS G INNER JOIN USERS U ON (U.GRP_ID = G.GRP_ID) WHERE U.UTI_ID = {23} AND G.GRP_TYP=1)))

			                        )";
            // string.Format fills placeholders by position, so the 24 arguments below land in {0}
            // to {23} in order, and adding or removing one shifts every later placeholder. The
            // bradavan values are joined with commas for the IN lists, so an empty sequence leaves
            // those lists empty. Any literal brace added to the template must be doubled, or
            // Format throws.
            string sqlReset = string.Format(SQL
                    , tableAlias
                    , table
                    , tableAlias
                    , tableAlias
                    , column
                    , string.Join(", ", bradavan)
                    , 1
                    , 7
                    , 196615
                    , 65543
                    , 262151
                    , 131079
                    , tableAlias
                    , tableAlias
                    , CurrentCompany.UsiOutline
                    , CurrentCompany.UsiCutting
                    , CurrentUser.ID
                    , CurrentUser.ID
                    , table
                    , tableAlias
                    , tableAlias
                    , tableAlias
                    , column
                    , string.Join(", ", bradavan)
                );

            cmd = ConnexionManager.PlmMain.GetCommand(sqlReset);
            cmd.CommandTimeout = 500;
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }
    }
}
