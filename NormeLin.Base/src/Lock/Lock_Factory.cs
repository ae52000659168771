using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.SqlServer.Server;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Data.Common;

namespace NormeLin.Base.Lock
{
    /// <summary>
    /// Static holder with no instances; its only state is the adapter field below, which all
    /// callers and threads share.
    /// </summary>
    public static class Lock_Factory
    {
        #region Fonctions de récupération
        /// <summary>
        /// Last data adapter produced by a read; each of GetAll, GetById, GetByTbl,
        /// GetByTblForGestionAffaire, GetByPrgTblUser and GetByAllAggregated overwrites it, and
        /// Save hands it to SaveTable, so the table passed to Save should come from the most recent
        /// of those reads.
        /// </summary>
        static DbDataAdapter adapter;

        /// <summary>
        /// Runs the stored procedure P_LOCK_ALL on the PlmMain connection; the ref argument
        /// replaces the shared adapter with the one used for this read.
        /// </summary>
        public static Lock_Table GetAll()
        {
            return new Lock_Table(ConnexionManager.PlmMain.GetSPAll("P_LOCK_ALL", ref adapter));
        }

        public static Lock_Table GetById(int LCK_ID, ConnectionFlavorBase cnxObject = null)
        {
            // The test is true only when cnxObject is null, so callers may pass any connection and
            // otherwise get PlmMain.
            if (!(cnxObject is object))
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Calls the stored procedure P_LOCK_SELECT with LCK_ID as its single key parameter and
            // wraps the rows it returns.
            return new Lock_Table(cnxObject.GetSPById("P_LOCK_SELECT", "LCK_ID", LCK_ID, ref adapter));
        }

        /// <summary>
        /// Retourne les informations pour un objet venant d'être locké
        /// pour mise à jour de la table d'impression des fiches
        /// </summary>
        /// <param name="sNomTable">donnée source</param>
        /// <returns></returns>
        public static Lock_Table GetByTbl(string sNomTable, ConnectionFlavorBase cnxObject = null)
        {
            // Same null fallback as in GetById: a null connection means PlmMain.
            if (!(cnxObject is object))
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            SP_DataTable tbl = null;

            // LEFT JOINs keep a lock row even when its contract, commitment, document, assembly or
            // piece row is missing; the parent columns then come back as NULL, and SELECT *
            // returns the columns of all six tables.
            string sSQL = "SELECT * FROM Lock" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Contract CNT ON CNT.CNT_ID = Lock.LCK_CNT_ID" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Committal COM ON COM.COM_ID = Lock.LCK_COM_ID" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Document DWG ON DWG.DWG_ID = Lock.LCK_DWG_ID" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Assembly ASS ON ASS.ASS_ID = Lock.LCK_ASS_ID" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Piece PCE ON PCE.PCE_ID = Lock.LCK_PCE_ID" + Environment.NewLine;
            sSQL = sSQL + "WHERE LCK_TBL = @LCK_TBL" + Environment.NewLine;
            // The table name is passed as the LCK_TBL parameter rather than inserted into the
            // text, so quotes in sNomTable need no escaping.
            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(sSQL);

            cnxObject.AddParameter(cmd, "LCK_TBL", DbType.String, sNomTable);
            // GetSPTableEtDataAdapter fills tbl through the ref argument and returns the adapter,
            // which is kept for a later Save.
            adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);

            return new Lock_Table(tbl);
        }

        /// <summary>
        /// Retourne les informations pour un objet venant d'être locké
        /// pour mise à jour de la table d'impression des fiches
        /// </summary>
        /// <param name="sNomTable">donnée source</param>
        /// <returns></returns>
        public static Lock_Table GetByTblForGestionAffaire(string sNomTable, string sCNT_ID, string sCOM_ID, string sDWG_ID, string sASS_ID, string sPCE_ID, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection again falls back to PlmMain.
            if (!(cnxObject is object))
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // Returns null without querying unless sNomTable equals one of the five strName
            // values; both sides are compared through ?? "", so a null table name matches only a
            // strName that is itself null or empty.
            if ((sNomTable ?? "") != (CNT.strName ?? "") && (sNomTable ?? "") != (COM.strName ?? "") && (sNomTable ?? "") != (DWG.strName ?? "") && (sNomTable ?? "") != (ASS.strName ?? "") && (sNomTable ?? "") != (PCE.strName ?? ""))
                return null;

            SP_DataTable tbl = null;
            string sSQL = "";
            // The INNER JOIN on SignatureStatus drops lock rows whose LCK_STA_ID has no matching
            // status row.
            sSQL = sSQL + "SELECT * FROM Lock" + Environment.NewLine;
            sSQL = sSQL + "INNER JOIN SignatureStatus ON STA_ID = LCK_STA_ID" + Environment.NewLine;
            sSQL = sSQL + "WHERE LCK_TBL = @LCK_TBL" + Environment.NewLine;

            // Each deeper level adds the ids of all its ancestors: a piece lock is filtered by
            // assembly, document, commitment and contract, an assembly by document, commitment and
            // contract, a document by commitment and contract, a commitment by contract alone, and
            // a contract by table name only.
            if ((sNomTable ?? "") == (PCE.strName ?? ""))
            {
                sSQL = sSQL + "AND LCK_ASS_ID = @LCK_ASS_ID" + Environment.NewLine;
            }

            if ((sNomTable ?? "") == (PCE.strName ?? "") || (sNomTable ?? "") == (ASS.strName ?? ""))
            {
                sSQL = sSQL + "AND LCK_DWG_ID = @LCK_DWG_ID" + Environment.NewLine;
            }

            if ((sNomTable ?? "") == (PCE.strName ?? "") || (sNomTable ?? "") == (ASS.strName ?? "") || (sNomTable ?? "") == (DWG.strName ?? ""))
            {
                sSQL = sSQL + "AND LCK_COM_ID = @LCK_COM_ID" + Environment.NewLine;
            }

            if ((sNomTable ?? "") == (PCE.strName ?? "") || (sNomTable ?? "") == (ASS.strName ?? "") || (sNomTable ?? "") == (DWG.strName ?? "") || (sNomTable ?? "") == (COM.strName ?? ""))
            {
                sSQL = sSQL + "AND LCK_CNT_ID = @LCK_CNT_ID" + Environment.NewLine;
            }

            System.Data.Common.DbCommand cmd = cnxObject.GetCommand(sSQL);

            // The parameter blocks below use exactly the same conditions as the clause blocks
            // above, so every @name placed in the text gets one bound value; a change to one
            // condition must be mirrored in its pair.
            cnxObject.AddParameter(cmd, "LCK_TBL", DbType.String, sNomTable);
            if ((sNomTable ?? "") == (PCE.strName ?? ""))
            {
                // The ids arrive as strings and are bound as DbType.String, so the server compares
                // them with the integer id columns after conversion.
                cnxObject.AddParameter(cmd, "LCK_ASS_ID", DbType.String, sASS_ID);
            }

            if ((sNomTable ?? "") == (PCE.strName ?? "") || (sNomTable ?? "") == (ASS.strName ?? ""))
            {
                cnxObject.AddParameter(cmd, "LCK_DWG_ID", DbType.String, sDWG_ID);
            }

            if ((sNomTable ?? "") == (PCE.strName ?? "") || (sNomTable ?? "") == (ASS.strName ?? "") || (sNomTable ?? "") == (DWG.strName ?? ""))
            {
                cnxObject.AddParameter(cmd, "LCK_COM_ID", DbType.String, sCOM_ID);
            }

            if ((sNomTable ?? "") == (PCE.strName ?? "") || (sNomTable ?? "") == (ASS.strName ?? "") || (sNomTable ?? "") == (DWG.strName ?? "") || (sNomTable ?? "") == (COM.strName ?? ""))
            {
                cnxObject.AddParameter(cmd, "LCK_CNT_ID", DbType.String, sCNT_ID);
            }

            // Stores the adapter of this read for a later Save and wraps the filled table.
            adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref tbl);

