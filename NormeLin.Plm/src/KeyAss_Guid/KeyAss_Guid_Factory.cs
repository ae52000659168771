/*
 * Reads rows of the KeyAss_Guid table through the connection manager's PLM connections and wraps
 * each result in a KeyAss_Guid_Table; it also prepares stored-procedure commands for bulk updates
 * and deletes, which the caller runs. Every read method stores the data adapter it gets back in
 * one static field, replacing whatever the previous read left there. Save writes a table back
 * through that field, so it only makes sense after a read. It pushes changes through the adapter
 * of the most recent read by any caller, which is not necessarily the read that produced the table
 * passed in. Some readers swallow errors and return null, some log first, and others, such as
 * GetByComId and GetForImport, let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.KeyAss_Guid
{
    public static class KeyAss_Guid_Factory
    {
        /// <summary>
        /// Adapter shared by every method here: GetAll, GetEmptyTable and
        /// GetKeyAssGUIDRevisionError fill it through a ref argument, the other readers assign the
        /// returned adapter, and Save consumes it. It is static and unsynchronised, so two reads
        /// running at the same time overwrite each other's adapter.
        /// </summary>
        private static DbDataAdapter mcmdForSaveKeyAss_Guid;

        #region Generic Methods

        [Obsolete("bad perf")]
        public static KeyAss_Guid_Table GetAll()
        {
            // GetSPAll receives the table name and fills the shared adapter by reference, so a
            // following Save targets this full-table result.
            return new KeyAss_Guid_Table(ConnexionManager.PlmMain.GetSPAll("KeyAss_Guid",ref mcmdForSaveKeyAss_Guid));
        }

        [Obsolete("bad perf")]
        public static KeyAss_Guid_Table GetByAssId(int assId)
        {
            string strCmd = "";
            // The command text is only the stored procedure name; its single argument is attached
            // as the named parameter p_assId on the next lines.
            strCmd += "SP_QRY_KeyAss_GUId_ByAssId" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "p_assId", assId);
            SP_DataTable accesTmp = null;
            // Replacing the shared adapter here means a later Save writes back against this
            // query's result.
            mcmdForSaveKeyAss_Guid = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref accesTmp);
            return new KeyAss_Guid_Table(accesTmp);
        }

        public static KeyAss_Guid_Table GetByPceId(int pceId)
        {
            // Any failure, including a connection error, returns null rather than an empty table,
            // so callers must test for null before using the result.
            try
            {
                string strCmd = "";
                strCmd += "SELECT     KeyAss_Guid.PceId, " + Environment.NewLine;
                strCmd += "           KeyAss_Guid.AssId," + Environment.NewLine;
                strCmd += "           KeyAss_Guid.AssGuid" + Environment.NewLine;
                strCmd += "FROM       KeyAss_Guid" + Environment.NewLine;
                strCmd += "WHERE      KeyAss_Guid.PceId = @PceId" + Environment.NewLine;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
                // The piece id is bound as an Int32 parameter rather than concatenated into the
                // SQL text.
                ConnexionManager.PlmMain.AddParameter(cmd, "@PceId", DbType.Int32, pceId);
                SP_DataTable accesTmp = null;
                mcmdForSaveKeyAss_Guid = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref accesTmp);
                return new KeyAss_Guid_Table(accesTmp);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static KeyAss_Guid_Table GetByPceIdAndAssId(int pceId, int assId)
        {
            try
            {
                string strCmd = "";
                // The stored procedure receives @PceId and @AssId as named parameters; a failure
                // returns null without logging anything.
                strCmd += "SP_QRY_KeyAssGuId_DwgId_ByPceIdAndAssId" + Environment.NewLine;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
                ConnexionManager.PlmMain.AddParameter(cmd, "@PceId", DbType.Int32, pceId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@AssId", DbType.Int32, assId);
                SP_DataTable accesTmp = null;
                mcmdForSaveKeyAss_Guid = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref accesTmp);
                return new KeyAss_Guid_Table(accesTmp);

            }
            catch (Exception)
            {
                return null;
            }
        }

        public static KeyAss_Guid_Table GetByAssId(int dwgId, int assId, ProjectGuid assGuid)
        {
            try
            {
                // The WHERE clause is assembled piece by piece from the arguments. For example,
                // dwgId = -1 with assGuid = ProjectGuid.Null keeps only the revision or PartRev
                // filter plus AssId. With dwgId = 12, @DwgId = 12 and @KeyDi = 12 are both added.
                string strCmd = "";
                strCmd += "SELECT   KeyAss_Guid.AssGuid as KEYASS_GUID,  " + Environment.NewLine;
                strCmd += "         KeyAss_Guid.AssId " + Environment.NewLine;
                strCmd += "FROM     KeyAss_Guid " + Environment.NewLine;
                //------------------------------------------------
                // 1.1315
                if (!Param.GestionRevision)
                    strCmd += ", PartRev " + Environment.NewLine;
                // The constant true condition lets every following filter start with AND,
                // whichever optional filters end up present.
                strCmd += "WHERE    1=1 " + Environment.NewLine;

                //------------------------------------------------
                // 1.1315 : on passe par les PartRev  
                if (Param.GestionRevision)
                {
                    //------------------------------------------------
                    // sélection de la bonne révision 
                    strCmd += "AND      KeyAss_Guid.PceId = dbo.FN_PceKeyOfRev(KeyAss_Guid.DwgId, @KeyDi) " + Environment.NewLine;
                }
                else
                {
                    //------------------------------------------------
                    // sans tenir compte de la révision 
                    strCmd += "AND      KeyAss_Guid.PceId = PartRev.PceId " + Environment.NewLine;
                    // Both branches reference @KeyDi, and so does the @DwgId filter added below
                    // when dwgId is not -1. Both are bound from dwgId below, alongside @AssId and
                    // @AssGuid.
                    strCmd += "AND      Partrev.KeyDi = @KeyDi " + Environment.NewLine;
                }

                // -1 means "no drawing filter". @KeyDi is still bound to dwgId, so the revision or
                // PartRev condition then compares against -1.
                if (dwgId != -1)
                    strCmd += "AND      KeyAss_Guid.DwgId = @DwgId " + Environment.NewLine;

                strCmd += "AND      KeyAss_Guid.AssId = @AssId " + Environment.NewLine;

                // ProjectGuid.Null means any assembly GUID matches; otherwise the GUID filter and
                // its parameter are both added.
                if (assGuid != ProjectGuid.Null)
                {
                    strCmd += "AND      KeyAss_Guid.AssGuid = @AssGuid " + Environment.NewLine;
                }
                strCmd += " ";
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
                ConnexionManager.PlmMain.AddParameter(cmd, "@AssId", DbType.Int32, assId);
                // @KeyDi is bound unconditionally because both branches of the revision test
                // reference it.
                ConnexionManager.PlmMain.AddParameter(cmd, "@KeyDi", DbType.Int32, dwgId);
                if (dwgId != -1)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@DwgId", DbType.Int32, dwgId);
                if(assGuid!=ProjectGuid.Null)
                    ConnexionManager.PlmMain.AddParameter(cmd, "@AssGuid", DbType.String, assGuid.ToString());
                SP_DataTable accesTmp = null;
                mcmdForSaveKeyAss_Guid = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref accesTmp);
                // KEYASS_GUID, the alias of AssGuid, is relaxed to accept DBNull in the returned
                // table, so rows handled later may leave the GUID empty.
                accesTmp.Columns["KEYASS_GUID"].AllowDBNull = true;
                return new KeyAss_Guid_Table(accesTmp);
            }
            catch (Exception ex)
            {
                // The log entry records assGuid and assId before null is returned, so callers must
                // test for null.
                Log.WriteLog(ex, " On the given parameters unable to retrive any result: assGuid = " + assGuid.ToString() + " ... assId = " + assId);
                return null;
            }
        }

        public static KeyAss_Guid_Table GetEmptyTable()
        {
            // Returns a table with the KEYASS_GUID schema and no rows, and sets the shared adapter
            // so rows added to it can be written with Save.
            return new KeyAss_Guid_Table(ConnexionManager.PlmMain.GetEmptyDataTable("KEYASS_GUID",ref mcmdForSaveKeyAss_Guid));
        }

        public static KeyAss_Guid_Table GetByComId(int comId)
        {
            SP_DataTable tblResult = null;

            string query = "";

            // A comId of zero or below throws before any SQL is built. This method uses the
            // Default connection rather than PlmMain.
            if(comId <= 0) throw new InvalidOperationException();
            
            query += "SELECT Gui.COM_ID, Gui.DWG_ID, Gui.PCE_ID, Gui.ASS_ID, Gui.ASSGUID, Gui.AKND_GUID " + Environment.NewLine;
            query += "FROM KEYASS_GUID Gui " + Environment.NewLine;
            // The inner join with Dwg drops KeyAss_Guid rows whose drawing id has no matching Dwg
            // row.
            query += "INNER JOIN Dwg ON Dwg.DwgId = Gui.DwgId " + Environment.NewLine;
            query += "WHERE Gui.COM_ID = " + comId.ToString() + Environment.NewLine;

            var cmd = ConnexionManager.Default.GetCommand(query);

            mcmdForSaveKeyAss_Guid = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref tblResult);
            
            return new KeyAss_Guid_Table(tblResult);
        }


        public static KeyAss_Guid_Table GetForImport(int iNoImport)
        {
            try
            {
                string strCmd = "";
                // For each row, the select emits id, name and IsDwg columns for the drawing, the
                // piece and the assembly, with IsDwg set to 1 only for the drawing group.
                strCmd += "SELECT     KeyAss_Guid.DWG_ID as keyassId,   " + Environment.NewLine;
                strCmd += "           Dw.DWG_NAME as keyassDwgName, " + Environment.NewLine;  // je laisse ces + 2 champs en alias keyass pour eviter les coinasses avec les champs de meme nom
                strCmd += "           1 as IsDwg," + Environment.NewLine;

                strCmd += "           PIECE.PCE_ID as keyassId," + Environment.NewLine;
                strCmd += "           PIECE.PCE_REF as keyassDwgName," + Environment.NewLine;
                strCmd += "           0 as IsDwg," + Environment.NewLine;

                strCmd += "           KeyAss_Guid.ASS_ID as keyassId   ," + Environment.NewLine;
                strCmd += "           Ass.ASS_NAME as keyassDwgName," + Environment.NewLine;
                strCmd += "           0 as IsDwg," + Environment.NewLine;

                strCmd += "           KeyAss_Guid.EXT_ID" + Environment.NewLine;
                strCmd += "FROM               KeyAss_Guid " + Environment.NewLine;
                // Left outer joins keep a KeyAss_Guid row even when its drawing, piece or assembly
                // is missing. The assembly must match on both ASS_ID and COM_ID.
                strCmd += "LEFT OUTER JOIN    DWG    DW  ON  KeyAss_Guid.DWG_ID = DW.DWG_ID " + Environment.NewLine;
                strCmd += "LEFT OUTER JOIN    PIECE       ON  KeyAss_Guid.PCE_ID = PIECE.PCE_ID " + Environment.NewLine;

                strCmd += "LEFT OUTER JOIN    ASSEMBLAGE ASS ON  " + Environment.NewLine;
                strCmd += "KeyAss_Guid.ASS_ID = ASS.ASS_ID" + Environment.NewLine;
                strCmd += "AND KeyAss_Guid.COM_ID = ASS.COM_ID" + Environment.NewLine;

                strCmd += "LEFT OUTER JOIN	TRACE   ON  KeyAss_Guid.TRACE_ID = TRACE.TRACE_ID " + Environment.NewLine;
                // Filtering on TRACE.IMPORT_ID in WHERE discards rows with no TRACE match, so the
                // outer join to TRACE behaves like an inner join.
                strCmd += "WHERE      TRACE.IMPORT_ID = @IMPORT_ID " + Environment.NewLine;
                strCmd += "AND        KeyAss_Guid.COM_ID = @COM_ID " + Environment.NewLine;

                // 1.2046: 2022-12-29 Pb de recup des keyass_guid sachant que COM_ID a été initialise a 0 (devrait pas sauf si program non en version dernière version)
                // et que les enreg importés sont sur une cpy donnee
                // on a donc comme pre requis de toujours forcer le com_id a celui de la cpy courante quand on importe

                strCmd += "ORDER BY   PIECE.PCE_ID DESC, DW.DWG_NAME" + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);

                ConnexionManager.PlmMain.AddParameter(cmd, "@IMPORT_ID", DbType.Int32, iNoImport);
                // The company filter always uses the current company. Rows stored under another
                // COM_ID, including 0, are not returned.
                ConnexionManager.PlmMain.AddParameter(cmd, "@COM_ID", DbType.Int32, ValvoNia.Base.CurrentCompany.ID); //jira plm23-1397


                SP_DataTable accesTmp = null;
                mcmdForSaveKeyAss_Guid = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(
                                                cmd, ref accesTmp, false, false);
                return new KeyAss_Guid_Table(accesTmp);
            }
            catch (Exception)
            {
                throw;
            }

        }


        [Obsolete("XX")]
        public static KeyAss_Guid_Table GetForPartView(
            int comId,
            int dwgId,
            int assId,
            int pceId,
            ProjectGuid assGuid,
            bool fromArchive = false,
            ConnectionFlavorBase cnxObject = null)
        {
            // The procedure is called with positional placeholders, and each placeholder is bound
            // below by name.
            SP_DataTable accesTmp = null;
            string strCmd = "";
            
            strCmd += "SP_QRY_KEYASS_GUID_PART " + Environment.NewLine;
            // @DWG_ID is passed twice; each placeholder is bound from the matching argument below.
            strCmd += " @COM_ID, @DWG_ID, @DWG_ID, @PCE_ID, @ASS_ID,  @ASSGUID  " + Environment.NewLine;

            DbCommand cmd = null;

            // Without an explicit connection, the PLM connection is chosen by fromArchive, so an
            // archive read goes through a different connection than PlmMain.
            if(cnxObject == null)
                cnxObject = ConnexionManager.Plm(fromArchive);

            cmd = cnxObject.GetCommand(strCmd);
            cnxObject.AddParameter(cmd, "@COM_ID", DbType.Int32, comId);
            cnxObject.AddParameter(cmd, "@DWG_ID", DbType.Int32, dwgId);
            cnxObject.AddParameter(cmd, "@PCE_ID", DbType.Int32, pceId);
            cnxObject.AddParameter(cmd, "@ASS_ID", DbType.Int32, assId);
            // The GUID is always passed, including ProjectGuid.Null, as its string form.
            cnxObject.AddParameter(cmd, "@ASSGUID", DbType.String, assGuid.ToString());
            // The shared adapter now comes from whichever connection was used here.
            mcmdForSaveKeyAss_Guid = cnxObject.GetSPTableEtDataAdapter(cmd, ref accesTmp);
            return new KeyAss_Guid_Table(accesTmp);
            
        }

        /// <summary>
        /// retourne le KeyAss_Guid que possède une dwg par exple la vae
        /// </summary>
        public static KeyAss_Guid_Table GetByKeyRiIdAndKeyDiId(int keyRiId, int keyDiId)
        {
            // The row must match PceId = keyRiId and DwgId = keyDiId. The inner join to DWG also
            // drops rows whose drawing no longer exists. Errors are logged and then null is
            // returned.
            try
            {
                string strCmd = @"SELECT     KeyAss_Guid.PceId,
                                            KeyAss_Guid.DwgId,
                                            KeyAss_Guid.AssId,
                                            KeyAss_Guid.AssGuid as KEYASS_GUID
                                    FROM    KeyAss_Guid " + Environment.NewLine;
                //------------------------------------------------
                // 1.1315 + 1.1328: gestion du keyDiId: tenir compte dde la rev du prog appelant: un prog V1 ou un prog en rev E
                strCmd += "INNER JOIN DWG ON KeyAss_Guid.DwgId = DWG.DwgId  " + Environment.NewLine;

                strCmd += "WHERE    KeyAss_Guid.PceId = @KeyRi   " + Environment.NewLine;
                strCmd += "AND      KeyAss_Guid.DwgId = @KeyDi " + Environment.NewLine;

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCmd);
                ConnexionManager.PlmMain.AddParameter(cmd, "@KeyRi", DbType.Int32, keyRiId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@KeyDi", DbType.Int32, keyDiId);

                SP_DataTable accesTmp = null;
                mcmdForSaveKeyAss_Guid = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref accesTmp);
                return new KeyAss_Guid_Table(accesTmp);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Error getting table");
                return null;
            }
        }

        [Obsolete("bad perf")]
        public static DbCommand GetInternalGuidUpdateCommand(HashSet<int> bradavanPceIds)
        {

            // The command is only prepared here; executing it, and handling any errors, is up to
            // the caller.
            DbCommand cmdToReturn = default(DbCommand);

            string cmdText = @"SP_ZZZZUPD_KEYASSGUID4PARTS";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            // The call stamps the current local time, passes the whole set of piece ids as one
            // list parameter, and adds the current company id.
            ConnexionManager.PlmMain.AddDateTimeParameter(cmd, "@DATE", DateTime.Now);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@LIST", bradavanPceIds);
            ConnexionManager.Default.AddIntParameter(cmd, "@CPYID", CurrentCompany.ID);

            // 300 seconds replaces the ADO.NET default of 30, leaving room for a long bulk update.
            cmd.CommandTimeout = 300;

            cmdToReturn = cmd;

            return cmdToReturn;
        }

        // sql maj de la case revision
        public static DbCommand GetBadKeyassGuidCommand(int cpyId, bool forDeletion = false)
        {
           
            DbCommand cmdToReturn = default(DbCommand);

            // forDeletion switches from the update procedure to the delete procedure. For example,
            // forDeletion = true with cpyId = 5 gives "sp_DELETE_KEYASSGUID_SANS_REVISION @CPY"
            // with @CPY bound to 5.
            string cmdtext = "sp_UPDATE_KEYASSGUID_SANS_REVISION";
            if (forDeletion)
                cmdtext = "sp_DELETE_KEYASSGUID_SANS_REVISION";

            cmdtext += " @CPY";

            cmdToReturn = ConnexionManager.PlmMain.GetCommand(cmdtext);
            // The timeout is raised to 300 seconds because the procedure processes a whole
            // company's rows.
            cmdToReturn.CommandTimeout = 300;
            ConnexionManager.PlmMain.AddIntParameter(cmdToReturn, "@CPY", cpyId);

            return cmdToReturn; 
        }

        public static DataTable GetKeyAssGUIDRevisionError()
        {
            // Lists the rows whose PceId differs from PceId_Revision, adds the piece reference
            // from PIECE, and sorts the result by that reference.
            string query = "SELECT Gui.KeyAss_Guid_Id, Prt.PCE_REF, Gui.PceId, Gui.PceId_Revision, Gui.PCE_REF_REVISION FROM KeyAss_Guid Gui  INNER JOIN PIECE Prt ON Prt.PCE_ID = Gui.PceId WHERE Gui.PceId <> Gui.PCEID_REVISION ORDER BY PCE_REF";

            // This read also replaces the shared adapter, so a Save after it no longer targets any
            // earlier KeyAss_Guid_Table result.
            return ConnexionManager.PlmMain.GetSPSchemaParam(ref mcmdForSaveKeyAss_Guid, query, true);
        }

        [Obsolete("bad perf")]
        public static void Save(KeyAss_Guid_Table tblKeyAssGuid)
        {
            // Writes through whatever adapter the latest read or GetEmptyTable stored. Call one of
            // them first, on the same flow and with no other read in between.
            ConnexionManager.PlmMain.SaveTable(mcmdForSaveKeyAss_Guid, tblKeyAssGuid);
        }
        #endregion
    }
}
