/*
 * Loads, deletes, counts and saves the process rows attached to parts. GetAll, the deletes, the
 * count and the empty table address PARTPBP. GetByPceId, GetByComId and GetById run one shared
 * SELECT over BSC_PROCESS, enriched through left joins, and differ only in their WHERE clause. All
 * loads except GetByPceId store their data adapter in the one static field, and Save writes back
 * through whatever adapter that field holds at the time.
 */
using System;
using NormeLin;
using System.Security;

namespace NormeLin.Plm.PartPbProcess
{
    public static class PartPbProcess_Factory
    {
        //------------------------------------------------------------
        private static System.Data.Common.DbDataAdapter daPartPbProcess;
        //------------------------------------------------------------
        public static PartPbProcess_Table GetAll()
        {
            SP_DataTable dt = ConnexionManager.PlmMain.GetSPAll("PARTPBP", ref daPartPbProcess);
            return new PartPbProcess_Table(dt);
        }

        /// <summary>
        /// Permet de retourner les processus pour une pièce donnée.
        /// </summary>
        public static PartPbProcess_Table GetByPceId(int pceId)
        {
            // Left outer joins keep every BSC_PROCESS row even when no type, macro, break or BTY
            // row matches; the missing columns then come back null. A process whose PBT_ORD
            // matches several BSC_MACRO rows appears once per macro. BSC_BTY is reached through
            // BSC_PBT.BTY_ID, so without a BSC_PBT match BTY_COD is null too.
            const string commandText = @"
                SELECT BSC_PROCESS.PBT_ORD,
                       PCE_ID,
                       PBP_MSG,
                       BSC_PROCESS.PBP_DAT,
                       USR_ID,
                       BSC_PBT.PBT_TYPE,
                       BSC_PROCESS.PBP_TYP,
                       BSC_PBT.PBT_NAM,
                       BSC_PBT.PBT_UCLASS,
                       BSC_PBT.PRIORITY,
                       BSC_PBT.USE_PROD_PROFILE,
                       BSC_BRK.BRP_ID,
                       BSC_PBT.BRK_SIDE,
                       BSC_BRK.BRP_NAM,
                       BSC_MACRO.MACRO_NAME,                       
                       BSC_MACRO.MACRO_BREAK_SIDE,
                       BSC_MACRO.MACRO_POSITION,
                       BSC_BTY.BTY_COD,
                       BSC_PROCESS.PBP_HASHCODE,
                       BSC_PROCESS.PBP_CODE,

                 CASE             
                     WHEN BSC_PROCESS.PBP_TMP IS NULL THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 0 THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 1 THEN BSC_PBT.TMP_SEC
                     WHEN BSC_PROCESS.PBP_TMP = 2 THEN BSC_PBT.TMP_LASER
                     WHEN BSC_PROCESS.PBP_TMP = 3 THEN BSC_PBT.TMP_PLASMA
                     ELSE 0
                 END AS PBT_TMP,                 
                 CASE             
                     WHEN BSC_PROCESS.PBP_TMP IS NULL THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 0 THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 1 THEN BSC_PBT.TMP_SEC
                     WHEN BSC_PROCESS.PBP_TMP = 2 THEN BSC_PBT.TMP_LASER
                     WHEN BSC_PROCESS.PBP_TMP = 3 THEN BSC_PBT.TMP_PLASMA
                     ELSE 0
                 END AS PTY_ID
                FROM
                (
                   (
                       BSC_PROCESS
                       LEFT OUTER JOIN BSC_PBT ON
                       (
                          BSC_PROCESS.PBT_ORD = BSC_PBT.PBT_ORD
                       )
                       )
                   LEFT OUTER JOIN BSC_MACRO ON
                   (
                      BSC_PROCESS.PBT_ORD = BSC_MACRO.PBT_ORD
                   )
                   )
                LEFT OUTER JOIN BSC_BRK ON
                (
                   BSC_PROCESS.BRP_ID = BSC_BRK.BRP_ID
                )
                LEFT OUTER JOIN BSC_BTY ON
                (
                   BSC_PBT.BTY_ID = BSC_BTY.BTY_ID
                )
                WHERE PCE_ID = :ID";

            // The part id is bound as an Int32 parameter under the name ID, matching :ID in the
            // text, rather than spliced into the SQL.
            var dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "ID", System.Data.DbType.Int32, pceId);
            SP_DataTable dt = null;
            // The adapter this call returns is discarded, unlike in GetByComId and GetById.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);
            return new PartPbProcess_Table(dt);
        }

