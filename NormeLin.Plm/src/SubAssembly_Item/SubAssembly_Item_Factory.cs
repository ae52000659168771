/*
 * Loads and saves subassembly instance rows held in PRODASSINST. GetForPartView builds one of four
 * SELECT statements, chosen by which of the part, assembly, drawing or order IDs is not -1. Each
 * statement joins the instances up through ASS, ASSDWG, PROD_ASS, DWG, COMMANDE and PROJECT, so a
 * view can show where an item is used. GetByPreId and GetByPreIdAndInstanceNumber read the raw
 * instances of one PRE_ID. GetAll and GetForPartView leave their data adapter in one static field,
 * and Save writes a table back through whichever adapter is there at that moment.
 */
using ValvoNia.Base;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.SubAssembly_Item
{
    /// <summary>
    /// Où a été trouvé la pièce
    /// </summary>
    public static class SubAssembly_Item_Factory
    {
        #region Fonction externe requise

        /// <summary>
        /// Shared by every call in the process: GetAll and GetForPartView overwrite it, GetByPreId
        /// and GetByPreIdAndInstanceNumber leave it as it was, and Save reads it.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Loads the whole SubAssembly_Item source through PlmMain and keeps its adapter in
        /// dataAdapter, so a Save that follows writes through that adapter.
        /// </summary>
        public static SubAssembly_Item_Table GetAll()
        {
            //requete
            return new SubAssembly_Item_Table(ConnexionManager.PlmMain.GetSPAll("SubAssembly_Item", ref dataAdapter));
        }

        /// <summary>
        /// Charge les informations sur l'endroit ou a été trouvé la pièce pour les vues
        /// </summary>
        /// <param name="comId">Code Commande</param>
        /// <param name="dwgId">Code Dessin</param>
        /// <param name="assId">Code assemblage</param>
        /// <param name="pceId">Code pièce</param>
        /// <param name="fromArchive">depuis l'archive ou pas ( si true prend ArchiveConnexionManager )</param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static SubAssembly_Item_Table GetForPartView(int comId, int dwgId, int assId, int pceId, bool fromArchive = false, ConnectionFlavorBase cnxObject = null)
        {
            // A supplied connection wins and fromArchive is then ignored; only when none is given
            // does fromArchive choose the connection.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Plm(fromArchive);

            SP_DataTable preAssTable = null;

            // The branches test pceId, assId and dwgId in that order, and -1 means not given, so
            // the first set ID wins: with pceId = -1, assId = 12 and dwgId = 5 the assembly query
            // runs and dwgId filters nothing. When all three are -1, the order query on comId
            // runs.
            DbCommand cx = null;
            // Construction de la requete
            string requete = "";
            //si pce
            if (pceId != -1)
            {
                #region PieceView
                //selectionne le prmier niveau aui contient la pièce
                requete += "SELECT PROJECT.PRO_ID, PROJECT.PRO_V_ID, PROJECT.PRO_C1, " + Environment.NewLine;
                requete += "COMMANDE.COM_ID, COMMANDE.COM_C1, COMMANDE.COM_CLIENT, COMMANDE.COM_TYPE," + Environment.NewLine;
                // When revision management is on, COM_SUFFIX and later ASSDWG_INDICE are added and
                // the result has two more columns; each fragment ends with a comma, so the column
                // list stays valid either way.
                if (Param.GestionRevision)
                    requete += "COMMANDE.COM_SUFFIX, " + Environment.NewLine;
                requete += "DWG.DWG_ID DWG_ID, DWG.DWG_V_ID, DWG.DWG_C1, DWG.DWG_DESCRIPTION, DWG.DWG_PATH_PDF, DWG.DWG_PDF_DATE, DWG.DWG_QTY," + Environment.NewLine;
                requete += "ASSDWG.ASSDWG_ID, ASSDWG.ASSDWG_V_ID, ASSDWG.ASSDWG_C1," + Environment.NewLine;
                requete += "PROD_ASS.PAS_ID PROD_ID, PROD_ASS.PAS_V_ID PROD_V_ID, PROD_ASS.PAS_DESCRIPTION PROD_C1," + Environment.NewLine;
                if (Param.GestionRevision)
                    requete += "ASSDWG.ASSDWG_INDICE," + Environment.NewLine;
                requete += "ASS.ASS_ID, ASS.ASS_V_ID, ASS.ASS_C1, ASS.ASS_C2, ASS.ASS_C10" + Environment.NewLine;
                // The subquery calls PrsAssemblage with the outer row's own ASS_ID, so an instance
                // row is kept only if the part @pcid appears in what that function returns for its
                // assembly.
                requete += "FROM "
                    + "( PRODASSINST INNER JOIN ASS ON PRODASSINST.ASS_ID = ASS.ASS_ID ) "
                    + "INNER JOIN ASSDWG ON PRODASSINST.ASSINST_ASSDWG = ASSDWG.ASSDWG_ID "
                    + "INNER JOIN PROD_ASS ON PROD_ASS.PAS_ID = ASSDWG.ASSDWG_PRODASS "
                    + "INNER JOIN DWG ON ASSDWG.ASSDWG_DWG = DWG.DWG_ID "
                    + "INNER JOIN COMMANDE ON DWG.DWG_COM = COMMANDE.COM_ID "
                    + "INNER JOIN PROJECT ON COMMANDE.COM_PRO = PROJECT.PRO_ID "
                    + "WHERE PRODASSINST.ASS_ID IN "
                    + "(SELECT ASS_ID "
                    + "from PrsAssemblage(PRODASSINST.ASS_ID) "
                    + "WHERE PCE_ID = @pcid )" + Environment.NewLine;

                // The ID is bound as an Int32 parameter rather than pasted into the SQL text.
                cx = cnxObject.GetCommand(requete);
                cnxObject.AddParameter(cx, "@pcid", DbType.Int32, pceId);
                #endregion
            }
            //si assemblage
            else if (assId != -1)
            {
                #region AssemblyView
                //selectionne le prmier niveau aui contient l'assemblage
                requete += "SELECT PROJECT.PRO_ID, PROJECT.PRO_V_ID, PROJECT.PRO_C1, " + Environment.NewLine;
                requete += "COMMANDE.COM_ID, COMMANDE.COM_C1, COMMANDE.COM_CLIENT, COMMANDE.COM_TYPE," + Environment.NewLine;

                if (Param.GestionRevision)
                    requete += "COMMANDE.COM_SUFFIX, " + Environment.NewLine;

                requete += "DWG.DWG_ID DWG_ID, DWG.DWG_V_ID, DWG.DWG_C1, DWG.DWG_DESCRIPTION, DWG.DWG_PATH_PDF, DWG.DWG_PDF_DATE, DWG.DWG_QTY," + Environment.NewLine;
                requete += "ASSDWG.ASSDWG_ID, ASSDWG.ASSDWG_V_ID, ASSDWG.ASSDWG_C1," + Environment.NewLine;
                requete += "PROD_ASS.PAS_ID PROD_ID, PROD_ASS.PAS_V_ID PROD_V_ID, PROD_ASS.PAS_DESCRIPTION PROD_C1," + Environment.NewLine;
                if (Param.GestionRevision)
                    requete += "ASSDWG.ASSDWG_INDICE," + Environment.NewLine;

                requete += "ASS.ASS_ID, ASS.ASS_V_ID, ASS.ASS_C1, ASS.ASS_C2, ASS.ASS_C10" + Environment.NewLine;
                requete += "FROM "
                    + "( PRODASSINST INNER JOIN ASS ON PRODASSINST.ASS_ID = ASS.ASS_ID ) "
                    + "INNER JOIN ASSDWG ON PRODASSINST.ASSINST_ASSDWG = ASSDWG.ASSDWG_ID "
                    + "INNER JOIN PROD_ASS ON PROD_ASS.PAS_ID = ASSDWG.ASSDWG_PRODASS "
                    + "INNER JOIN DWG ON ASSDWG.ASSDWG_DWG = DWG.DWG_ID "
                    + "INNER JOIN COMMANDE ON DWG.DWG_COM = COMMANDE.COM_ID "
                    + "INNER JOIN PROJECT ON COMMANDE.COM_PRO = PROJECT.PRO_ID" + Environment.NewLine;
                // The fragment before this ends with a newline, which is the only separator
                // between PRO_ID and WHERE. The ASS_ID values to keep come from the rows of
                // vPReassemblage whose ASS_ID_N2 equals @ASSID.
                requete += "WHERE ASS.ASS_ID IN "
                    + "(SELECT ASS_ID "
                    + "from vPReassemblage WHERE ASS_ID_N2 = @ASSID)" + Environment.NewLine;

                cx = cnxObject.GetCommand(requete);
                cnxObject.AddParameter(cx, "@ASSID", DbType.Int32, assId);
                #endregion
            }
            //si dessin
            else if (dwgId != -1)
            {
                #region DwgView
                //selectionne le prmier niveau aui contient l'assemblage
                requete += "SELECT PROJECT.PRO_ID, PROJECT.PRO_V_ID, PROJECT.PRO_C1, " + Environment.NewLine;
                requete += "COMMANDE.COM_ID, COMMANDE.COM_C1, COMMANDE.COM_CLIENT, COMMANDE.COM_TYPE," + Environment.NewLine;

                if (Param.GestionRevision)
                    requete += "COMMANDE.COM_SUFFIX, " + Environment.NewLine;

                requete += "DWG.DWG_ID DWG_ID, DWG.DWG_V_ID, DWG.DWG_C1, DWG.DWG_DESCRIPTION, DWG.DWG_PATH_PDF, DWG.DWG_PDF_DATE, DWG.DWG_QTY," + Environment.NewLine;
                requete += "ASSDWG.ASSDWG_ID, ASSDWG.ASSDWG_V_ID, ASSDWG.ASSDWG_C1," + Environment.NewLine;
                requete += "PROD_ASS.PAS_ID PROD_ID, PROD_ASS.PAS_V_ID PROD_V_ID, PROD_ASS.PAS_DESCRIPTION PROD_C1," + Environment.NewLine;
                if (Param.GestionRevision)
                    requete += "ASSDWG.ASSDWG_INDICE," + Environment.NewLine;

                requete += "ASS.ASS_ID, ASS.ASS_V_ID, ASS.ASS_C1, ASS.ASS_C2, ASS.ASS_C10" + Environment.NewLine;
                // Unlike the part and assembly branches, this filter needs no subquery: only
                // instances whose drawing is @DWGID are returned.
                requete += "FROM "
                    + "( PRODASSINST INNER JOIN ASS ON PRODASSINST.ASS_ID = ASS.ASS_ID ) "
                    + "INNER JOIN ASSDWG ON PRODASSINST.ASSINST_ASSDWG = ASSDWG.ASSDWG_ID "
                    + "INNER JOIN PROD_ASS ON PROD_ASS.PAS_ID = ASSDWG.ASSDWG_PRODASS "
                    + "INNER JOIN DWG ON ASSDWG.ASSDWG_DWG = DWG.DWG_ID "
                    + "INNER JOIN COMMANDE ON DWG.DWG_COM = COMMANDE.COM_ID "
                    + "INNER JOIN PROJECT ON COMMANDE.COM_PRO = PROJECT.PRO_ID "
                    + "WHERE DWG.DWG_ID = @DWGID" + Environment.NewLine;

                cx = cnxObject.GetCommand(requete);
                cnxObject.AddParameter(cx, "@DWGID", DbType.Int32, dwgId);
                #endregion
            }
            else
            {
                #region ComView
                //selectionne le prmier niveau aui contient l'assemblage
                requete += "SELECT PROJECT.PRO_ID, PROJECT.PRO_V_ID, PROJECT.PRO_C1, " + Environment.NewLine;
                requete += "COMMANDE.COM_ID, COMMANDE.COM_C1, COMMANDE.COM_CLIENT, COMMANDE.COM_TYPE," + Environment.NewLine;
                if (Param.GestionRevision)
                    requete += "COMMANDE.COM_SUFFIX, " + Environment.NewLine;
                requete += "DWG.DWG_ID DWG_ID, DWG.DWG_V_ID, DWG.DWG_C1, DWG.DWG_DESCRIPTION, DWG.DWG_PATH_PDF, DWG.DWG_PDF_DATE, DWG.DWG_QTY," + Environment.NewLine;
                requete += "ASSDWG.ASSDWG_ID, ASSDWG.ASSDWG_V_ID, ASSDWG.ASSDWG_C1," + Environment.NewLine;
                requete += "PROD_ASS.PAS_ID PROD_ID, PROD_ASS.PAS_V_ID PROD_V_ID, PROD_ASS.PAS_DESCRIPTION PROD_C1," + Environment.NewLine;

                if (Param.GestionRevision)
                    requete += "ASSDWG.ASSDWG_INDICE," + Environment.NewLine;

                requete += "ASS.ASS_ID, ASS.ASS_V_ID, ASS.ASS_C1, ASS.ASS_C2, ASS.ASS_C10" + Environment.NewLine;
                // Fallback when pceId, assId and dwgId are all -1; comId is bound as given, with
                // no check for -1.
                requete += "FROM "
                    + "( PRODASSINST INNER JOIN ASS ON PRODASSINST.ASS_ID = ASS.ASS_ID ) "
                    + "INNER JOIN ASSDWG ON PRODASSINST.ASSINST_ASSDWG = ASSDWG.ASSDWG_ID "
                    + "INNER JOIN PROD_ASS ON PROD_ASS.PAS_ID = ASSDWG.ASSDWG_PRODASS "
                    + "INNER JOIN DWG ON ASSDWG.ASSDWG_DWG = DWG.DWG_ID "
                    + "INNER JOIN COMMANDE ON DWG.DWG_COM = COMMANDE.COM_ID "
                    + "INNER JOIN PROJECT ON COMMANDE.COM_PRO = PROJECT.PRO_ID "
                    + "WHERE COM_ID = @COMID" + Environment.NewLine;

                cx = cnxObject.GetCommand(requete);
                cnxObject.AddParameter(cx, "@COMID", DbType.Int32, comId);
                #endregion
            }
            //executer
            SubAssembly_Item_Table myRetour;
            // Only execution and table creation are guarded; an error while building the command
            // above reaches the caller.
            try
            {
                // Replaces the shared adapter with the one built for this SELECT, so a later
                // Save(table) writes through the adapter of this view query.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cx, ref preAssTable);
                //creer le tableau
                myRetour = new SubAssembly_Item_Table(preAssTable);
                // Only dwgId and assId are recorded on the result; comId and pceId are not kept on
                // the table.
                myRetour.DwgId = dwgId;
                myRetour.AssId = assId;
            }
            catch (Exception ex)
            {
                // Failures are logged and turned into a null return, so callers must test the
                // result for null.
                Log.WriteLog(ex, "Error GetFound", "", false);
                myRetour = null;
            }

            return myRetour;
        }


        /// <summary>
        /// Récupère le SubAssembly_Item_Table en fonction de pre_id
        /// </summary>
        /// <param name="preId"></param>
        /// <returns></returns>
        public static SubAssembly_Item_Table GetByPreId(int preId)
        {
            string commandStr = "";

            // The columns are aliased to the names the row classes read, such as PREASSI_ID,
            // PRE_ID and PREASSI_MAT, so the SubAssembly_Item_Row properties find them.
            commandStr += "SELECT PRODASSINST.PRODASSINST_ID PREASSI_ID," + Environment.NewLine;
            commandStr += "PRODASSINST.PRODASSINST_PRE_ID PRE_ID," + Environment.NewLine;
            commandStr += "PRODASSINST.ASS_ID," + Environment.NewLine;
            commandStr += "PRODASSINST.ASSINST_MATRICE PREASSI_MAT," + Environment.NewLine;
            commandStr += "PRODASSINST.ASSINST_ASSDWG," + Environment.NewLine;
            commandStr += "PRE_PLANE" + Environment.NewLine;
            commandStr += "FROM PRODASSINST" + Environment.NewLine;
            commandStr += "WHERE PRODASSINST.PRODASSINST_PRE_ID = @Pre_ID" + Environment.NewLine;

            // Uses PlmMain only; this lookup has no archive option.
            DbCommand cx = ConnexionManager.PlmMain.GetCommand(commandStr);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddParameter(cx, "@Pre_ID", DbType.Int32, preId);
            // The adapter returned here is discarded, so the shared dataAdapter keeps whatever an
            // earlier GetAll or GetForPartView stored.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cx, ref dt);

            return new SubAssembly_Item_Table(dt);
        }

        /// <summary>
        /// Récupère le SubAssembly_Item_Table en fonction de pre_id avec instance number
        /// Instance number - Nombre d'occurrence du sous ensemble
        /// </summary>
        /// <param name="preId"></param>
        /// <returns></returns>
        public static SubAssembly_Item_Table GetByPreIdAndInstanceNumber(int preId)
        {
            string commandStr = "";

            commandStr += "SELECT PRODASSINST.PRODASSINST_ID PREASSI_ID," + Environment.NewLine;
            commandStr += "	PRODASSINST.PRODASSINST_PRE_ID PRE_ID," + Environment.NewLine;
            commandStr += "PRODASSINST.ASS_ID," + Environment.NewLine;
            commandStr += "PRODASSINST.ASSINST_MATRICE PREASSI_MAT," + Environment.NewLine;
            commandStr += "PRODASSINST.ASSINST_ASSDWG," + Environment.NewLine;
            // PRE_NOMBRE from the joined PRE row comes back as INSTANCE_NUMBER, which
            // SubAssembly_Item_Row.INSTANCE_NUMBER reads when the column exists.
            commandStr += "PRE_PLANE, PRE_NOMBRE INSTANCE_NUMBER" + Environment.NewLine;
            // The inner join drops any instance whose PRODASSINST_PRE_ID has no PRE row, so this
            // can return fewer rows than GetByPreId for the same ID.
            commandStr += "FROM PRODASSINST INNER JOIN PRE ON PRODASSINST.PRODASSINST_PRE_ID = PRE.PRE_ID" + Environment.NewLine;
            commandStr += "WHERE PRODASSINST.PRODASSINST_PRE_ID = @Pre_ID" + Environment.NewLine;

            DbCommand cx = ConnexionManager.PlmMain.GetCommand(commandStr);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddParameter(cx, "@Pre_ID", DbType.Int32, preId);
            // As in GetByPreId, the returned adapter is not kept.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cx, ref dt);

            return new SubAssembly_Item_Table(dt);
        }

        /// <summary>
        /// Writes the table's changes through the shared adapter; until GetAll or GetForPartView
        /// has run, the field is still null.
        /// </summary>
        public static void Save(SubAssembly_Item_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, table);
        }

        #endregion
    }
}
