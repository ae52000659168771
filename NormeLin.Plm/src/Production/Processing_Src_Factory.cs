/*
 * Loads processing-source rows from the database into Processing_Src_Table objects and writes them
 * back. Each loader builds a SQL string, gets a command, binds its parameters and fills the table
 * through GetSPTableEtDataAdapter. That call also returns a data adapter, which is kept in the
 * shared static field. Save pushes a table's changes through that stored adapter, so it works with
 * whichever loader ran last. A table should therefore be saved before any other loader of this
 * class runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using Jalvavel.Logic.Objects;
using ZalneBex.Enums;

namespace NormeLin.Plm.Production
{
    public static class Processing_Src_Factory
    {
        /// <summary>
        /// Shared by all loaders and by Save. Every loader call overwrites it and nothing resets
        /// it, so it always belongs to the most recent query made by any caller.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        /// <summary>
        /// A positive mefId returns full rows for the sources whose material belongs to that file.
        /// Zero or a negative value takes the second branch, which returns only PCS_ID_SRC, PCS_ID
        /// and PSS_QTY, the columns read by Processing_Src_Row. processingIds only decides which
        /// text is prefixed and whether the pair-list parameter is bound.
        /// </summary>
        public static Processing_Src_Table GetByMefId(int mefId, HashSet<System.Tuple<int, int>> processingIds = null)
        {
            SP_DataTable dt = null;
            string strSql = "";
            if (mefId > 0)
            {
                // définition des sources associé à une pgm d'usinage
                strSql = "SELECT [PCS].*";
                strSql += System.Environment.NewLine;
                // The source reaches the file through its material: PCS_MAS_ID gives the material,
                // and that material's MAS_MEF_ID is compared with the requested file id.
                strSql += "  FROM [" + PCS_ProcessingSrc.TABLE_NAME + "] as [PCS]";
                strSql += System.Environment.NewLine;
                strSql += "	  INNER JOIN [" + MAS_Material.TABLE_NAME + "] [MAS] on [PCS].[PCS_MAS_ID] = [MAS].[MAS_ID]";
                strSql += System.Environment.NewLine;
                strSql += "	  INNER JOIN [" + MEF_MecaFile.TABLE_NAME + "] [MEF] on [MEF].[MEF_ID] = [MAS].[MAS_MEF_ID]";
                strSql += System.Environment.NewLine;
                strSql += " where [MEF_ID] = @MEF_ID";
            }
            else
            {
                // si cncMode est actif on filtre également sur la source opt et sur le montage CNC uniquement présent lors d'une optimisation pour ne pas prendre les sources d'une optimisation
                if (processingIds == null || processingIds.Count < 1)
                {
                    // This block is prepended only when no processing pairs are given. The CNC
                    // value is written into the text as the literal 1 or 0 taken from the local
                    // CncMode setting, while @CNC itself is bound later from the module check.
                    strSql = "/* Debut filtre clause where pour PCS */";
                    strSql += System.Environment.NewLine;
                    strSql += "and [PCS].PCS_OPT_ID IS NOT NULL" + System.Environment.NewLine + "and @CNC = " + (Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? "1" : "0");
                    strSql += System.Environment.NewLine;
                    strSql += "/* Fin filtre clause where pour PCS */";
                    strSql += System.Environment.NewLine;
                }

                // gestion des processings qui tournent en plage : extension du cas précédent processingIds null ou 0 mais on récupère seulement les pcs_id_src des processings_ids pour pouvoir générer les fp liées
                strSql += "SELECT [PCSFP].[PCS_ID_SRC], [PCSFP].[PCS_ID], [PCSFP].[PSS_QTY]";
                strSql += System.Environment.NewLine;
                // The source table is joined to itself on PCS_ID under the alias PCSFP. Each
                // selected column therefore comes from the same source row that the filters below
                // test.
                strSql += "  FROM [" + PCS_ProcessingSrc.TABLE_NAME + "] as [PCS] inner join [" + PCS_ProcessingSrc.TABLE_NAME + "] as [PCSFP] on [PCSFP].[PCS_ID] = [PCS].[PCS_ID]";
                strSql += System.Environment.NewLine;
                strSql += "	  INNER JOIN [" + MAS_Material.TABLE_NAME + "] [MAS] on [PCS].[PCS_MAS_ID] = [MAS].[MAS_ID]";
                strSql += System.Environment.NewLine;
                strSql += "	  INNER JOIN [" + MEF_MecaFile.TABLE_NAME + "] [MEF] on [MEF].[MEF_ID] = [MAS].[MAS_MEF_ID]";
                strSql += System.Environment.NewLine;
                // The processing row gives the schedule order, and that order's SO3_MCH_ID is the
                // machine compared with MFO_CNC_ID in the where clause.
                strSql += "   INNER JOIN [" + PCS_Processing.TABLE_NAME + "] AS [PCB] ON [PCB].[PCS_ID] = [PCS].[PCS_ID]";
                strSql += System.Environment.NewLine;
                strSql += "   INNER JOIN [" + SO3_ScheduleOrder.TABLE_NAME + "] AS [SO3] ON [SO3].[SO3_ID] = [PCB].[PCB_SO3_ID]";
                strSql += System.Environment.NewLine;
                // A source is kept only if it has an optimisation id and its file has at least one
                // machining file for the scheduled machine whose MFO_MFO_ADD_CNC_SET equals @CNC.
                // When no such machining file exists, the COUNT is 0 and the row is dropped.
                strSql += " where [PCS].PCS_OPT_ID IS NOT NULL and (SELECT COUNT(*) FROM [" + MFO_MachiningFile.TABLE_NAME + "] AS [MFO] WHERE [MFO].[MFO_MEF_ID] = [MEF].[MEF_ID] AND [MFO].[MFO_CNC_ID] = [SO3].[SO3_MCH_ID] AND [MFO].[MFO_MFO_ADD_CNC_SET] = @CNC) > 0";
                strSql += System.Environment.NewLine;
            }

            // The command always comes from the Default connection, while its parameters are added
            // through the PlmMain helpers.
            DbCommand cmd = ConnexionManager.Default.GetCommand(strSql);
            if (mefId > 0)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
            }
            else
            {
                // True when the ProductionScheduling module is present, so the machining-file test
                // compares against the module flag rather than the CncMode setting.
                ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@CNC", ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling));
                ConnexionManager.PlmMain.AddParameter(cmd, "@CID_PARAM", DbType.Int32, CurrentCompany.ID);
                // The pair list is bound only when it holds at least one pair, which is the same
                // test that decided whether the prefixed filter block was added.
                if (processingIds != null && processingIds.Count > 0)
                {
                    ConnexionManager.PlmMain.AddIntIntListParameter(cmd, "@PCS_PCS_ID", processingIds);
                }
            }
            // Fills dt by reference and replaces the shared adapter, so a later Save goes through
            // this query.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Processing_Src_Table(dt);
        }

        public static Processing_Src_Table GetByObjIds(int[] objIds, int objTyp)
        {
            SP_DataTable dt = null;
            string strSql = "";
            strSql = "SELECT [PCS].*";
            strSql += System.Environment.NewLine;
            strSql += "  FROM [" + PCS_ProcessingSrc.TABLE_NAME + "] as [PCS]";
            strSql += System.Environment.NewLine;
            strSql += "     INNER JOIN [" + PSS_ProcessingSrcSlab.TABLE_NAME + "] [PSS] on [PSS].[PCS_ID] = [PCS].[PCS_ID]";
            strSql += System.Environment.NewLine;
            strSql += "WHERE [PCS].[PCS_OBJ_TYPE] = @OBJ_TYPE";
            strSql += System.Environment.NewLine;
            DbCommand cmd = ConnexionManager.Default.GetCommand(strSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@OBJ_TYPE", objTyp);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@TMP_TMO_PARAM_TABLE", objIds);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Processing_Src_Table(dt);
        }

        /// <summary>
        /// Retourne une table vide
        /// </summary>
        /// <returns></returns>
        public static Processing_Src_Table GetEmpty()
        {
            SP_DataTable dt = null;
            string strSql = "";
            // Labels the statement with the factory and the method that issued it.
            strSql += " /*Factory : Processing_Src_Factory, méthode : public static " + nameof(Processing_Src_Table) + " GetEmpty()*/";
            strSql += System.Environment.NewLine;
            #region Réponse
            /*
            * Retourner une table vides
            */
            #endregion
            strSql += "SELECT [PCS].* FROM [" + PCS_ProcessingSrc.TABLE_NAME + "] as [PCS] where 1=2";
            // The condition 1=2 is never true, so the result has the PCS column layout but no
            // rows. The adapter kept from this call lets rows added to the empty table be saved.
            DbCommand cmd = ConnexionManager.Default.GetCommand(strSql);
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Processing_Src_Table(dt);
        }

        /// <summary>
        /// Returns the sources tied to one BDL detail line in two ways. The first is the source the
        /// line references directly through BDL_PCS_ID. The second is every source recorded as
        /// BDP_PCS_ID_SRC on parent-child links where this line is the child. UNION merges both
        /// sets and removes duplicate rows, so a source reached both ways appears once.
        /// </summary>
        public static Processing_Src_Table GetProcessingSrcBdlId(int bdlId)
        {
            SP_DataTable dt = null;
            string strSql = "";
            #region Réponse
            /*
            * Renvoit la table processing src qui reference les gammes de fabrication 
            */
            #endregion

            #region Selection
            strSql = "SELECT [PCS_SC].[PCS_ID], [PCS_SC].[PCS_MAS_SCI_REAL], [PCS_SC].[PCS_TOL_SCI_REAL], [PCS_SC].[PCS_MOT_SCI_REAL], [PCS_SC].[TMP_TMO_ID], [PCS_SC].[PCS_OPT_ID], [PCS_SC].[PCS_IS_SURQUALITE], [PCS_SC].[PCS_IDENTOK], ";
            strSql += System.Environment.NewLine;
            strSql += "[PCS_SC].[PCS_ID_MAS], [PCS_SC].[PCS_DATE], [PCS_SC].[PCS_VALID], [PCS_SC].[PCS_NFAB], [PCS_SC].[PCS_FORCE], [PCS_SC].[PCS_ORDERTOOLCONTROL], [PCS_SC].[PCS_NESTTYPE], ";
            strSql += System.Environment.NewLine;
            strSql += "[PCS_SC].[PCS_NB_PREAD], [PCS_SC].[PCS_TIME], [PCS_SC].[PCS_FIRSTCODEDCOMPUTING], [PCS_SC].[PCS_SURQUALITY], [PCS_SC].[PCS_IS_ONEARRAYPERORDER]";
            strSql += System.Environment.NewLine;
            strSql += " FROM [" + PCS_ProcessingSrc.TABLE_NAME + "] as [PCS_SC] ";
            strSql += System.Environment.NewLine;
            strSql += "INNER JOIN [" + BDL_BL_Detail.TABLE_NAME + "] as [BDP] ON [PCS_SC].[PCS_ID] = [BDP].[BDL_PCS_ID] ";
            strSql += System.Environment.NewLine;
            strSql += "WHERE [BDP].[BDL_ID] = @BDL_ID ";
            strSql += System.Environment.NewLine;
            strSql += "UNION";
            strSql += System.Environment.NewLine;
            strSql += "SELECT [PCS_SCC].[PCS_ID], [PCS_SCC].[PCS_MAS_SCI_REAL], [PCS_SCC].[PCS_TOL_SCI_REAL], [PCS_SCC].[PCS_MOT_SCI_REAL], [PCS_SCC].[TMP_TMO_ID], [PCS_SCC].[PCS_OPT_ID], [PCS_SCC].[PCS_IS_SURQUALITE], [PCS_SCC].[PCS_IDENTOK], ";
            strSql += System.Environment.NewLine;
            strSql += "[PCS_SCC].[PCS_ID_MAS], [PCS_SCC].[PCS_DATE], [PCS_SCC].[PCS_VALID], [PCS_SCC].[PCS_NFAB], [PCS_SCC].[PCS_FORCE], [PCS_SCC].[PCS_ORDERTOOLCONTROL], [PCS_SCC].[PCS_NESTTYPE], ";
            strSql += System.Environment.NewLine;
            strSql += "[PCS_SCC].[PCS_NB_PREAD], [PCS_SCC].[PCS_TIME], [PCS_SCC].[PCS_FIRSTCODEDCOMPUTING], [PCS_SCC].[PCS_SURQUALITY], [PCS_SCC].[PCS_IS_ONEARRAYPERORDER]";
            strSql += System.Environment.NewLine;
            strSql += "FROM [" + PCS_ProcessingSrc.TABLE_NAME + "] [PCS_SCC]";
            strSql += System.Environment.NewLine;
            // The subquery collects source ids from the links. The outer select reads the same
            // column list as the first half, because UNION needs matching columns.
            strSql += "WHERE [PCS_SCC].[PCS_ID] IN (";
            strSql += System.Environment.NewLine;
            strSql += "SELECT [PCS].[PCS_ID]";
            strSql += System.Environment.NewLine;
            strSql += "FROM [" + BDL_BL_Detail.TABLE_NAME + "] as [BDP]";
            strSql += System.Environment.NewLine;
            strSql += "INNER JOIN [" + BDP_BL_ParentChild.TABLE_NAME + "] BDC ON [BDP].[BDL_ID] = [BDC].[BDP_BDL_ID_CHILD]";
            strSql += System.Environment.NewLine;
            strSql += "INNER JOIN [" + PCS_ProcessingSrc.TABLE_NAME + "] PCS ON [BDC].[BDP_PCS_ID_SRC] = [PCS].[PCS_ID]";
            strSql += System.Environment.NewLine;
            strSql += "WHERE [BDP].[BDL_ID] = @BDL_ID";
            strSql += System.Environment.NewLine;
            strSql += ")";
            #endregion
            // Unlike the other loaders, this one uses PlmMain for the command and the fill as well
            // as for the parameter.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@BDL_ID", DbType.Int32, bdlId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return new Processing_Src_Table(dt);
        }
        /// <summary>
        /// Sauvegarde
        /// </summary>
        public static void Save(Processing_Src_Table tblProcessingSrc)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProcessingSrc);
        }
    }
}