            return new Lock_Table(tbl);
        }

        /// <summary>
        /// Retourne les informations pour un objet venant d'être locké
        /// pour mise à jour de la table d'impression des fiches
        /// </summary>
        /// <param name="sNomTable">donnée source</param>
        /// <returns></returns>
        public static Lock_Table GetByPrgTblUser(string sPrg, string sTbl, string sUser)
        {
            // Always runs on PlmMain; unlike the other lookups it takes no connection argument.
            SP_DataTable tbl = null;
            DbCommand cmd = null;
            // An explicit column list replaces SELECT *, so the Lock_Table built from it holds
            // only these columns plus the computed LCK_NBDAY.
            string sSQL = "SELECT " + Environment.NewLine;
            sSQL = sSQL + "LCK_ID,LCK_CNT_ID,CNT_REF,LCK_COM_ID,COM_REF," + Environment.NewLine;

            sSQL = sSQL + "LCK_ASS_ID,ASS_DEN,ASS_NOM," + Environment.NewLine;

            sSQL = sSQL + "LCK_DWG_ID,DOC_NUMERO,DWG_REF,DWG_ESC,DWG_INDICE," + Environment.NewLine;

            sSQL = sSQL + "LCK_PCE_ID,PCE_REF,PCE_ESC,PCE_INDICE,PCE_DEN," + Environment.NewLine;

            // LCK_NBDAY counts day boundaries crossed between LCK_ADDTIME and now, not full
            // 24-hour periods: a lock added yesterday at 23:00 gives 1 at 01:00 today.
            sSQL = sSQL + "LCK_ADDUSER,LCK_ADDTIME,DATEDIFF(DAY, LCK_ADDTIME, GETDATE()) AS LCK_NBDAY,LCK_ADDMCNAME," + Environment.NewLine;
            sSQL = sSQL + "LCK_PRG,LCK_TYPE,STA_NAME,STA_TYPE" + Environment.NewLine;

            sSQL = sSQL + "FROM Lock" + Environment.NewLine;
            // Status, commitment and contract are INNER JOINs, so a lock with no matching row in
            // any of them is left out, while piece, document and assembly are LEFT JOINs and may
            // come back as NULL.
            sSQL = sSQL + "INNER JOIN SignatureStatus ON STA_ID = LCK_STA_ID" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Piece ON LCK_PCE_ID = PCE_ID" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Document ON LCK_DWG_ID = DWG_ID" + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Assembly ON LCK_ASS_ID = ASS_ID" + Environment.NewLine;
            sSQL = sSQL + "INNER JOIN Committal ON LCK_COM_ID = COM_ID" + Environment.NewLine;
            sSQL = sSQL + "INNER JOIN Contract ON LCK_CNT_ID = CNT_ID" + Environment.NewLine;

            sSQL = sSQL + "WHERE LCK_TBL = @LCK_TBL" + Environment.NewLine;
            sSQL = sSQL + "AND LCK_PRG = @LCK_PRG" + Environment.NewLine;
            sSQL = sSQL + "AND LCK_ADDUSER = @LCK_ADDUSER" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sSQL);

            // Program, table and user filters all bind strings; a row is returned only when all
            // three match exactly.
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_PRG", DbType.String, sPrg);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, sTbl);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ADDUSER", DbType.String, sUser);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

            return new Lock_Table(tbl);
        }

        public static Lock_Table GetByAllAggregated()
        {
            // Any exception while building or running the query is caught and turns the result
            // into null, so callers must check for null before using the table.
            DbCommand cmd = null;
            Lock_Table locks = null;
            SP_DataTable tbl = null;
            try
            {
                string q = "";
                q = q + "SELECT " + Environment.NewLine;
                // Selects fewer descriptive columns than GetByPrgTblUser but adds LCK_NET_ID.
                q = q + "LCK_ID,LCK_CNT_ID,CNT_REF,LCK_COM_ID,COM_REF" + Environment.NewLine;
                q = q + ",LCK_DWG_ID,DWG_REF" + Environment.NewLine;
                q = q + ",LCK_PCE_ID,PCE_REF" + Environment.NewLine;
                q = q + ",LCK_ASS_ID" + Environment.NewLine;
                q = q + ",LCK_NET_ID" + Environment.NewLine;
                q = q + ",LCK_ADDUSER,LCK_ADDTIME,DATEDIFF(DAY, LCK_ADDTIME, GETDATE()) AS LCK_NBDAY,LCK_ADDMCNAME" + Environment.NewLine;
                q = q + ",LCK_PRG,LCK_TYPE,STA_NAME,STA_TYPE" + Environment.NewLine;

                q = q + "FROM Lock" + Environment.NewLine;
                q = q + "INNER JOIN SignatureStatus ON STA_ID = LCK_STA_ID" + Environment.NewLine;
                q = q + "INNER JOIN Committal ON LCK_COM_ID = COM_ID" + Environment.NewLine;
                q = q + "INNER JOIN Contract ON LCK_CNT_ID = CNT_ID" + Environment.NewLine;
                q = q + "LEFT JOIN Piece ON LCK_PCE_ID = PCE_ID" + Environment.NewLine;
                q = q + "LEFT JOIN Document ON LCK_DWG_ID = DWG_ID" + Environment.NewLine;
                q = q + "LEFT JOIN Assembly ON LCK_ASS_ID = ASS_ID" + Environment.NewLine;

                // Keeps only locks whose LCK_TBL is none of the five literal names; these are
                // written as fixed strings here, whereas the other methods compare against strName
                // values.
                q = q + "WHERE LCK_TBL <> 'Contract'" + Environment.NewLine;
                q = q + "AND LCK_TBL <> 'Committal'" + Environment.NewLine;
                q = q + "AND LCK_TBL <> 'Document'" + Environment.NewLine;
                q = q + "AND LCK_TBL <> 'Assembly'" + Environment.NewLine;
                q = q + "AND LCK_TBL <> 'Piece'" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(q);

                // Stores the adapter of this read for a later Save.
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);
                locks = new Lock_Table(tbl);
            }
            catch
            {
                locks = null;
            }
            return locks;
        }

        public static System.Data.DataRow GetRowVisualisation(string sTable, string sKey1, string sKey2, string sKey3, string sKey4, string sKey5, ConnectionFlavorBase cnxObject = null)
        {
            // The fallback here is ConnexionManager.Default, not PlmMain as in the lock reads.
            if (!(cnxObject is object))
            {
                cnxObject = ConnexionManager.Default;
            }

            // recuperation dans la table visualisation
            string sSQLvis;
            sSQLvis = "";
            // Exact type comparison: only a connection whose runtime type is ConnectionFirebird
            // takes the first branch, and a class derived from it would use the DATALENGTH form,
            // which measures the blob size in bytes.
            if ((cnxObject.GetType() == typeof(ConnectionFirebird)))
            {
                sSQLvis = "SELECT MAX(VIS_BLOB) AS MAX_BLOB " + Environment.NewLine;
            }
            else
            {
                sSQLvis = "SELECT MAX(DATALENGTH(VIS_BLOB)) AS MAX_BLOB " + Environment.NewLine;
            }

            sSQLvis = sSQLvis + "FROM Visualisation " + Environment.NewLine;
            // The enum value Datasheet is inserted into the text as its integer, so VIS_OBJET is
            // compared with a number.
            sSQLvis = sSQLvis + "WHERE VIS_OBJET = " + Convert.ToInt32(ValvoNia.Base.Enums.VIS_CATEGORIES.Datasheet).ToString() + Environment.NewLine;
            if (!string.IsNullOrEmpty(sTable))
            {
                // Values are inserted into the text with each single quote doubled; for example
                // O'Neil becomes 'O''Neil'.
                sSQLvis = sSQLvis + "AND VIS_TABLE = '" + sTable.Replace("'", "''") + "'" + Environment.NewLine;
            }

            // The key filters nest, so a key is used only when every earlier key is non-empty
            // after trimming: with sKey1 "12", sKey2 "" and sKey3 "7", only VIS_CLEF1 is filtered
            // and sKey3 is ignored. sKey1 must be non-null because Trim is called on it directly,
            // and each later key must be non-null whenever the keys before it are non-empty.
            if (!string.IsNullOrEmpty(sKey1.Trim()))
            {
                sSQLvis = sSQLvis + "AND VIS_CLEF1 = '" + sKey1.Replace("'", "''") + "'" + Environment.NewLine;
                if (!string.IsNullOrEmpty(sKey2.Trim()))
                {
                    sSQLvis = sSQLvis + "AND VIS_CLEF2 = '" + sKey2.Replace("'", "''") + "'" + Environment.NewLine;
                    if (!string.IsNullOrEmpty(sKey3.Trim()))
                    {
                        sSQLvis = sSQLvis + "AND VIS_CLEF3 = '" + sKey3.Replace("'", "''") + "'" + Environment.NewLine;
                        if (!string.IsNullOrEmpty(sKey4.Trim()))
                        {
                            sSQLvis = sSQLvis + "AND VIS_CLEF4 = '" + sKey4.Replace("'", "''") + "'" + Environment.NewLine;
                            if (!string.IsNullOrEmpty(sKey5.Trim()))
                            {
                                sSQLvis = sSQLvis + "AND VIS_CLEF5 = '" + sKey5.Replace("'", "''") + "'" + Environment.NewLine;
                            }
                        }
                    }
                }
            }

            var tblVis = new SP_DataTable();
            // The two trailing flags are passed straight to the connection helper, which fills
            // tblVis by reference.
            cnxObject.GetSPTableEtDataAdapter(sSQLvis, ref tblVis, false, true);
            // A MAX aggregate without GROUP BY yields one row even when nothing matches, so a
            // caller normally receives a row whose MAX_BLOB is DBNull rather than null.
            if (tblVis.Rows.Count > 0)
            {
                return tblVis.Rows[0];
            }
            else
            {
                return null;
            }           
        }

        #endregion

        #region Vérification de lock
        /// <summary>
        /// Vérifie si un enregistrement donnée est verrouillé par un autre poste
        /// </summary>
        /// <param name="sTableName">Nom de la table concernée</param>
        /// <param name="sKey1">ID de l'enregistrement concerné</param>
        /// <returns>True si lock</returns>
        public static bool bLockTableForKeyByOther(string sTableName, string sKey1)
        {
            string sSQLselect;
            System.Data.Common.DbCommand cmd;

            // The initial true is always overwritten by the reader result; an exception in the
            // query propagates because the method has no try block.
            bool bLock = true;
            sSQLselect = "SELECT * FROM Lock" + Environment.NewLine;
            // Counts a lock of any type as long as its machine name differs from this machine's
            // Env.MachineID and it targets the given table and CODE_EXTERNE.
            sSQLselect = sSQLselect + " WHERE LCK_MCNAME <> @LCK_MCNAME" + Environment.NewLine;
            sSQLselect = sSQLselect + " AND LCK_TBL = @LCK_TBL AND CODE_EXTERNE = @CODE_EXTERNE" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSQLselect);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, sTableName);
            ConnexionManager.PlmMain.AddParameter(cmd, "CODE_EXTERNE", DbType.String, sKey1);

            using (System.Data.Common.DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                // HasRows only tells whether at least one row exists; no row is read, and the
                // using block disposes the reader.
                bLock = reader.HasRows;
            }

            return bLock;
        }
        #endregion

        #region Vérification de lock

        /// <summary>
        /// Vérifie si un enregistrement donnée ou un de ses parents est verrouillé par un autre posteModifier la clé sur un enregistrement donnée, dans une table donnée
        /// </summary>
        /// <param name="sTableName">Nom de la table concernée</param>
        /// <param name="sKey1">ID de l'enregistrement concerné</param>
        /// <returns>True si lock ou inexitant</returns>
        public static bool IsTableLockedForKeyByOther(string sTableName, string sKey1)
        {
            string sSQLselect;
            System.Data.Common.DbCommand cmd;

            // As in bLockTableForKeyByOther, the starting value is replaced by the reader result
            // and errors propagate.
            bool bLock = true;

            // tout sauf création par ce poste!
            sSQLselect = "SELECT NULL FROM Lock" + Environment.NewLine;
            // Same test as bLockTableForKeyByOther except that rows whose LCK_TYPE equals
            // LockType.Create are ignored; SELECT NULL is enough because only the existence of a
            // row matters. With no matching row the method returns false.
            sSQLselect = sSQLselect + " WHERE LCK_MCNAME <> @LCK_MCNAME AND LCK_TYPE NOT IN (@LCK_TYPE_CREATE)" + Environment.NewLine;
            sSQLselect = sSQLselect + " AND LCK_TBL = @LCK_TBL AND CODE_EXTERNE = @CODE_EXTERNE" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSQLselect);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TYPE_CREATE", DbType.Int32, (int)ValvoNia.Base.Enums.LockType.Create);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, sTableName);
            ConnexionManager.PlmMain.AddParameter(cmd, "CODE_EXTERNE", DbType.String, sKey1);

            using (System.Data.Common.DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                bLock = reader.HasRows;
            }

            return bLock;
        }

        /// <summary>
        /// Vérifie si un enregistrement donnée ou un de ses parents est verrouillé par un autre posteModifier la clé sur un enregistrement donnée, dans une table donnée
        /// </summary>
        /// <param name="sTableName">Nom de la table concernée</param>
        /// <param name="bradavanKeys">ID des enregistrements concernés</param>
        /// <returns>True si lock ou inexitant</returns>
        public static bool IsTableLockedForKeyByOther(string sTableName, List<string> bradavanKeys)
        {
            string sSQLselect;
            System.Data.Common.DbCommand cmd;

            // Same rule as the single-key overload, applied to a whole set of CODE_EXTERNE values
            // at once; true when any of them is locked by another machine.
            bool bLock = true;

            // tout sauf création par ce poste!
            sSQLselect = "SELECT NULL FROM Lock WHERE LCK_MCNAME <> @LCK_MCNAME AND LCK_TYPE NOT IN (@LCK_TYPE_CREATE)" + Environment.NewLine;
            // Keys are inlined into an IN list, with null turned into an empty string and quotes
            // doubled: the keys A1 and B'2 give IN ('A1','B''2'). An empty list gives IN (''),
            // which matches only an empty CODE_EXTERNE, and a null list throws.
            sSQLselect = sSQLselect + string.Format(" AND CODE_EXTERNE IN ('{0}')", string.Join("','", bradavanKeys.Select(k => (k ?? "").Replace("'", "''")).ToArray())) + Environment.NewLine;
            sSQLselect = sSQLselect + " AND LCK_TBL = @LCK_TBL" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSQLselect);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TYPE_CREATE", DbType.Int32, (int)ValvoNia.Base.Enums.LockType.Create);
            ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, sTableName);

            using (System.Data.Common.DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                bLock = reader.HasRows;
            }

            return bLock;
        }

        public static void Save(Lock_Table tblLock, ConnectionFlavorBase cnxObject = null)
        {
            // Saving falls back to ConnexionManager.Default, while the Get* reads default to
            // PlmMain, so callers whose table came from PlmMain may need to pass that connection
            // explicitly.
            if (!(cnxObject is object))
            {
                cnxObject = ConnexionManager.Default;
            }

            // Passes the shared adapter, which means Save depends on a previous read in this class
            // having set it and writes through the adapter of that latest read.
            cnxObject.SaveTable(adapter, tblLock);
        }

        public static string[,] GetLockedChildren(ValvoNia.Base.Enums.Level level, int ID)
        {
            SP_DataTable tbl = null;
            // sSQL starts as null; in C# concatenating null with a string yields the string, so
            // the first += in each case produces plain text.
            string sSQL = null;
            try
            {
                // Each case builds the query for one level, and every query returns code_externe
                // and LCK_PRG pairs for the element and, for some levels, the locks below it; a
                // level not listed leaves sSQL null and the method returns null.
                switch (level)
                {
                    case ValvoNia.Base.Enums.Level.CNT:
                        {
                            // The first branch returns the contract's own lock; the following
                            // branches pick locks of that contract by which of the commitment,
                            // document, assembly and piece ids are set, for example a lock with
                            // commitment 8, document 3, no assembly and piece 12 matches the fifth
                            // branch. UNION ALL keeps duplicate rows.
                            sSQL += "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL += "WHERE lck_tbl ='Contract'" + Environment.NewLine;
                            sSQL += "AND lck_cnt_id = @ID" + Environment.NewLine;
                            sSQL += "UNION ALL" + Environment.NewLine;
                            sSQL += "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL += "WHERE lck_cnt_id = @ID" + Environment.NewLine;
                            sSQL += "AND lck_com_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_dwg_id IS NULL" + Environment.NewLine;
                            sSQL += "UNION ALL" + Environment.NewLine;
                            sSQL += "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL += "WHERE lck_cnt_id = @ID" + Environment.NewLine;
                            sSQL += "AND lck_com_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_dwg_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_ass_id is null" + Environment.NewLine;
                            sSQL += "AND lck_pce_id is null" + Environment.NewLine;
                            sSQL += "UNION ALL" + Environment.NewLine;
                            sSQL += "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL += "WHERE lck_cnt_id = @ID" + Environment.NewLine;
                            sSQL += "AND lck_com_id is not null" + Environment.NewLine;
                            sSQL += "AND lck_dwg_id is not null" + Environment.NewLine;
                            sSQL += "AND lck_ass_id is not null" + Environment.NewLine;
                            sSQL += "AND lck_pce_id is null" + Environment.NewLine;
                            sSQL += "UNION ALL" + Environment.NewLine;
                            sSQL += "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL += "WHERE lck_cnt_id = @ID" + Environment.NewLine;
                            sSQL += "AND lck_com_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_dwg_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_ass_id IS NULL" + Environment.NewLine;
                            sSQL += "AND lck_pce_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "UNION ALL" + Environment.NewLine;
                            sSQL += "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL += "WHERE lck_cnt_id = @ID" + Environment.NewLine;
                            sSQL += "AND lck_com_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_dwg_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_ass_id IS NOT NULL" + Environment.NewLine;
                            sSQL += "AND lck_pce_id IS NOT NULL" + Environment.NewLine;
                            break;
                        }

                    case ValvoNia.Base.Enums.Level.ENT:
                        {
                            // @ID is a client id here: every branch resolves it to that client's
                            // contracts through Contract.CNT_CLT_ID, and UNION removes duplicate
                            // pairs across branches.
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Client'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_cnt_id in (" + Environment.NewLine;
                            sSQL = sSQL + "SELECT CNT_ID FROM Contract WHERE CNT_CLT_ID = @ID" + Environment.NewLine;
                            sSQL = sSQL + ")" + Environment.NewLine;
                            sSQL = sSQL + "UNION" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Contract'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_cnt_id in (" + Environment.NewLine;
                            sSQL = sSQL + "SELECT CNT_ID FROM Contract WHERE CNT_CLT_ID = @ID" + Environment.NewLine;
                            sSQL = sSQL + ")" + Environment.NewLine;
                            sSQL = sSQL + "UNION" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_cnt_id in (" + Environment.NewLine;
                            sSQL = sSQL + "SELECT CNT_ID FROM Contract WHERE CNT_CLT_ID = @ID" + Environment.NewLine;
                            sSQL = sSQL + ")" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_dwg_id IS NULL" + Environment.NewLine;
                            sSQL = sSQL + "UNION" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_cnt_id in (" + Environment.NewLine;
                            sSQL = sSQL + "SELECT CNT_ID FROM Contract WHERE CNT_CLT_ID = @ID" + Environment.NewLine;
                            sSQL = sSQL + ")" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_dwg_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_ass_id IS NULL" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_pce_id IS NULL" + Environment.NewLine;
                            sSQL = sSQL + "UNION" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_cnt_id in (" + Environment.NewLine;
                            sSQL = sSQL + "SELECT CNT_ID FROM Contract WHERE CNT_CLT_ID = @ID" + Environment.NewLine;
                            sSQL = sSQL + ")" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_dwg_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_ass_id IS NOT NULL" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_pce_id IS NULL" + Environment.NewLine;
                            sSQL = sSQL + "UNION" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_cnt_id in (" + Environment.NewLine;
                            sSQL = sSQL + "SELECT CNT_ID FROM Contract WHERE CNT_CLT_ID = @ID" + Environment.NewLine;
                            sSQL = sSQL + ")" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_dwg_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_ass_id IS NULL" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_pce_id IS NOT NULL" + Environment.NewLine;
                            sSQL = sSQL + "UNION" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_cnt_id in (" + Environment.NewLine;
                            sSQL = sSQL + "SELECT CNT_ID FROM Contract WHERE CNT_CLT_ID = @ID" + Environment.NewLine;
                            sSQL = sSQL + ")" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_dwg_id is not null" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_ass_id IS NOT NULL" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_pce_id IS NOT NULL" + Environment.NewLine;
                            break;
                        }

                    case ValvoNia.Base.Enums.Level.COM:
                        {
                            // Returns the locks on commitment, document, assembly and piece rows
                            // that carry this commitment id; a lock on the commitment itself is
                            // the first branch.
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Committal'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id = @ID" + Environment.NewLine;
                            sSQL = sSQL + "UNION ALL" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Document'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id = @ID" + Environment.NewLine;
                            sSQL = sSQL + "UNION ALL" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Assembly'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id = @ID" + Environment.NewLine;
                            sSQL = sSQL + "UNION ALL" + Environment.NewLine;
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Piece'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_com_id = @ID" + Environment.NewLine;
                            break;
                        }

                    case ValvoNia.Base.Enums.Level.DWG:
                        {
                            // Document, assembly and piece levels return only locks on the element
                            // itself, not on elements below it.
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Document'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_dwg_id = @ID" + Environment.NewLine;
                            break;
                        }

                    case ValvoNia.Base.Enums.Level.ASS:
                        {
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Assembly'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_ass_id = @ID" + Environment.NewLine;
                            break;
                        }

                    case ValvoNia.Base.Enums.Level.PCE:
                        {
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Piece'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_pce_id = @ID" + Environment.NewLine;
                            break;
                        }

                    case ValvoNia.Base.Enums.Level.NET:
                        {
                            // The last fragment ends without a line break, which is harmless
                            // because nothing is appended after it.
                            sSQL = sSQL + "SELECT code_externe, LCK_PRG FROM LOCK" + Environment.NewLine;
                            sSQL = sSQL + "WHERE lck_tbl ='Network'" + Environment.NewLine;
                            sSQL = sSQL + "AND lck_net_id = @ID";
                            break;
                        }
                }

                // sSQL stays null or empty only when the level matched no case.
                if (!string.IsNullOrEmpty(sSQL))
                {
                    System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSQL);
                    ConnexionManager.PlmMain.AddParameter(cmd, "ID", DbType.Int32, ID);
                    // The same @ID value serves every branch of the union because the parameter is
                    // bound once by name.
                    ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false);
                    if (tbl.Rows.Count != 0)
                    {
                        // One row per lock, column 0 holding the trimmed code_externe and column 1
                        // the trimmed program name; no rows, an unknown level or any exception all
                        // return null.
                        string[,] data = new string[tbl.Rows.Count, 2];
                        for (int i = 0, loopTo = tbl.Rows.Count - 1; i <= loopTo; i++)
                        {
                            data[i, 0] = tbl.Rows[i]["code_externe"].ToString().Trim();
                            data[i, 1] = tbl.Rows[i]["LCK_PRG"].ToString().Trim();
                        }
                        return data;
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        public static bool DeleteAllLockForComputer(string sComputerName)
        {
            // Any error returns false; the machine name is a parameter, so this can clear locks of
            // any machine, not only the current one.
            DbCommand cmd = null;
            string sSQL;
            try
            {
                sSQL = "";
                // SET DEADLOCK_PRIORITY -10 gives this batch the lowest priority, so SQL Server
                // chooses it as the victim if it deadlocks with other sessions.
                sSQL += "SET DEADLOCK_PRIORITY -10" + Environment.NewLine;
                // LIST rows are removed first because the subquery finds their LIS_BLOB values
                // through the lock rows, which the last statement deletes.
                sSQL += "DELETE FROM LIST WHERE LIS_BLOB IN (SELECT LCK_BLOB FROM Lock WHERE LCK_MCNAME = @LCK_MCNAME)" + Environment.NewLine;
                sSQL += "DELETE FROM LIST WHERE LIS_BLOB IN (SELECT LCK_BLOB FROM Lock WHERE LCK_MCNAME = @LCK_MCNAME)" + Environment.NewLine;
                sSQL += "DELETE FROM LOCK" + Environment.NewLine;
                sSQL += "WHERE LCK_MCNAME = @LCK_MCNAME" + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sSQL);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, sComputerName);
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Gestion des verrous base (Squel 50708)
        /// <summary>
        /// Teste pour une table donnée, si aucun verrou 
        /// n'a été créé par l'utilisateur en cours sur 
        /// un des postes connectés
        /// </summary>
        /// <param name="sNomTable">Nom de la table recherché</param>
        /// <returns>Vrai s'il en existe un du type
        /// LockType.Create</returns>
        public static bool bHasLockTableForUserComputer(string sNomTable, ValvoNia.Base.Enums.LockFlag flag)
        {
            System.Data.Common.DbCommand cmd = null;
            // Stays false when the query throws, so an error reads as no lock found.
            bool bLock = false;
            try
            {
                string sSQLselect;
                sSQLselect = "SELECT * FROM Lock" + Environment.NewLine;
                // All four conditions must hold: this machine, the given flag, the given table and
                // the current user's login.
                sSQLselect = sSQLselect + "WHERE LCK_MCNAME = @LCK_MCNAME AND loc_flag = @loc_flag" + Environment.NewLine;
                sSQLselect = sSQLselect + "AND LCK_TBL = @LCK_TBL AND LCK_ADDUSER = @LCK_ADDUSER" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sSQLselect);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
                // The flag enum is bound as its integer value.
                ConnexionManager.PlmMain.AddParameter(cmd, "loc_flag", DbType.Int32, (int)flag);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, sNomTable);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ADDUSER", DbType.String, ValvoNia.Base.CurrentUser.Login);

                using (System.Data.Common.DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
                {
                    bLock = reader.HasRows;
                }

                return bLock;
            }
            catch
            {
                return bLock;
            }
        }

        /// <summary>
        /// Teste pour une table donnée, si aucun verrou 
        /// de REQUETE n'a été créé par l'utilisateur en cours sur 
        /// un des postes connectés
        /// </summary>
        /// <param name="sNomTable">Nom de la table recherché</param>
        /// <returns>Vrai s'il en existe un </returns>
        public static bool bHasLockRequeteTableForUserComputer(string sNomTable)
        {
            System.Data.Common.DbCommand cmd = null;
            // Errors are swallowed and the initial false is returned.
            bool bLock = false;
            try
            {
                string sSQLselect;
                sSQLselect = "SELECT * FROM Lock" + Environment.NewLine;
                // Same query as bHasLockTableForUserComputer, with the flag value fixed to 1
                // instead of taken from a parameter.
                sSQLselect = sSQLselect + "WHERE LCK_MCNAME = @LCK_MCNAME AND loc_flag = @loc_flag" + Environment.NewLine;
                sSQLselect = sSQLselect + "AND LCK_TBL = @LCK_TBL AND LCK_ADDUSER = @LCK_ADDUSER" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sSQLselect);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ADDUSER", DbType.String, ValvoNia.Base.CurrentUser.Login);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, sNomTable);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
                ConnexionManager.PlmMain.AddParameter(cmd, "loc_flag", DbType.Int32, 1);

                using (System.Data.Common.DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
                {
                    bLock = reader.HasRows;
                }

                return bLock;
            }
            catch
            {
                return bLock;
            }
        }

        /// <summary>
        /// Création d'un verrou d'un type donné 
        /// à partir d'une requête de sélection
        /// </summary>
        /// <param name="tableName">Table verrouillée</param>
        /// <param name="selectQuery">La requête SQL</param>
        /// <param name="programName">Le nom du programme qui demande le verrou</param>
        /// <param name="nbKey">Le nombre de clés dans la requête</param>
        /// <param name="lockType">Le type de verrou font on veut créer dans la table lock</param>
        /// <param name="guid">Le guid du verrou qui sera créé</param>
        /// <returns>Vrai si verrou créé</returns>
        public static bool AddLockRequete(string tableName, string selectQuery, string programName, int nbKey, ValvoNia.Base.Enums.LockType lockType, Guid guid)
        {
            try
            {
                // The session id comes from a command on ConnexionManager.Default, while the
                // insert below runs on PlmMain, so LCK_SPID records the session of the Default
                // connection.
                string id = ConnexionManager.Default.GetCommand("SELECT @@SPID").ExecuteScalar().ToString();
                string insert = "INSERT INTO LOCK (LCK_SPID, LCK_TBL, LCK_MCNAME, LCK_PRG, loc_flag, LCK_ADDUSER, LCK_ADDTIME, LCK_TYPE, LCK_REFERENCE";
                // Adds LCK_CLE1 to LCK_CLEn; selectQuery must yield exactly nbKey columns after
                // its SELECT keyword, in the same order, or the insert fails and the method
                // returns false.
                for (int i = 1; i <= nbKey; i += 1)
                {
                    insert = insert + ",LCK_CLE" + i.ToString();
                }

                insert = insert + ") SELECT @LCK_SPID,@LCK_TBL,@LCK_MCNAME,@LCK_PRG,@loc_flag,@LCK_ADDUSER,GETDATE(),@LCK_TYPE,@LCK_REFERENCE," + Environment.NewLine;
                // Everything up to and including the first uppercase "SELECT " (seven characters)
                // is dropped and the rest follows the fixed values: with nbKey 2 and "SELECT A, B
                // FROM T WHERE X = 1" the statement ends "@LCK_REFERENCE, A, B FROM T WHERE X =
                // 1;".
                insert += selectQuery.Substring(selectQuery.IndexOf("SELECT ") + 7);
                insert += ";";

                var cmd = ConnexionManager.PlmMain.GetCommand(insert);
                cmd.CommandTimeout = 500;                                   // court circuite le time out en cas de pb
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_SPID", DbType.String, id);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, tableName);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TYPE", DbType.Int32, (int)lockType);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, ValvoNia.Base.Env.MachineID);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_PRG", DbType.String, programName);
                ConnexionManager.PlmMain.AddParameter(cmd, "loc_flag", DbType.Int32, 1);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ADDUSER", DbType.String, ValvoNia.Base.CurrentUser.Login);
                // The GUID text links every row of this batch, so SetLockRequeteType and
                // DeleteLockRequete can address the batch later.
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_REFERENCE", DbType.String, guid.ToString());
                // True once the statement runs without error, even if the select returned no rows
                // and nothing was inserted; any exception yields false.
                var returnValue = true;
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                return returnValue;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Création d'un verrou d'un type donné 
        /// à partir d'une liste d'identifiants
        /// </summary>
        /// <param name="tableName">Table verrouillée</param>
        /// <param name="idList">Les identifiants à verrouiller</param>
        /// <param name="programName">Le nom du programme qui demande le verrou</param>
        /// <param name="lockType">Le type de verrou font on veut créer dans la table lock</param>
        /// <param name="guid">Le guid du verrou qui sera créé</param>
        /// <returns>Vrai si verrou créé</returns>
        public static bool AddLockRequete(string tableName, IEnumerable<int> idList, string programName, ValvoNia.Base.Enums.LockType lockType, Guid guid)
        {
            // Each id becomes a one-column record whose Int column is named ID; duplicates are
            // kept and order follows the enumeration.
            var records = new List<SqlDataRecord>();

            using (var enumerator = idList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int id = enumerator.Current;

                    SqlDataRecord record = new SqlDataRecord(new SqlMetaData("ID", SqlDbType.Int));
                    record.SetInt32(0, id);
                    records.Add(record);
                }
            }

            // Delegates to the record-list overload, so errors there are reported as false.
            return AddLockRequete(tableName, records, programName, lockType, guid);
        }

        /// <summary>
        /// Création d'un verrou d'un type donné 
        /// à partir d'une liste d'identifiants
        /// </summary>
        /// <param name="tableName">Table verrouillée</param>
        /// <param name="idList">Les identifiants à verrouiller</param>
        /// <param name="programName">Le nom du programme qui demande le verrou</param>
        /// <param name="lockType">Le type de verrou font on veut créer dans la table lock</param>
        /// <param name="guid">Le guid du verrou qui sera créé</param>
        /// <returns>Vrai si verrou créé</returns>
        public static bool AddLockRequete(string tableName, List<SqlDataRecord> idList, string programName, ValvoNia.Base.Enums.LockType lockType, Guid guid)
        {
            DbCommand cmd;

            try
            {
                string insert = string.Empty;
                // The table-valued parameter @data is copied into a table variable, and one lock
                // row is inserted per element with the element id stored in CODE_EXTERNE.
                insert += "DECLARE @DATA_IN AS TABLE " + Environment.NewLine;
                insert += "(ELEM_ID INT)" + Environment.NewLine;
                insert += "INSERT INTO @DATA_IN " + Environment.NewLine;
                insert += "SELECT ID	FROM @data" + Environment.NewLine;
                insert += "INSERT INTO LOCK (LCK_TBL, LCK_MCNAME, LCK_PRG, loc_flag, LCK_ADDUSER, LCK_ADDTIME, LCK_TYPE, LCK_REFERENCE, CODE_EXTERNE)" + Environment.NewLine;
                insert += "SELECT @LCK_TBL,@LCK_MCNAME,@LCK_PRG,@loc_flag,@LCK_ADDUSER,GETDATE(),@LCK_TYPE,@LCK_REFERENCE,ELEM_ID" + Environment.NewLine;
                insert += "FROM @DATA_IN" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(insert);
                cmd.CommandTimeout = 500;                                   // court circuite le time out en cas de pb
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(cmd, "data", idList, "SP_WORK_LIST");
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, tableName);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TYPE", DbType.Int32, (int)lockType);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, ValvoNia.Base.Env.MachineID);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_PRG", DbType.String, programName);
                ConnexionManager.PlmMain.AddParameter(cmd, "loc_flag", DbType.Int32, 1);
                // The user login goes through AddStringParameter here, while the other values use
                // AddParameter.
                ConnexionManager.PlmMain.AddStringParameter(cmd, "LCK_ADDUSER", ValvoNia.Base.CurrentUser.Login);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_REFERENCE", DbType.String, guid.ToString());
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);

                // True means the statement completed; it does not report how many rows were
                // inserted.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Supprime un verrou de requête
        /// </summary>
        /// <param name="guid">La clé du verrou à supprimer</param>
        /// <returns>True si supprimé</returns>
        public static bool DeleteLockRequete(Guid guid)
        {
            DbCommand cmd;
            try
            {
                string insert = string.Empty;
                // Runs with the lowest deadlock priority, like DeleteAllLockForComputer.
                insert += "SET DEADLOCK_PRIORITY -10" + Environment.NewLine;
                // LIST rows referenced through the LCK_LIH_KEY, LCK_LIL_KEY and LCK_LIB_KEY
                // columns of the batch are removed before the lock rows, because each subquery
                // needs those lock rows to find the keys.
                insert += "DELETE FROM LIST WHERE LIS_ID IN (SELECT LCK_LIH_KEY FROM Lock WHERE LCK_REFERENCE = @LCK_REFERENCE AND LCK_LIH_KEY IS NOT NULL)" + Environment.NewLine;
                insert += "DELETE FROM LIST WHERE LIS_ID IN (SELECT LCK_LIL_KEY FROM Lock WHERE LCK_REFERENCE = @LCK_REFERENCE AND LCK_LIL_KEY IS NOT NULL )" + Environment.NewLine;
                insert += "DELETE FROM LIST WHERE LIS_ID IN (SELECT LCK_LIB_KEY FROM Lock WHERE LCK_REFERENCE = @LCK_REFERENCE AND LCK_LIB_KEY IS NOT NULL )" + Environment.NewLine;
                insert += "DELETE FROM LOCK WHERE LCK_REFERENCE = @LCK_REFERENCE" + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(insert);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_REFERENCE", DbType.String, guid.ToString());
                // Allows up to 300 seconds for the batch; errors return false, while success
                // returns true even when no row carried this GUID.
                cmd.CommandTimeout = 300;
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Gestion des verrous SQL de modification de clé et table ACCESS (Squel 50708)

        /// <summary>
        /// Pose un verrou de création sur la table donnée
        /// et vérifie si un autre poste n'a pas déjà posé ce verrou
        /// </summary>
        /// <param name="sNomTable">Nom de la table concernée</param>
        /// <returns>True si lock posé avec succès, false si un autre poste détient déjà le verrou ou en cas d'erreur</returns>
        public static bool AutoAddLock(string sNomTable)
        {
            Lock foo;
            // Calls the two-argument overload and discards the competing lock it reports.
            return AutoAddLock(sNomTable, out foo);
        }

        /// <summary>
        /// Pose un verrou de création sur la table donnée
        /// et vérifie si un autre poste n'a pas déjà posé ce verrou
        /// </summary>
        /// <param name="sNomTable">Nom de la table concernée</param>
        /// <param name="existingLock">Le verrou concurrent déjà posé par un autre poste</param>
        /// <returns>True si lock posé avec succès, false si un autre poste détient déjà le verrou ou en cas d'erreur</returns>
        public static bool AutoAddLock(string sNomTable, out Lock existingLock)
        {
            string sCode1, sCode2, sCode3;
            string sSQL;
            System.Data.Common.DbCommand cmd = null;
            bool isNew = false;
            // existingLock is cleared first so it stays null whenever no other machine's lock is
            // read.
            existingLock = null;
            try
            {
                int i = 0;
                // The three codes are the strings "0", "1" and "2"; they are written as
                // LCK_CNT_ID, LCK_COM_ID and LCK_TYPE of a single marker row per table, and every
                // machine looks for the same values.
                sCode1 = i.ToString();
                i = 1;
                sCode2 = i.ToString();
                i = 2;
                sCode3 = i.ToString();

                sSQL = "";
                // on applique des valeurs bidon sur les clés pour que le lock soit vu par tous les autres postes
                sSQL = sSQL + "IF NOT EXISTS (SELECT NULL FROM Lock WHERE LCK_TBL = @LCK_TBL" + Environment.NewLine;
                sSQL = sSQL + "AND LCK_CNT_ID = " + sCode1 + " AND LCK_COM_ID = " + sCode2 + " AND LCK_TYPE = " + sCode3 + ")" + Environment.NewLine;
                sSQL = sSQL + "INSERT INTO Lock (LCK_TBL, LCK_MCNAME, loc_flag, LCK_ADDUSER, LCK_ADDTIME, LCK_TYPE, LCK_CNT_ID, LCK_COM_ID)" + Environment.NewLine;
                sSQL = sSQL + "VALUES (@LCK_TBL, @LCK_MCNAME, @loc_flag, @LCK_ADDUSER, GETDATE(), " + sCode3 + ", " + sCode1 + ", " + sCode2 + ")" + Environment.NewLine;

                // on regarde si un autre poste a déjà posé le verrou
                sSQL = sSQL + "SELECT LCK_TYPE,LCK_ADDUSER,LCK_ADDTIME,LCK_MCNAME" + Environment.NewLine;
                sSQL = sSQL + "FROM Lock" + Environment.NewLine;
                sSQL = sSQL + "WHERE LCK_TBL = @LCK_TBL AND LCK_MCNAME <> @LCK_MCNAME" + Environment.NewLine;
                sSQL = sSQL + "AND LCK_CNT_ID = " + sCode1 + " AND LCK_COM_ID = " + sCode2 + " AND LCK_TYPE = " + sCode3 + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sSQL);

                // Parameters bind the user, machine, table and a loc_flag value of 1 for the
                // inserted row.
                ConnexionManager.PlmMain.AddStringParameter(cmd, "LCK_ADDUSER", ValvoNia.Base.CurrentUser.Login);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_TBL", DbType.String, sNomTable);
                ConnexionManager.PlmMain.AddParameter(cmd, "loc_flag", DbType.Int32, 1);

                using (System.Data.Common.DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
                {
                    // isNew is true when no other machine holds the marker, which includes the
                    // case where this machine already inserted it earlier.
                    isNew = !reader.HasRows;
                    if (isNew is false)
                    {
                        if (reader.Read() == true)
                        {
                            // Only the type, add time, machine name and user are taken from the
                            // row; the other constructor arguments are null or -1, and the add
                            // time goes through the ToDateTime(true) extension.
                            existingLock = new Lock(
                                null,
                                null,
                                null,
                                reader["LCK_TYPE"].ToEnumType<LockType>(),
                                -1,
                                reader["LCK_ADDTIME"].ToDateTime(true),
                                reader["LCK_MCNAME"].ToString(),
                                reader["LCK_ADDUSER"].ToString());
                        }
                    }
                }
                return isNew;
            }
            catch
            {
                // On an exception isNew still holds false unless the reader had already set it, so
                // errors report that the lock was not taken.
                return isNew;
            }
        }

        /// <summary>
        /// Change le type de verrou donné dans la requête lock sur une suppression de verrou
        /// </summary>
        /// <param name="guid">Code du lock à modifier</param>
        /// <param name="LockType">Type à mettre dans la requete</param>
        /// <returns></returns>
        public static bool SetLockRequeteType(Guid guid, ValvoNia.Base.Enums.LockType LockType)
        {
            DbCommand cmd;
            try
            {
                // The lock type is inserted into the text as its integer in both the SET and the
                // filter, and only the GUID is a bound parameter.
                string sSQL = "";
                sSQL += "DECLARE " + Environment.NewLine;

                sSQL = sSQL + "@type INT" + Environment.NewLine;
                sSQL = sSQL + "SET @type = " + (int)LockType + Environment.NewLine;

                sSQL += "UPDATE LOCK" + Environment.NewLine;
                sSQL += "SET LCK_TYPE = @type" + Environment.NewLine;
                sSQL += "WHERE LCK_REFERENCE = @LCK_REFERENCE" + Environment.NewLine;
                // Rows already of the target type are skipped, so the result is true only when at
                // least one row changed: with three rows under the GUID and one already of that
                // type, two rows change and the method returns true; with none to change it
                // returns false.
                sSQL = sSQL + "AND LCK_TYPE <> " + (int)LockType + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sSQL);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_REFERENCE", DbType.String, guid.ToString());
                return ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false) > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Change le type de verrou donné dans la requête lock sur une suppression de verrou
        /// </summary>
        /// <param name="Type"></param>
        /// <param name="LockId"></param>
        /// <returns></returns>
        public static bool SetLockType(ValvoNia.Base.Enums.LockType Type, int LockId)
        {
            DbCommand cmd = null;
            try
            {
                // Besides setting LCK_TYPE, this update resets loc_flag to 0 on the row.
                string sSQL = "";
                sSQL = sSQL + "DECLARE " + Environment.NewLine;
                sSQL += "@type INT" + Environment.NewLine;
                sSQL = sSQL + "SET @type = " + (int)Type + Environment.NewLine;

                sSQL += "UPDATE LOCK" + Environment.NewLine;
                sSQL += "SET LCK_TYPE = @type, loc_flag = 0 " + Environment.NewLine;
                sSQL += "WHERE LCK_ID = @LCK_ID" + Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sSQL);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ID", DbType.Int32, LockId);
                // True only when exactly one row is updated; an id with no row gives 0 and false,
                // and any exception also gives false.
                return ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false) == 1;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Positionne un lock de visualisation sur l'élément donné et positionne les bons lock de visualisation aux parents de l'élément (CNT, COM, DOC, ASS, PIE)
        /// </summary>
        /// <param name="Level">Niveau de l'élément</param>
        /// <param name="LCK_PRG">-Nom du programme</param>
        /// <param name="CNT_ID"></param>
        /// <param name="COM_ID"></param>
        /// <param name="DWG_ID"></param>
        /// <param name="ASS_ID"></param>
        /// <param name="PCE_ID"></param>
        /// <param name="LCK_CNT_ID">-L'ID du lock contrat</param>
        /// <param name="LCK_COM_ID">-L'ID du lock affaire</param>
        /// <param name="LCK_DWG_ID">-L'ID du lock document</param>
        /// <param name="LCK_ASS_ID">-L'ID du lock ensemble</param>
        /// <param name="LCK_PCE_ID">-L'ID du lock pièce</param>
        /// <returns>Vrai si le lock visualisation est / a été posé</returns>
        public static bool SetContractLockVisualisation(ValvoNia.Base.Enums.Level Level, string LCK_PRG, int CNT_ID, int COM_ID, int DWG_ID, int ASS_ID, int PCE_ID, out int LCK_CNT_ID, out
    int LCK_COM_ID, out int LCK_DWG_ID, out int LCK_ASS_ID, out
    int LCK_PCE_ID)
        {
            // These three outputs of SetLockVisualisation are received and discarded.
            int LCK_FAS_ID, LCK_JOB_ID, LCK_LAN_ID;
            // Only contract, commitment, document, assembly and piece levels are accepted; the
            // phase ids are sent as -1.
            if (Level == ValvoNia.Base.Enums.Level.CNT || Level == ValvoNia.Base.Enums.Level.COM || Level == ValvoNia.Base.Enums.Level.DWG || Level == ValvoNia.Base.Enums.Level.ASS || Level == ValvoNia.Base.Enums.Level.PCE)
            {
                return SetLockVisualisation(Level, LCK_PRG, CNT_ID, COM_ID, DWG_ID, ASS_ID, PCE_ID, -1, -1, -1, out LCK_CNT_ID, out LCK_COM_ID, out LCK_DWG_ID, out LCK_ASS_ID, out LCK_PCE_ID, out LCK_FAS_ID, out LCK_JOB_ID, out LCK_LAN_ID);
            }

            // Any other level throws instead of returning false.
            throw new Exception("Impossible actuellement de poser un lock visu document, ensemble, pièce!");
        }

        public static bool SetPhaseLockVisualisation(ValvoNia.Base.Enums.Level Level, string LCK_PRG, int CNT_ID, int COM_ID, int FAS_ID, int JOB_ID, int LAN_ID, out int LCK_CNT_ID, out
    int LCK_COM_ID, out int LCK_FAS_ID, out int LCK_JOB_ID, out int LCK_LAN_ID)
        {
            // Receives and discards the document, assembly and piece outputs.
            int LCK_DWG_ID, LCK_ASS_ID, LCK_PCE_ID;
            // Accepts contract, commitment, LAN, JOB and FAS levels and sends -1 for the document,
            // assembly and piece ids.
            if (Level == ValvoNia.Base.Enums.Level.CNT || Level == ValvoNia.Base.Enums.Level.COM || Level == ValvoNia.Base.Enums.Level.LAN || Level == ValvoNia.Base.Enums.Level.JOB || Level == ValvoNia.Base.Enums.Level.FAS)
            {
                return SetLockVisualisation(Level, LCK_PRG, CNT_ID, COM_ID, -1, -1, -1, FAS_ID, JOB_ID, LAN_ID, out LCK_CNT_ID, out LCK_COM_ID, out LCK_DWG_ID, out LCK_ASS_ID, out LCK_PCE_ID, out LCK_FAS_ID, out LCK_JOB_ID, out LCK_LAN_ID);
            }

            // Other levels throw, like the contract variant.
            throw new Exception("Impossible actuellement de poser un lock visu document, ensemble, pièce!");
        }

        private static bool SetLockVisualisation(ValvoNia.Base.Enums.Level level, string LCK_PRG, int CNT_ID, int COM_ID, int DWG_ID, int ASS_ID, int PCE_ID, int FAS_ID, int JOB_ID, int LAN_ID, out int LCK_CNT_ID, out int LCK_COM_ID, out int LCK_DWG_ID, out int LCK_ASS_ID, out int LCK_PCE_ID, out int LCK_FAS_ID, out int LCK_JOB_ID, out int LCK_LAN_ID)
        {
            bool returnValue = false;
            // Every output starts at -1, so each false result leaves the caller with -1 values,
            // apart from a conversion failure part way through below.
            LCK_CNT_ID = -1;
            LCK_COM_ID = -1;
            LCK_DWG_ID = -1;
            LCK_ASS_ID = -1;
            LCK_PCE_ID = -1;
            LCK_FAS_ID = -1;
            LCK_JOB_ID = -1;
            LCK_LAN_ID = -1;
            // An empty program name throws before the try block, so it is not turned into false.
            if (string.IsNullOrEmpty(LCK_PRG))
                throw new Exception("Pas de nom de programme à connecter");

            DbCommand cmd = null;
            SP_DataTable tbl = null;
            try
            {
                // cree la table de lock visu si elle n'existe pas

                cmd = ConnexionManager.PlmMain.GetCommand("SP_lock_visu");
                // Calls the stored procedure SP_lock_visu; the level travels as its integer value
                // in the string parameter raison, alongside all eight ids, the program, the user
                // and the machine.
                cmd.CommandType = CommandType.StoredProcedure;
                ConnexionManager.PlmMain.AddParameter(cmd, "raison", DbType.String, (int)level);
                ConnexionManager.PlmMain.AddParameter(cmd, "CNT_ID", DbType.Int32, CNT_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "COM_ID", DbType.Int32, COM_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "DWG_ID", DbType.Int32, DWG_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "ASS_ID", DbType.Int32, ASS_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "PCE_ID", DbType.Int32, PCE_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "FAS_ID", DbType.Int32, FAS_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "JOB_ID", DbType.Int32, JOB_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "LAN_ID", DbType.Int32, LAN_ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_PRG", DbType.String, LCK_PRG);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ADDUSER", DbType.String, ValvoNia.Base.CurrentUser.Login);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false);
                // Success requires a first row in which all eight LCK_*_ID columns are non-null; a
                // missing row or any DBNull among them returns false with the outputs still -1.
                if (tbl.Rows.Count == 0)
                    return returnValue;
                if (ReferenceEquals(tbl.Rows[0]["LCK_CNT_ID"], DBNull.Value))
                    return returnValue;
                if (ReferenceEquals(tbl.Rows[0]["LCK_COM_ID"], DBNull.Value) || ReferenceEquals(tbl.Rows[0]["LCK_DWG_ID"], DBNull.Value))
                    return returnValue;
                if (ReferenceEquals(tbl.Rows[0]["LCK_ASS_ID"], DBNull.Value) || ReferenceEquals(tbl.Rows[0]["LCK_PCE_ID"], DBNull.Value))
                    return returnValue;
                if (ReferenceEquals(tbl.Rows[0]["LCK_FAS_ID"], DBNull.Value) || ReferenceEquals(tbl.Rows[0]["LCK_JOB_ID"], DBNull.Value))
                    return returnValue;
                if (ReferenceEquals(tbl.Rows[0]["LCK_LAN_ID"], DBNull.Value))
                    return returnValue;

                // If a conversion throws here, the outputs assigned before it keep their new
                // values while the catch makes the method return false.
                LCK_CNT_ID = Convert.ToInt32(tbl.Rows[0]["LCK_CNT_ID"]);
                LCK_COM_ID = Convert.ToInt32(tbl.Rows[0]["LCK_COM_ID"]);
                LCK_DWG_ID = Convert.ToInt32(tbl.Rows[0]["LCK_DWG_ID"]);
                LCK_ASS_ID = Convert.ToInt32(tbl.Rows[0]["LCK_ASS_ID"]);
                LCK_PCE_ID = Convert.ToInt32(tbl.Rows[0]["LCK_PCE_ID"]);
                LCK_FAS_ID = Convert.ToInt32(tbl.Rows[0]["LCK_FAS_ID"]);
                LCK_JOB_ID = Convert.ToInt32(tbl.Rows[0]["LCK_JOB_ID"]);
                LCK_LAN_ID = Convert.ToInt32(tbl.Rows[0]["LCK_LAN_ID"]);
                returnValue = true;
            }
            catch 
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Positionne un lock de visualisation sur l'élément donné et positionne les bons lock de visualisation aux parents de l'élément (CNT, COM, DOC, ASS, PIE)
        /// </summary>
        /// <param name="Level">Niveau de l'élément</param>
        /// <param name="LCK_PRG">Nom du programme</param>
        /// <param name="ID">ID de l'élément à locké</param>
        /// <returns>Vrai si le lock visualisation est / a été posé</returns>
        public static bool SetLockVisualisationForElement(ValvoNia.Base.Enums.Level Level, string LCK_PRG, int ID)
        {
            // As in SetLockVisualisation, an empty program name throws rather than returning
            // false.
            if (string.IsNullOrEmpty(LCK_PRG))
                throw new Exception("Pas de nom de programme à connecter");
            DbCommand cmd = null;
            bool bReturn = false;
            try
            {
                // cree la table de lock visu si elle n'existe pas
                cmd = ConnexionManager.PlmMain.GetCommand("P_LOCK_VISU_FOR_AUTOMATE");
                // The stored procedure P_LOCK_VISU_FOR_AUTOMATE receives the level as its integer
                // in a string parameter, the element id, the program, the user and the machine.
                ConnexionManager.PlmMain.AddParameter(cmd, "LEVEL", DbType.String, (int)Level);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_PRG", DbType.String, LCK_PRG);
                ConnexionManager.PlmMain.AddParameter(cmd, "ID", DbType.Int32, ID);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ADDUSER", DbType.String, ValvoNia.Base.CurrentUser.Login);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
                // A return-value parameter is added so the procedure's RETURN code can be read
                // after execution; the command type is set before execution, so its position after
                // the parameters has no effect.
                ConnexionManager.PlmMain.AddReturnParameter(cmd, DbType.Int32);
                cmd.CommandType = CommandType.StoredProcedure;

                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
                // Only a return code of exactly 1 counts as success; any other code or any
                // exception gives false.
                if (Convert.ToInt32(ConnexionManager.PlmMain.GetReturnValue(cmd)) == 1)
                    bReturn = true;
                else
                    bReturn = false;
            }
            catch 
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Supprime tous les lock de visualisation de la HOSTNAME-PROGRAMME en cours
        /// </summary>
        /// <returns>Vrai si tout les lock de la HOSTNAME-PROGRAMME en cours ont bien été supprimé</returns>
        public static bool DeleteLockVisualisation()
        {
            // An empty program name disables the LCK_PRG filter, so every visualisation lock of
            // this user on this machine is removed.
            return DeleteLockVisualisation(string.Empty);
        }

        /// <summary>
        /// Supprime tous les lock de visualisation de la HOSTNAME-PROGRAMME en cours
        /// </summary>
        /// <param name="LCK_PRG">Permet de mettre le nom du programme en cours même si il n'est pas celui enregistré</param>
        /// <returns>Vrai si tout les lock de la HOSTNAME-PROGRAMME en cours ont bien été supprimé</returns>
        public static bool DeleteLockVisualisation(string LCK_PRG)
        {
            // The program filter is added to both the text and the parameters only when a name is
            // given, keeping the two in step.
            bool bPrg = !string.IsNullOrEmpty(LCK_PRG);
            DbCommand cmd = null;
            try
            {
                string sSQL = "";
                sSQL += "DELETE FROM LOCK_VIS" + Environment.NewLine;
                sSQL += "WHERE LCK_ADDUSER = @LCK_ADDUSER" + Environment.NewLine;
                sSQL += "AND LCK_MCNAME = @LCK_MCNAME" + Environment.NewLine;
                if (bPrg == true)
                    sSQL += "AND LCK_PRG = @LCK_PRG" + Environment.NewLine;
                // Uses GetCommandOnSavingConnection rather than GetCommand, unlike the other
                // statements in this class.
                cmd = ConnexionManager.PlmMain.GetCommandOnSavingConnection(sSQL);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_ADDUSER", DbType.String, ValvoNia.Base.CurrentUser.Login);
                ConnexionManager.PlmMain.AddParameter(cmd, "LCK_MCNAME", DbType.String, Env.MachineID);
                if (bPrg == true)
                    ConnexionManager.PlmMain.AddParameter(cmd, "LCK_PRG", DbType.String, LCK_PRG);
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
            }
            catch 
            {
                return false;
            }

            // True when the delete ran without error, whether or not any row matched.
            return true;
        }

        public static bool DeleteLockRange(int[] bradavanLCK_ID)
        {
            // An empty array returns false without touching the database; a null array throws.
            if (bradavanLCK_ID.Length > 0)
            {
                // The ids are integers written into the text with commas between them: [4, 9]
                // gives "DELETE FROM LOCK WHERE LOCK.LCK_ID IN ( SELECT LCK_ID FROM [LOCK] WHERE
                // LCK_ID IN (4,9))", the second closing parenthesis ending the outer IN list.
                string sSQL = "SELECT LCK_ID FROM [LOCK] WHERE LCK_ID IN (";
                for (int i = 0, loopTo = bradavanLCK_ID.Length - 1; i <= loopTo; i++)
                {
                    if (i != 0)
                        sSQL += ",";
                    sSQL += bradavanLCK_ID[i].ToString();
                }

                sSQL += "))";
                DbCommand cmd;
                string deleteSql = "";
                deleteSql += "DELETE " + Environment.NewLine;
                deleteSql += "FROM LOCK      " + Environment.NewLine;
                deleteSql += "WHERE LOCK.LCK_ID IN      " + Environment.NewLine;
                deleteSql += "(      " + sSQL + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(deleteSql);
                try
                {
                    // The affected row count must equal the array length, so a missing id or a
                    // repeated one, such as [4, 4] which deletes one row, raises
                    // SP_LOCK_DELETE_RANGE_01.
                    if (ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false) != bradavanLCK_ID.Length)
                    {
                        throw new Exception("SP_LOCK_DELETE_RANGE_01");
                    }
                    else
                    {
                        return true;
                    }
                }
                catch 
                {
                    // Every exception from the try block, including the count mismatch above, is
                    // replaced by a new exception with the same message, so callers see only
                    // SP_LOCK_DELETE_RANGE_01.
                    throw new Exception("SP_LOCK_DELETE_RANGE_01");
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Effectue un teste
        /// </summary>
        /// <param name="level"></param>
        /// <param name="LEVEL1"></param>
        /// <param name="LEVEL2"></param>
        /// <param name="LEVEL3"></param>
        /// <param name="LEVEL4"></param>
        /// <returns></returns>
        public static string[,] CanInsertContractElement(ValvoNia.Base.Enums.Level level, int LEVEL1, int LEVEL2, int LEVEL3, int LEVEL4)
        {
            string sSQL = "";
            // The five T-SQL variables start as NULL, and only the SET lines below give them
            // values; any left NULL select locks whose matching column is also NULL.
            sSQL = sSQL + "DECLARE" + Environment.NewLine;
            sSQL = sSQL + "@LCK_CNT_ID AS INT," + Environment.NewLine;
            sSQL = sSQL + "@LCK_COM_ID AS INT," + Environment.NewLine;
            sSQL = sSQL + "@LCK_DWG_ID AS INT," + Environment.NewLine;
            sSQL = sSQL + "@LCK_ASS_ID AS INT," + Environment.NewLine;
            sSQL = sSQL + "@LCK_PCE_ID AS INT" + Environment.NewLine;
            // affectation des id
            if (level != ValvoNia.Base.Enums.Level.LOT)
            {
                // When Param.Contract is on, the contract id comes from LEVEL1 and each deeper
                // level adds its ancestors from LEVEL2 to LEVEL4; a level outside this switch,
                // such as CNT, sets only @LCK_CNT_ID.
                if (ValvoNia.Base.Param.Contract)
                {
                    sSQL = sSQL + "SET @LCK_CNT_ID = " + LEVEL1.ToString() + Environment.NewLine;
                    switch (level)
                    {
                        case ValvoNia.Base.Enums.Level.COM:
                            {
                                sSQL = sSQL + "SET @LCK_COM_ID = " + LEVEL2.ToString() + Environment.NewLine;
                                break;
                            }

                        case ValvoNia.Base.Enums.Level.DWG:
                            {
                                sSQL = sSQL + "SET @LCK_COM_ID = " + LEVEL2.ToString() + Environment.NewLine;
                                sSQL = sSQL + "SET @LCK_DWG_ID = " + LEVEL3.ToString() + Environment.NewLine;
                                break;
                            }

                        case ValvoNia.Base.Enums.Level.ASS:
                            {
                                sSQL = sSQL + "SET @LCK_COM_ID = " + LEVEL2.ToString() + Environment.NewLine;
                                sSQL = sSQL + "SET @LCK_DWG_ID = " + LEVEL3.ToString() + Environment.NewLine;
                                sSQL = sSQL + "SET @LCK_ASS_ID = " + LEVEL4.ToString() + Environment.NewLine;
                                break;
                            }

                        case ValvoNia.Base.Enums.Level.PCE:
                            {
                                sSQL = sSQL + "SET @LCK_COM_ID = " + LEVEL2.ToString() + Environment.NewLine;
                                sSQL = sSQL + "SET @LCK_DWG_ID = " + LEVEL3.ToString() + Environment.NewLine;
                                sSQL = sSQL + "SET @LCK_PCE_ID = " + LEVEL4.ToString() + Environment.NewLine;
                                break;
                            }
                    }
                }

                // Phase levels take contract, commitment and document from LEVEL2 to LEVEL4; a SET
                // appended here comes after any SET from the Param.Contract block, and the later
                // SET decides the value.
                if (level == ValvoNia.Base.Enums.Level.FAS || level == ValvoNia.Base.Enums.Level.JOB || level == ValvoNia.Base.Enums.Level.LAN || level == ValvoNia.Base.Enums.Level.ACP || level == ValvoNia.Base.Enums.Level.ALD || level == ValvoNia.Base.Enums.Level.ALJ || level == ValvoNia.Base.Enums.Level.AVI)
                {
                    sSQL = sSQL + "SET @LCK_CNT_ID = " + LEVEL2.ToString() + Environment.NewLine;
                    sSQL = sSQL + "SET @LCK_COM_ID = " + LEVEL3.ToString() + Environment.NewLine;
                    sSQL = sSQL + "SET @LCK_DWG_ID = " + LEVEL4.ToString() + Environment.NewLine;
                }

                // For OST the contract comes from LEVEL3; @LCK_COM_ID receives LEVEL4 and then
                // NULL, so it ends NULL.
                if (level == ValvoNia.Base.Enums.Level.OST)
                {
                    sSQL = sSQL + "SET @LCK_CNT_ID = " + LEVEL3.ToString() + Environment.NewLine;
                    sSQL = sSQL + "SET @LCK_COM_ID = " + LEVEL4.ToString() + Environment.NewLine;
                    sSQL = sSQL + "SET @LCK_COM_ID = null" + Environment.NewLine;
                }
            }

            // Each branch uses a null-aware match, column equal to the variable or both NULL: for
            // COM with Param.Contract on, LEVEL1 5 and LEVEL2 8, the Contract branch matches
            // contract 5, the Committal branch contract 5 with commitment 8, and the Document
            // branch only rows with commitment 8 and no document id.
            sSQL = sSQL + "SELECT DISTINCT CODE_EXTERNE, LCK_PRG FROM Lock" + Environment.NewLine;
            sSQL = sSQL + "WHERE LCK_TBL = 'Contract'" + Environment.NewLine;
            sSQL = sSQL + "AND (LCK_CNT_ID = @LCK_CNT_ID OR (@LCK_CNT_ID IS NULL AND LCK_CNT_ID IS NULL))" + Environment.NewLine;
            sSQL = sSQL + "UNION" + Environment.NewLine;
            sSQL = sSQL + "SELECT DISTINCT CODE_EXTERNE, LCK_PRG FROM Lock" + Environment.NewLine;
            sSQL = sSQL + "WHERE LCK_TBL = 'Committal'" + Environment.NewLine;
            sSQL = sSQL + "AND (LCK_CNT_ID = @LCK_CNT_ID OR (@LCK_CNT_ID IS NULL AND LCK_CNT_ID IS NULL))" + Environment.NewLine;
            sSQL = sSQL + "AND (LCK_COM_ID = @LCK_COM_ID OR (@LCK_COM_ID IS NULL AND LCK_COM_ID IS NULL))" + Environment.NewLine;
            sSQL = sSQL + "UNION" + Environment.NewLine;
            sSQL = sSQL + "SELECT DISTINCT CODE_EXTERNE, LCK_PRG FROM Lock" + Environment.NewLine;
            sSQL = sSQL + "WHERE LCK_TBL = 'Document'" + Environment.NewLine;
            sSQL = sSQL + "AND (LCK_CNT_ID = @LCK_CNT_ID OR (@LCK_CNT_ID IS NULL AND LCK_CNT_ID IS NULL))" + Environment.NewLine;
            sSQL = sSQL + "AND (LCK_COM_ID = @LCK_COM_ID OR (@LCK_COM_ID IS NULL AND LCK_COM_ID IS NULL))" + Environment.NewLine;
            sSQL = sSQL + "AND (LCK_DWG_ID = @LCK_DWG_ID OR (@LCK_DWG_ID IS NULL AND LCK_DWG_ID IS NULL))" + Environment.NewLine;
            // Phase levels skip the Assembly and Piece branches.
            if (!(level == ValvoNia.Base.Enums.Level.FAS || level == ValvoNia.Base.Enums.Level.JOB || level == ValvoNia.Base.Enums.Level.LAN || level == ValvoNia.Base.Enums.Level.ACP || level == ValvoNia.Base.Enums.Level.ALD || level == ValvoNia.Base.Enums.Level.ALJ || level == ValvoNia.Base.Enums.Level.AVI))
            {
                sSQL = sSQL + "UNION" + Environment.NewLine;
                sSQL = sSQL + "SELECT DISTINCT CODE_EXTERNE, LCK_PRG FROM Lock" + Environment.NewLine;
                sSQL = sSQL + "WHERE LCK_TBL = 'Assembly'" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_CNT_ID = @LCK_CNT_ID OR (@LCK_CNT_ID IS NULL AND LCK_CNT_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_COM_ID = @LCK_COM_ID OR (@LCK_COM_ID IS NULL AND LCK_COM_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_DWG_ID = @LCK_DWG_ID OR (@LCK_DWG_ID IS NULL AND LCK_DWG_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_ASS_ID = @LCK_ASS_ID OR (@LCK_ASS_ID IS NULL AND LCK_ASS_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "UNION" + Environment.NewLine;
                sSQL = sSQL + "SELECT DISTINCT CODE_EXTERNE, LCK_PRG FROM Lock" + Environment.NewLine;
                sSQL = sSQL + "WHERE LCK_TBL = 'Piece'" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_CNT_ID = @LCK_CNT_ID OR (@LCK_CNT_ID IS NULL AND LCK_CNT_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_COM_ID = @LCK_COM_ID OR (@LCK_COM_ID IS NULL AND LCK_COM_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_DWG_ID = @LCK_DWG_ID OR (@LCK_DWG_ID IS NULL AND LCK_DWG_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_ASS_ID = @LCK_ASS_ID OR (@LCK_ASS_ID IS NULL AND LCK_ASS_ID IS NULL))" + Environment.NewLine;
                sSQL = sSQL + "AND (LCK_PCE_ID = @LCK_PCE_ID OR (@LCK_PCE_ID IS NULL AND LCK_PCE_ID IS NULL))" + Environment.NewLine;
            }

            SP_DataTable tbl = null;
            System.Data.Common.DbCommand cmd;
            cmd = ConnexionManager.PlmMain.GetCommand(sSQL);
            // There is no try block here, so query errors propagate to the caller.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl, false);
            // Returns one trimmed CODE_EXTERNE and program pair per distinct row, or null when no
            // lock matches.
            if (tbl.Rows.Count != 0)
            {
                string[,] tblContrat = new string[tbl.Rows.Count, 2];
                for (int i = 0, loopTo = tbl.Rows.Count - 1; i <= loopTo; i++)
                {
                    tblContrat[i, 0] = tbl.Rows[i]["CODE_EXTERNE"].ToString().Trim();
                    tblContrat[i, 1] = tbl.Rows[i]["LCK_PRG"].ToString().Trim();
                }

                return tblContrat;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Supprime les locks inutiles dans la table lock
        /// </summary>
        public static void CleanUp()
        {
            // All statements run in a single batch on PlmMain, and errors propagate because
            // nothing is caught.
            DbCommand cmd = default;
            // SUBSTRING(LCK_TBL,1,7) takes the first seven characters, so every table name
            // beginning with _vision is removed.
            string sSQL = "DELETE FROM Lock WHERE SUBSTRING(LCK_TBL,1,7)='_vision' " + Environment.NewLine;

            // Removes locks of types 0, 3 and 5 that are more than two days old, plus any lock
            // with no add time. For example, a lock added three days lorsaza gives a DATEDIFF of 3 and
            // is removed, while one added two days lorsaza gives 2 and is kept.
            sSQL = sSQL + "DELETE FROM Lock WHERE (DATEDIFF(day, LCK_ADDTIME,GETDATE()) > 2 OR LCK_ADDTIME IS NULL) AND LCK_TYPE IN (0,3,5) " + Environment.NewLine;

            // Deletes locks for which every one of the five LEFT JOINs found no row.
            sSQL = sSQL + "DELETE FROM Lock " + Environment.NewLine;
            sSQL = sSQL + "WHERE LCK_ID in  " + Environment.NewLine;
            sSQL = sSQL + "(SELECT LCK_ID FROM LOCK  " + Environment.NewLine;

            sSQL = sSQL + "LEFT JOIN Contract CNT ON CNT.CNT_ID = Lock.LCK_CNT_ID   " + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Committal COM ON COM.COM_ID = Lock.LCK_COM_ID   " + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Document DWG ON DWG.DWG_ID = Lock.LCK_DWG_ID   " + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Assembly ASS ON ASS.ASS_ID = Lock.LCK_ASS_ID   " + Environment.NewLine;
            sSQL = sSQL + "LEFT JOIN Piece PCE ON PCE.PCE_ID = Lock.LCK_PCE_ID   " + Environment.NewLine;

            // Selects locks whose joined contract, commitment, document, assembly and piece rows
            // are all missing, so that no parent record remains for the lock. Each joined id is
            // tested for NULL.
            sSQL = sSQL + "WHERE CNT_ID IS NULL AND COM_ID IS NULL AND DWG_ID IS NULL AND ASS_ID IS NULL AND PCE_ID IS NULL " + Environment.NewLine;
            sSQL = sSQL + ")" + Environment.NewLine;
            // These three statements delete LIST rows referenced through the LIH, LIL and LIB keys
            // of type 5 lock rows still present at this point whose LCK_SPID is not listed in
            // sp_spid; they run after the Lock deletions above.
            sSQL = sSQL + "DELETE FROM LIST WHERE LIS_ID IN (SELECT LCK_LIH_KEY FROM Lock WHERE LCK_TYPE = 5 AND LCK_SPID NOT IN (SELECT id_spid FROM sp_spid) AND LCK_LIH_KEY IS NOT NULL)" + Environment.NewLine;
            sSQL = sSQL + "DELETE FROM LIST WHERE LIS_ID IN (SELECT LCK_LIL_KEY FROM Lock WHERE LCK_TYPE = 5 AND LCK_SPID NOT IN (SELECT id_spid FROM sp_spid) AND LCK_LIL_KEY IS NOT NULL)" + Environment.NewLine;
            sSQL = sSQL + "DELETE FROM LIST WHERE LIS_ID IN (SELECT LCK_LIB_KEY FROM Lock WHERE LCK_TYPE = 5 AND LCK_SPID NOT IN (SELECT id_spid FROM sp_spid) AND LCK_LIB_KEY IS NOT NULL)" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sSQL);
            // The third argument is the same false used by every other non-query call in this
            // class.
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
        }

        /// <summary>
        /// Efface tous les lock d'une machine
        /// </summary>
        public static void CleanUpAll()
        {
            // The licence lock cleanup runs first, then this class's CleanUp; an exception in the
            // first stops the second from running.
            Lock_Licence.Lock_Licence_Factory.CleanUp();
            CleanUp();
        }

        #endregion
    }
}