        /// <summary>
        /// Returns the processes of every part whose PART row has the given com_id, using the same
        /// column list and joins as GetByPceId.
        /// </summary>
        public static PartPbProcess_Table GetByComId(int comId)
        {
            try
            {
                // PBT_TMP and PTY_ID use the same CASE on PBP_TMP. The value 1 picks TMP_SEC, 2
                // picks TMP_LASER and 3 picks TMP_PLASMA, while null, 0 or any other value gives
                // 0. For example, PBP_TMP = 2 sets both columns to the joined BSC_PBT.TMP_LASER,
                // which is null when no BSC_PBT row matched.
                const string commandText = @"
                SELECT BSC_PROCESS.PBT_ORD,
                       PCE_ID,
                       PBP_MSG,
                       BSC_PROCESS.PBP_DAT,
                       USR_ID,
                       BSC_PBT.PBT_TYPE,
                       BSC_PROCESS.PBP_TYP,
                       BSC_PBT.PBT_NAM,
                       BSC_PBT.PBT_UCLASS,
                       BSC_PBT.PRIORITY,
                       BSC_PBT.USE_PROD_PROFILE,
                       BSC_BRK.BRP_ID,
                       BSC_PBT.BRK_SIDE,
                       BSC_BRK.BRP_NAM,
                       BSC_MACRO.MACRO_NAME,                       
                       BSC_MACRO.MACRO_BREAK_SIDE,
                       BSC_MACRO.MACRO_POSITION,
                       BSC_BTY.BTY_COD,
                       BSC_PROCESS.PBP_HASHCODE,
                       BSC_PROCESS.PBP_CODE,

                 CASE             
                     WHEN BSC_PROCESS.PBP_TMP IS NULL THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 0 THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 1 THEN BSC_PBT.TMP_SEC
                     WHEN BSC_PROCESS.PBP_TMP = 2 THEN BSC_PBT.TMP_LASER
                     WHEN BSC_PROCESS.PBP_TMP = 3 THEN BSC_PBT.TMP_PLASMA
                     ELSE 0
                 END AS PBT_TMP,                 
                 CASE             
                     WHEN BSC_PROCESS.PBP_TMP IS NULL THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 0 THEN 0
                     WHEN BSC_PROCESS.PBP_TMP = 1 THEN BSC_PBT.TMP_SEC
                     WHEN BSC_PROCESS.PBP_TMP = 2 THEN BSC_PBT.TMP_LASER
                     WHEN BSC_PROCESS.PBP_TMP = 3 THEN BSC_PBT.TMP_PLASMA
                     ELSE 0
                 END AS PTY_ID
                FROM
                (
                   (
                       BSC_PROCESS
                       LEFT OUTER JOIN BSC_PBT ON
                       (
                          BSC_PROCESS.PBT_ORD = BSC_PBT.PBT_ORD
                       )
                       )
                   LEFT OUTER JOIN BSC_MACRO ON
                   (
                      BSC_PROCESS.PBT_ORD = BSC_MACRO.PBT_ORD
                   )
                   )
                LEFT OUTER JOIN BSC_BRK ON
                (
                   BSC_PROCESS.BRP_ID = BSC_BRK.BRP_ID
                )
                LEFT OUTER JOIN BSC_BTY ON
                (
                   BSC_PBT.BTY_ID = BSC_BTY.BTY_ID
                )
                WHERE PCE_ID in (select PCE_ID from PART where com_id =:ID)";

                var dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddIntParameter(dbCommand, "ID", comId);
                SP_DataTable dt = null;
                // Keeping this adapter makes a following Save write through the command loaded
                // here.
                daPartPbProcess = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);
                return new PartPbProcess_Table(dt);
            }
            catch
            {
                // Any failure in the load or the table build is rethrown to the caller.
                throw;
            }
        }


        //------------------------------------------------------------
        public static void DeleteById(int pceId)
        {
            // Removes every PARTPBP row whose PCE_ID equals the argument, so all processes of that
            // part go at once.
            ConnexionManager.PlmMain.DeleteById("PARTPBP", "PCE_ID", pceId);
        }

        //------------------------------------------------------------
        public static void DeleteAll()
        {
            // Clears PARTPBP entirely; no filter is applied.
            ConnexionManager.PlmMain.DeleteAll("PARTPBP");
        }

        //------------------------------------------------------------
        public static int NbEnregistrement()
        {
            // Row count of PARTPBP as reported by the connection manager, without loading rows.
            return ConnexionManager.PlmMain.GetRowCount("PARTPBP");
        }

        //------------------------------------------------------------
        public static void Save(PartPbProcess_Table tblPartPbProcess)
        {
            // Fails or writes elsewhere unless a load has first set daPartPbProcess to an adapter
            // for the rows in tblPartPbProcess.
            ConnexionManager.PlmMain.SaveTable(daPartPbProcess, tblPartPbProcess);
        }

        //------------------------------------------------------------
        public static PartPbProcess_Table GetEmptyTable()
        {
            // Yields the PARTPBP structure with no rows and stores its adapter, so rows added to
            // the result can be saved through Save.
            SP_DataTable dt = ConnexionManager.PlmMain.GetEmptyDataTable("PARTPBP", ref daPartPbProcess);
            return new PartPbProcess_Table(dt);
        }

        /// <summary>
        /// Retourne les classes des processus liées aux paramètres. Les arguments servent à fournir des conditions supplémentaires pour retourner des processus spécifiques.
        /// Si les valeurs sont à -1 alors aucuns critère n'est pris en compte.
        /// Aussi gère la notion de processus par défaut dans le standard ('mad').
        /// </summary>
        /// <param name="pceId">Contient l'identifiant technique du composant pour lequel la classe de processus est à retourner. Il ne peut pas contenir la valeur -1.</param>
        /// <param name="pbpTyp">Le type du processus à retourner. Si pbpTyp = -1 alors les processus par défaut dans le standard et lié à 'mad' ne sont pas retournées.</param>
        /// <returns>La liste des classes de processus liés aux arguments spécifiés.</returns>
        public static PartPbProcess_Table GetById(int pceId, int pbpTyp = -1)
        {
            try
            {
                // Same SELECT as the other two queries, built by concatenation so that the type
                // filter can be appended conditionally.
                string commandText = String.Empty;

                commandText += "SELECT BSC_PROCESS.PBT_ORD, " + System.Environment.NewLine;
                commandText += "PCE_ID, PBP_MSG, BSC_PROCESS.PBP_DAT, USR_ID, BSC_PBT.PBT_TYPE, BSC_PROCESS.PBP_TYP, " + System.Environment.NewLine;
                commandText += "BSC_PBT.PBT_NAM, BSC_PBT.PBT_UCLASS, BSC_PBT.PRIORITY, BSC_PBT.USE_PROD_PROFILE, BSC_BRK.BRP_ID, BSC_PBT.BRK_SIDE, " + System.Environment.NewLine;
                commandText += "BSC_BRK.BRP_NAM, BSC_MACRO.MACRO_NAME, BSC_MACRO.MACRO_BREAK_SIDE, BSC_MACRO.MACRO_POSITION, BSC_BTY.BTY_COD,                 " + System.Environment.NewLine;
                commandText += "BSC_PROCESS.PBP_HASHCODE, BSC_PROCESS.PBP_CODE, " + System.Environment.NewLine;
                commandText += "CASE             " + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP IS NULL THEN 0" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 0 THEN 0" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 1 THEN BSC_PBT.TMP_SEC" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 2 THEN BSC_PBT.TMP_LASER" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 3 THEN BSC_PBT.TMP_PLASMA" + System.Environment.NewLine;
                commandText += "    ELSE 0" + System.Environment.NewLine;
                commandText += "END AS PBT_TMP," + System.Environment.NewLine;
                commandText += "CASE             " + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP IS NULL THEN 0" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 0 THEN 0" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 1 THEN BSC_PBT.TMP_SEC" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 2 THEN BSC_PBT.TMP_LASER" + System.Environment.NewLine;
                commandText += "    WHEN BSC_PROCESS.PBP_TMP = 3 THEN BSC_PBT.TMP_PLASMA" + System.Environment.NewLine;
                commandText += "    ELSE 0" + System.Environment.NewLine;
                commandText += "END AS PTY_ID" + System.Environment.NewLine;
                commandText += "FROM((BSC_PROCESS LEFT OUTER JOIN BSC_PBT ON" + System.Environment.NewLine;
                commandText += "(BSC_PROCESS.PBT_ORD = BSC_PBT.PBT_ORD))" + System.Environment.NewLine;
                commandText += "LEFT OUTER JOIN BSC_MACRO ON" + System.Environment.NewLine;
                commandText += "(BSC_PROCESS.PBT_ORD = BSC_MACRO.PBT_ORD))" + System.Environment.NewLine;
                commandText += "LEFT OUTER JOIN BSC_BRK ON" + System.Environment.NewLine;
                commandText += "(BSC_PROCESS.BRP_ID = BSC_BRK.BRP_ID)" + System.Environment.NewLine;
                commandText += "LEFT OUTER JOIN BSC_BTY ON" + System.Environment.NewLine;
                commandText += "(BSC_PBT.BTY_ID = BSC_BTY.BTY_ID)" + System.Environment.NewLine;
                commandText += "WHERE PCE_ID = :ID" + System.Environment.NewLine;

                // -1 means no type filter. GetById(12) filters only on PCE_ID = 12, while
                // GetById(12, 1) also requires PBP_TYP = 1.
                if (pbpTyp != -1)
                {
                    commandText += "AND PBP_TYP = :TYP" + System.Environment.NewLine;
                }

                var dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddIntParameter(dbCommand, "ID", pceId);
                // Must test the same condition as the text above; a :TYP in the SQL without a
                // bound parameter, or the reverse, would make the command fail.
                if (pbpTyp != -1)
                {
                    ConnexionManager.PlmMain.AddIntParameter(dbCommand, "TYP", pbpTyp);
                }
                SP_DataTable dt = null;
                // Stores the adapter for a later Save; the empty catch below rethrows any failure
                // unchanged.
                daPartPbProcess = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, ref dt);

                return new PartPbProcess_Table(dt);

            }
            catch
            {
                throw;
            }

        }

    }
}
