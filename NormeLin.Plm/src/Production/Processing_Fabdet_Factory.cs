/*
 * Reads production detail lines from the database into Processing_Fabdet_Table objects or plain
 * DataTables, and writes changes to such a table back. Each loader builds a SQL text, gets a
 * DbCommand from ConnexionManager, binds its parameters and fills a table through
 * GetSPTableEtDataAdapter. GetEmpty, GetByMefId, GetByObjIds, GetProcessingFabdetBdlId and
 * GetBySupplierTool keep the adapter from that fill in the static dataAdapter field, and Save uses
 * it for its normal path. So a table saved that way should come from the most recent call to one
 * of those loaders. Save's fast path does not use the adapter: it sends batched DELETE and INSERT
 * text on the saving connection and then accepts the table's changes.
 * CommandQueryDeleteAllProcessingFabdetForMef only builds a DELETE command and leaves running it
 * to the caller.
 */
namespace NormeLin.Plm.Production
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System.Text;

    using ValvoNia.Base;
    using ValvoNia.Base.Module;

    /// <summary>
    /// Every member is static, so dataAdapter is the only state, and every caller in the process
    /// shares it.
    /// </summary>
    public static class Processing_Fabdet_Factory
    {
        /// <summary>
        /// Null until the first load by one of the five loaders that assign it. Each later
        /// assignment replaces it, and nothing in this class clears it back to null. Save reads it
        /// only when the table's FastSvg flag is false.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Create empty table
        /// </summary>
        public static Processing_Fabdet_Table GetEmpty()
        {
            // The predicate 1 = 0 matches no row, so the result carries the columns of
            // PRODUCTION.FABDET but zero rows. Callers get an empty table with the right schema to
            // fill with new rows.
            string command = "SELECT * from PRODUCTION.FABDET where 1 = 0";
            // GetEmpty, GetByMefId and GetByObjIds build their commands on
            // ConnexionManager.Default. The later methods use ConnexionManager.PlmMain, and Save
            // always saves through PlmMain.
            DbCommand dbCommand = ConnexionManager.Default.GetCommand(command);
            SP_DataTable spTable = null;
            // The adapter built over this SELECT * becomes the one Save uses on its normal path.
            // The out table is the one wrapped below.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCommand, out spTable);
            return new Processing_Fabdet_Table(spTable);
        }

        /// <summary>
        ///     Retrieve detail lines from a feedback.
        /// </summary>
        /// <param name="mefId">
        ///     Feedback id.
        /// </param>
        public static Processing_Fabdet_Table GetByMefId(int mefId)
        {
            // Any mefId of zero or below switches to the second query, which ignores mefId and
            // filters by workshop link and company instead. For example, GetByMefId(0) and
            // GetByMefId(-5) both take the else branch, while GetByMefId(15) filters on MEF_ID =
            // 15.
            var linkOnWorkshop = mefId <= 0;
            SP_DataTable dt = null;

            string command = "";
            if (!linkOnWorkshop)
            {
                // REV_STAT is listed on its own and again through VFP.*, so the result holds that
                // column twice. The view names in both branches have no PRODUCTION. prefix, so SQL
                // Server resolves them through the connection's default schema.
                command = "SELECT VFP.REV_STAT," + System.Environment.NewLine;
                command += "VFP.* " + System.Environment.NewLine;
                command += "FROM VUE_PROCESSING_FABDET VFP " + System.Environment.NewLine;
                command += "WHERE VFP.MEF_ID = @MEF_ID" + System.Environment.NewLine;
                // MEF_ID is fixed by the WHERE clause, so in practice the rows come back in
                // PCF_ORD order.
                command += " ORDER BY VFP.MEF_ID,VFP.PCF_ORD" + System.Environment.NewLine;
            }
            else
            {
                command = "SELECT VFPW.REV_STAT," + System.Environment.NewLine;
                command += "VFPW.*" + System.Environment.NewLine;
                // The source view is chosen by the CncMode setting, read at call time. Both views
                // must expose REV_STAT, LINK_ON_WORKSHOP and SCH_CPY_ID, or this branch fails.
                // This branch has no ORDER BY, so row order is whatever the server returns.
                command += $"FROM {(Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? "VUE_PRODUCTION_FABDET_COMPLETE" : "VUE_PROCESSING_FABDET_W_RESHAP_LENGTHS_OBJTV")} VFPW" + System.Environment.NewLine;
                command += "WHERE (VFPW.LINK_ON_WORKSHOP = @LINK_ON_WORKSHOP" + System.Environment.NewLine;
                command += "    AND VFPW.SCH_CPY_ID = @CPY_ID)" + System.Environment.NewLine;
            }

            // The command text is complete before any parameter is added. The parameters below
            // must carry the names used by the @ markers in whichever branch built the text.
            DbCommand dbCommand = ConnexionManager.Default.GetCommand(command);

            // This repeats the test used while building the text, so the parameters bound always
            // match the markers that are present: MEF_ID alone, or LINK_ON_WORKSHOP together with
            // CPY_ID.
            if (!linkOnWorkshop)
            {
                ConnexionManager.PlmMain.AddParameter(dbCommand, "MEF_ID", DbType.Int32, mefId);
            }
            else
            {
                // The value compared with LINK_ON_WORKSHOP is whether ModuleManager reports the
                // ProductionScheduling feature. The same mefId can therefore return different rows
                // on installations with different modules.
                ConnexionManager.PlmMain.AddBooleanParameter(dbCommand, "LINK_ON_WORKSHOP", ModuleManager.Manager.HaveModule(Features.ProductionScheduling));
                // The company comes from CurrentCompany at call time, not from the caller, so this
                // branch always reads lines for the current company.
                ConnexionManager.PlmMain.AddParameter(dbCommand, "CPY_ID", DbType.Int32, CurrentCompany.ID);
            }

            // This replaces whatever adapter an earlier load left in dataAdapter.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCommand, out dt);
            return new Processing_Fabdet_Table(dt);
        }

        /// <summary>
        ///     Retrieve detail lines from list of object id.
        /// </summary>
        /// <param name="objIds">
        ///     Object ids.
        /// </param>
        /// <param name="objTyp">
        ///     Object type.
        /// </param>
        public static Processing_Fabdet_Table GetByObjIds(int[] objIds, int objTyp)
        {
            string command = "";
            // The column list is explicit and is read straight from the PRODUCTION.FABDET table
            // rather than a view. The returned table, and the adapter stored below, only know
            // these columns.
            command += "select FAB_ID" + "," + "PCS_ID" + "," + "LMF_ID" + "," + "MEF_ID" + "," + "PCF_QTY" + "," + "PCF_RMRK" + "," + "ACH_ID" + "," + "FABDET_MODELVIEWUID" + System.Environment.NewLine;
            command += ",OBJ_TYP" + "," + System.Environment.NewLine;
            command += "PCF_OBJ_ID" + "," + System.Environment.NewLine;
            command += "ML_CODE, ML_DES, ML_DES_CLIEN, ML_NOM, T_WIDTH, FAM_ORDRE, ALL_BEAMS" + "," + System.Environment.NewLine;
            command += "PCF_CNC_ORD" + System.Environment.NewLine;
            command += "from PRODUCTION.FABDET" + System.Environment.NewLine;
            // Rows must match both the object type and one of the object ids. There is no ORDER
            // BY, so row order is not fixed.
            command += "where OBJ_TYP = @OBJ_TYP" + System.Environment.NewLine;
            // The single @PCF_OBJ_ID marker stands for the whole id list. AddIntListParameter,
            // called below with the objIds array, is what supplies the values for this IN list.
            command += "and PCF_OBJ_ID in (@PCF_OBJ_ID)" + System.Environment.NewLine;

            var dbCommand = ConnexionManager.Default.GetCommand(command);
            ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "PCF_OBJ_ID", objIds);
            ConnexionManager.PlmMain.AddIntParameter(dbCommand, "OBJ_TYP", objTyp);
            SP_DataTable dt = null;
            // The adapter from this fill, built over the explicit column list, becomes the one
            // Save uses on its normal path.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(dbCommand, out dt);
            return new Processing_Fabdet_Table(dt);
        }


        /// <summary>
        /// Return processing fabdet for a processing fabrication.
        /// </summary>
        /// <param name="bdlId">
        /// The id of the processing fabrication.
        /// </param>
        public static Processing_Fabdet_Table GetProcessingFabdetBdlId(int bdlId)
        {
            // The query has two layers. The inner SELECT DISTINCT, aliased PVT, joins the view to
            // the update and link tables. The outer SELECT picks and reshapes PVT's columns. Any
            // column named in the outer list must also appear in the inner list, so adding a
            // column means adding it to both.
            string command = string.Empty;
            // The outer layer turns MEF_DATE into text with CONVERT style 103, which gives
            // dd/mm/yyyy, so the returned MEF_DATE column is a string, not a date.
            // CUT_POSITIONS_CNT is counted per row by a correlated subquery over
            // PROCESSING_FABDET_CUT_POSITION with the same PCF_ID. For example, a line with three
            // cut positions gets 3, and one with none gets 0.
            command += "SELECT PVT.FABDET_MODELVIEWUID," + "PVT.SP_RALID," + "PVT.SP_ID," + "PVT.PCF_ID," + "PVT.WKP_ID," + "PVT.PCS_ID," + "PVT.MEF_ID," + "PVT.MEF_NUM," + "PVT.POF_ID," + "PVT.COMPLETE," + "PVT.POF_CODE," + "PVT.POF_DES," + "PVT.POF_DES_CLIENT," + "PVT.SCH_CPY_ID," + "PVT.CL_CODE," + "PVT.CL_REF," + "CONVERT(varchar(20), PVT.MEF_DATE, 103) AS MEF_DATE," + "PVT.PJ_NUM," + "PVT.PJ_ID," + "PVT.PJ_ALL_WKP," + "PVT.MEF_IS_FAV," + "PVT.SUBCONTRACTING," + "PVT.ABSENCE," + "PVT.SUBCONTRACTING_TYPE," + "PVT.MEF_CPY_ID," + "PVT.MEF_SCH_PP_ID," + "PVT.MEF_SCH_STP_ID," + "PVT.MEF_SCH_STD_ID," + "PVT.MEF_MAC_CN_PROGAM," + "PVT.MEF_MAC_CN_INPUT_FORMAT_FILE," + "PVT.MEF_COMMENT_MODEL," + "PVT.MEF_ACH_ID," + "PVT.MEF_CUST_CLIENT_NAME," + "PVT.MEF_MAC_POS_ID," + "PVT.MEF_SCH_OTH_ID," + "PVT.MEF_MAC_COM_ID," + "PVT.MEF_MAC_OEM_DESIGN," + "PVT.MEF_MAC_OEM_BATCH," + "PVT.MEF_MANAGE_BATCH," + "PVT.MEF_MAC_POS_PIECE_NUMBER," + "PVT.MEF_SCH_STP_ID," + "PVT.MEF_MAC_DU_ID," + "PVT.MEF_EPS_ID," + "PVT.FABDET_CUTTING_PROG" + "," + "PVT.PCF_SBLEVEL_ID" + "," + "PVT.PCF_SBLEVEL_CODE" + "," + "PVT.PCF_SBLEVEL_RMRK" + "," + "PVT.PCF_ORD" + "," + "PVT.PCF_PCS_CATEG" + "," + "PVT.PCF_REAL_LENGTH" + "," + "PVT.PCF_MTR_LENGTH" + "," + "PVT.PCF_EXPLOIT_LENGTH" + "," + "PVT.PCF_CU_LENGTH" + "," + "PVT.PCF_NB_CUTS" + "," + "PVT.PCF_TRASH" + "," + "PVT.PCF_HEIGHT" + "," + "PVT.PCF_WIDTH" + "," + "PVT.PCF_THICK" + "," + "PVT.PCF_SPECIES" + "," + "PVT.PCF_DESIGN" + "," + "PVT.PCF_ABS_ID" + "," + "PVT.PCF_CODE" + "," + "PVT.PCF_TITLE" + "," + "PVT.PCF_START_DATE" + "," + "PVT.PCF_END_DATE" + "," + "PVT.PCF_QTY" + "," + "PVT.PCF_QTY_MADE" + "," + "PVT.LMF_ID" + "," + "PVT.PCF_PIECES" + "," + "PVT.REM_PCF_ID" + "," + "PVT.REM_LIN_ID" + "," + "PVT.MODCF_ID" + "," + "PVT.PCF_INDICE" + "," + "PVT.TD_ID" + "," + "PVT.TD_CODE" + "," + "PVT.TD_DESC" + "," + "PVT.ALL_BEAMS" + "," + "PVT.ACH_ID" + "," + "PVT.ACH_REF" + "," + "PVT.ROOM_CODE" + "," + "PVT.ROOM_DESC" + "," + "PVT.ML_NOM" + "," + "PVT.ML_DES" + "," + "PVT.ML_DES_CLIEN" + "," + "PVT.ML_CODE" + "," + "PVT.FAM_ORDRE" + "," + "PVT.FAB_ORD" + "," + "PVT.T_ID" + "," + "PVT.T_CODE" + "," + "PVT.T_COMMENT" + "," + "PVT.T_WIDTH" + "," + "PVT.PCF_COMPTAB_AT_STAGE" + "," + "PVT.MEF_STAT" + "," + "PVT.REV_STAT" + "," + "PVT.W_VALUE" + "," + "PVT.PCF_SP_MPRR" + "," + "PVT.HABI_DES" + "," + "PVT.SP_MPRR" + "," + "PVT.STACK" + "," + "PVT.HABILLAGE" + "," + "PVT.PCF_SCH_SUP_ID" + "," + "PVT.PIECE" + "," + "PVT.STANDARD_LENGTH" + "," + "PVT.LOT_CODE" + "," + "PVT.LOT_DES" + "," + "PVT.MAC_COD" + "," + "PVT.NUMERO" + "," + "PVT.LONGUEUR_EB" + "," + "PVT.COMMANDE_CU" + "," + "PVT.CLIENT_FINAL" + "," + "PVT.METREL" + "," + "PVT.QTY_ORD" + "," + "PVT.UNIT" + "," + "PVT.W_FACE" + "," + "PVT.W_CHANT" + "," + "PVT.IncludedInBundle" + "," + "PVT.PCF_USER_ID" + "," + "PVT.PCF_ENABLED" + "," + "PVT.MEF_RMRK" + "," + "PVT.POF_RMRK" + "," + "PVT.PCF_CNC_ORD" + "," + "ISNULL ((SELECT COUNT(1) FROM PRODUCTION.PROCESSING_FABDET_CUT_POSITION WHERE PRODUCTION.PROCESSING_FABDET_CUT_POSITION.PCF_ID=PVT.PCF_ID),0) AS CUT_POSITIONS_CNT" + "," + "PVT.PCF_ADDITIONAL_DATA" + "," +
                       "PVT.PCF_TOTAL_MPRRB," +
                       "PVT.PCF_TOTAL_MPRRH," +
                       "PVT.PCF_MODPARAM_PROD_RESHAP_CODE" + "," +
                       "PVT.CT" + "," +
                       "PVT.CT_CLIENT" + Environment.NewLine;
            command += "FROM" + System.Environment.NewLine;
            // DISTINCT compares the whole inner column list. It removes rows only when every
            // column is equal, so two joined matches that differ in, say, PCF_CNC_ORD still give
            // two rows.
            command += "(SELECT DISTINCT" + System.Environment.NewLine;
            command += "VFAD.FABDET_MODELVIEWUID," + System.Environment.NewLine;
            command += "VFAD.SP_RALID," + System.Environment.NewLine;
            command += "VFAD.SP_ID," + System.Environment.NewLine;
            command += "VFAD.PCF_ID," + System.Environment.NewLine;
            command += "VFAD.WKP_ID," + System.Environment.NewLine;
            command += "VFAD.PCS_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_NUM," + System.Environment.NewLine;
            command += "VFAD.POF_ID," + System.Environment.NewLine;
            command += "VFAD.COMPLETE," + System.Environment.NewLine;
            command += "VFAD.POF_CODE," + System.Environment.NewLine;
            command += "VFAD.POF_DES," + System.Environment.NewLine;
            command += "VFAD.POF_DES_CLIENT," + System.Environment.NewLine;
            command += "VFAD.SCH_CPY_ID," + System.Environment.NewLine;
            command += "VFAD.CL_CODE," + System.Environment.NewLine;
            command += "VFAD.CL_REF," + System.Environment.NewLine;
            // MEF_DATE is kept as its raw value inside the derived table. The text conversion
            // happens only in the outer select.
            command += "VFAD.MEF_DATE," + System.Environment.NewLine;
            command += "VFAD.PJ_NUM," + System.Environment.NewLine;
            command += "VFAD.PJ_ID," + System.Environment.NewLine;
            command += "VFAD.PJ_ALL_WKP," + System.Environment.NewLine;
            command += "VFAD.MEF_IS_FAV," + System.Environment.NewLine;
            command += "VFAD.SUBCONTRACTING," + System.Environment.NewLine;
            command += "VFAD.ABSENCE," + System.Environment.NewLine;
            command += "VFAD.SUBCONTRACTING_TYPE," + System.Environment.NewLine;
            command += "VFAD.FABDET_CUTTING_PROG" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_SBLEVEL_ID" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_SBLEVEL_CODE" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_SBLEVEL_RMRK" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_ORD" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_PCS_CATEG" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_REAL_LENGTH" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_MTR_LENGTH" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_EXPLOIT_LENGTH" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_CU_LENGTH" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_NB_CUTS" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_TRASH" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_HEIGHT" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_WIDTH" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_THICK" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_SPECIES" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_DESIGN" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_ABS_ID," + System.Environment.NewLine;
            command += "VFAD.PCF_CODE," + System.Environment.NewLine;
            command += "VFAD.PCF_TITLE," + System.Environment.NewLine;
            command += "VFAD.PCF_START_DATE," + System.Environment.NewLine;
            command += "VFAD.PCF_END_DATE," + System.Environment.NewLine;
            command += "VFAD.PCF_QTY," + System.Environment.NewLine;
            command += "VFAD.PCF_QTY_MADE," + System.Environment.NewLine;
            command += "VFAD.LMF_ID," + System.Environment.NewLine;
            command += "VFAD.PCF_PIECES," + System.Environment.NewLine;
            command += "VFAD.REM_PCF_ID," + System.Environment.NewLine;
            command += "VFAD.REM_LIN_ID," + System.Environment.NewLine;
            command += "VFAD.MODCF_ID," + System.Environment.NewLine;
            command += "VFAD.PCF_INDICE," + System.Environment.NewLine;
            command += "VFAD.TD_ID," + System.Environment.NewLine;
            command += "VFAD.TD_CODE," + System.Environment.NewLine;
            command += "VFAD.TD_DESC," + System.Environment.NewLine;
            command += "VFAD.ALL_BEAMS," + System.Environment.NewLine;
            command += "VFAD.ACH_ID," + System.Environment.NewLine;
            command += "VFAD.ACH_REF," + System.Environment.NewLine;
            command += "VFAD.ROOM_CODE," + System.Environment.NewLine;
            command += "VFAD.ROOM_DESC" + "," + System.Environment.NewLine;
            command += "VFAD.ML_NOM," + System.Environment.NewLine;
            command += "VFAD.ML_DES," + System.Environment.NewLine;
            command += "VFAD.ML_DES_CLIEN," + System.Environment.NewLine;
            command += "VFAD.ML_CODE," + System.Environment.NewLine;
            command += "VFAD.FAM_ORDRE," + System.Environment.NewLine;
            command += "VFAD.FAB_ORD," + System.Environment.NewLine;
            command += "VFAD.T_ID," + System.Environment.NewLine;
            command += "VFAD.T_CODE," + System.Environment.NewLine;
            command += "VFAD.T_COMMENT," + System.Environment.NewLine;
            command += "VFAD.T_WIDTH" + "," + System.Environment.NewLine;
            command += "VFAD.PCF_COMPTAB_AT_STAGE" + "," + System.Environment.NewLine;
            command += "VFAD.MEF_STAT," + System.Environment.NewLine;
            command += "VFAD.REV_STAT," + System.Environment.NewLine;
            command += "VFAD.W_VALUE," + System.Environment.NewLine;
            command += "VFAD.PCF_SP_MPRR," + System.Environment.NewLine;
            command += "VFAD.HABI_DES," + System.Environment.NewLine;
            command += "VFAD.SP_MPRR," + System.Environment.NewLine;
            command += "VFAD.STACK," + System.Environment.NewLine;
            command += "VFAD.HABILLAGE," + System.Environment.NewLine;
            command += "VFAD.PCF_SCH_SUP_ID," + System.Environment.NewLine;
            command += "VFAD.PIECE," + System.Environment.NewLine;
            command += "VFAD.STANDARD_LENGTH," + System.Environment.NewLine;
            command += "VFAD.LOT_CODE," + System.Environment.NewLine;
            command += "VFAD.LOT_DES," + System.Environment.NewLine;
            command += "VFAD.MAC_COD," + System.Environment.NewLine;
            command += "VFAD.NUMERO," + System.Environment.NewLine;
            command += "VFAD.LONGUEUR_EB," + System.Environment.NewLine;
            command += "VFAD.COMMANDE_CU," + System.Environment.NewLine;
            command += "VFAD.CLIENT_FINAL," + System.Environment.NewLine;
            command += "VFAD.METREL," + System.Environment.NewLine;
            command += "VFAD.QTY_ORD," + System.Environment.NewLine;
            command += "VFAD.UNIT," + System.Environment.NewLine;
            command += "VFAD.W_FACE," + System.Environment.NewLine;
            command += "VFAD.W_CHANT," + System.Environment.NewLine;
            command += "VFAD.IncludedInBundle," + System.Environment.NewLine;
            command += "VFAD.PCF_USER_ID," + System.Environment.NewLine;
            command += "VFAD.PCF_ENABLED," + System.Environment.NewLine;
            // These three columns come from the joined tables rather than from the view. When the
            // matching LEFT JOIN finds nothing, they are NULL while the view row is kept.
            command += "UMEF.MEF_RMRK," + System.Environment.NewLine;
            command += "UPOF.POF_RMRK," + System.Environment.NewLine;
            command += "PFABDO.PCF_CNC_ORD," + System.Environment.NewLine;

            command += "VFAD.MEF_MAC_CN_PROGAM," + System.Environment.NewLine;
            command += "VFAD.MEF_MAC_CN_INPUT_FORMAT_FILE," + System.Environment.NewLine;
            command += "VFAD.MEF_COMMENT_MODEL," + System.Environment.NewLine;
            command += "VFAD.MEF_ACH_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_CUST_CLIENT_NAME," + System.Environment.NewLine;
            command += "VFAD.MEF_MAC_POS_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_SCH_OTH_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_MAC_COM_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_MAC_OEM_DESIGN," + System.Environment.NewLine;
            command += "VFAD.MEF_MAC_OEM_BATCH," + System.Environment.NewLine;
            command += "VFAD.MEF_MANAGE_BATCH," + System.Environment.NewLine;
            command += "VFAD.MEF_MAC_POS_PIECE_NUMBER," + System.Environment.NewLine;
            command += "VFAD.MEF_SCH_STP_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_MAC_DU_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_EPS_ID," + System.Environment.NewLine;
            command += "VFAD.MEF_SCH_PP_ID," + System.Environment.NewLine;
            command += "VFAD.PCF_ADDITIONAL_DATA," + System.Environment.NewLine;
            command += "VFAD.MEF_CPY_ID," + System.Environment.NewLine;
            command += "VFAD.PCF_TOTAL_MPRRB," + System.Environment.NewLine;
            command += "VFAD.PCF_TOTAL_MPRRH," + System.Environment.NewLine;
            command += "VFAD.PCF_MODPARAM_PROD_RESHAP_CODE," + System.Environment.NewLine;
            command += "VFAD.MEF_SCH_STD_ID" + "," + System.Environment.NewLine;
            command += "VFAD.CT" + "," + System.Environment.NewLine;
            command += "VFAD.CT_CLIENT" + Environment.NewLine;
            command += "FROM PRODUCTION.VUE_PROCESSING_FABDET_W_RESHAP_LENGTHS_OBJTV VFAD" + System.Environment.NewLine;
            // A header update row is joined on the same MEF_ID and the same line number PCF_ORD,
            // with UD_TYPE 0. Lines without such a row keep a NULL MEF_RMRK.
            command += "LEFT JOIN PRODUCTION.UPDATE_MEFHEAD UMEF" + System.Environment.NewLine;
            command += "ON (UMEF.UD_ID = VFAD.MEF_ID" + System.Environment.NewLine;
            command += "AND UMEF.UD_LIN = VFAD.PCF_ORD" + System.Environment.NewLine;
            command += "AND UMEF.UD_TYPE = 0)" + System.Environment.NewLine;
            // Same matching rule as the join above, keyed on POF_ID instead of MEF_ID, which
            // supplies POF_RMRK.
            command += "LEFT JOIN PRODUCTION.UPDATE_POFHEAD UPOF" + System.Environment.NewLine;
            command += "ON (UPOF.UD_ID = VFAD.POF_ID" + System.Environment.NewLine;
            command += "AND UPOF.UD_LIN = VFAD.PCF_ORD" + System.Environment.NewLine;
            command += "AND UPOF.UD_TYPE = 0)" + System.Environment.NewLine;
            // The brackets make LINK_INFABDO inner-join PROCESSING_FABDET_DOUBLE first, under the
            // inner ON. Only that combined result is left-joined to VFAD. A link row therefore
            // contributes PCF_CNC_ORD only if it has a PFABDO partner meeting both the PCF_DO_TYPE
            // and LMF_ID conditions, and a VFAD row without one is still kept.
            command += "LEFT JOIN (PRODUCTION.LINK_INFABDO LIFABDO" + System.Environment.NewLine;
            command += "INNER JOIN PRODUCTION.PROCESSING_FABDET_DOUBLE PFABDO" + System.Environment.NewLine;
            command += "ON (LIFABDO.PCF_ID = PFABDO.PCF_ID" + System.Environment.NewLine;
            command += "AND LIFABDO.PCF_DO_TYPE = 0" + System.Environment.NewLine;
            command += "AND PFABDO.LMF_ID = 2))" + System.Environment.NewLine;
            command += "ON (LIFABDO.MEF_ID = VFAD.MEF_ID" + System.Environment.NewLine;
            command += "AND LIFABDO.PCF_ORD = VFAD.PCF_ORD)" + System.Environment.NewLine;
            // The subquery gathers every FAB_ID of the fabrications carrying @BDL_ID. A bdlId with
            // no fabrications yields a table with the full column set and no rows.
            command += "WHERE VFAD.FAB_ID IN" + System.Environment.NewLine;
            command += "(SELECT FAB_ID" + System.Environment.NewLine;
            command += "FROM PRODUCTION.PROCESSING_FABRICATION" + System.Environment.NewLine;
            command += "WHERE BDL_ID = @BDL_ID))" + System.Environment.NewLine;
            command += "PVT" + System.Environment.NewLine;
            // The ordering is applied to the outer query, because SQL Server does not allow ORDER
            // BY inside a derived table without TOP.
            command += "ORDER BY PVT.MEF_ID,PVT.FAB_ORD" + System.Environment.NewLine;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(command);
            // This parameter name includes the @ prefix, while other calls in this class pass
            // names without it.
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@BDL_ID", DbType.Int32, bdlId);

            SP_DataTable dt = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dt);
            return new Processing_Fabdet_Table(dt);
        }



        /// <summary>
        /// Returns lines whose available-wood record belongs to company cpyId. The select list
        /// mirrors the column shape of the other loaders but fills several columns with constants
        /// instead of stored data.
        /// </summary>
        public static Processing_Fabdet_Table GetBySupplierTool(int cpyId)
        {
            // SP_RALID, WKP_ID, PJ_ID, PJ_NUM, PJ_ALL_WKP, SP_MPRR and PCF_CNC_ORD are literal
            // NULLs. COMPLETE and PCF_QTY_MADE are literal 0. SP_ID and SCH_CPY_ID both repeat
            // MEF_ID. The WHERE clause tests columns of UMEF, UPOF and SV, and a comparison with
            // NULL is never true. So despite the LEFT JOINs, a row is kept only when all three
            // joins find a match whose type ids equal the MODCFHEAD TYP_ID and whose CPY_ID equals
            // @CPY_ID. The SV join uses MEF_PREV_VALID_ID when it is set and falls back to MEF_ID
            // otherwise.
            var command = "" +
                "select VF.REV_STAT," + Environment.NewLine +
                "    VF.FABDET_MODELVIEWUID," + Environment.NewLine +
                "    null SP_RALID, VF.MEF_ID SP_ID, VF.PCF_ID, null WKP_ID, VF.PCS_ID, VF.MEF_ID, VF.MEF_NUM, 0 COMPLETE, VF.POF_ID, VF.POF_CODE, VF.POF_DES, VF.POF_DES_CLIENT, null PJ_ID, null PJ_NUM, null PJ_ALL_WKP, VF.MEF_IS_FAV, VF.MEF_CPY_ID, VF.MEF_ID SCH_CPY_ID, VF.SUBCONTRACTING, VF.ABSENCE, VF.SUBCONTRACTING_TYPE, VF.CL_CODE, VF.CL_REF, VF.MEF_DATE," + Environment.NewLine +
                "    VF.FABDET_CUTTING_PROG, VF.PCF_SBLEVEL_ID, VF.PCF_SBLEVEL_CODE, VF.PCF_SBLEVEL_RMRK, VF.PCF_ORD, VF.PCF_PCS_CATEG, VF.PCF_REAL_LENGTH, VF.PCF_MTR_LENGTH, VF.PCF_EXPLOIT_LENGTH, VF.PCF_CU_LENGTH, VF.PCF_NB_CUTS, " +
                "    VF.PCF_TRASH, VF.PCF_HEIGHT, VF.PCF_WIDTH, VF.PCF_THICK, VF.PCF_SPECIES, VF.PCF_DESIGN, VF.PCF_ABS_ID, VF.PCF_CODE, VF.PCF_TITLE, VF.PCF_START_DATE, VF.PCF_END_DATE, VF.PCF_QTY, 0 AS PCF_QTY_MADE, VF.LMF_ID, VF.PCF_PIECES, VF.REM_PCF_ID, VF.REM_LIN_ID, VF.MODCF_ID, VF.PCF_INDICE, VF.TD_ID, VF.TD_CODE, VF.TD_DESC, VF.ALL_BEAMS, VF.ACH_ID, VF.ROOM_CODE, VF.ROOM_DESC, VF.ML_NOM, VF.ML_DES, VF.ML_DES_CLIEN, VF.ML_CODE, VF.FAM_ORDRE, VF.FAB_ORD, VF.T_ID, VF.T_CODE, VF.T_COMMENT, VF.T_WIDTH, VF.PCF_COMPTAB_AT_STAGE, VF.MEF_STAT, VF.REV_STAT, VF.W_VALUE, VF.PCF_SP_MPRR, VF.HABI_DES, null SP_MPRR, VF.STACK, VF.HABILLAGE, VF.PCF_SCH_SUP_ID, VF.PIECE, VF.STANDARD_LENGTH, VF.LOT_CODE, VF.LOT_DES, VF.MAC_COD, VF.NUMERO, VF.LONGUEUR_EB, VF.COMMANDE_CU, VF.CLIENT_FINAL, VF.METREL, VF.QTY_ORD, VF.UNIT, VF.W_FACE, VF.W_CHANT, VF.IncludedInBundle," + Environment.NewLine +
                "    VF.PCF_USER_ID," + Environment.NewLine +
                "    VF.PCF_ENABLED," + Environment.NewLine +
                "    UMEF.MEF_RMRK," + Environment.NewLine +
                "    UPOF.POF_RMRK," + Environment.NewLine +
                "    null PCF_CNC_ORD," + Environment.NewLine +
                "    isnull ((SELECT COUNT(1) FROM PRODUCTION.PROCESSING_FABDET_CUT_POSITION WHERE PRODUCTION.PROCESSING_FABDET_CUT_POSITION.PCF_ID=VF.PCF_ID),0) AS CUT_POSITIONS_CNT," + Environment.NewLine +
                "    VF.PCF_ADDITIONAL_DATA," + Environment.NewLine +
                "    VF.PCF_TOTAL_MPRRB," + Environment.NewLine +
                "    VF.PCF_TOTAL_MPRRH," + Environment.NewLine +
                "    VF.PCF_MODPARAM_PROD_RESHAP_CODE" + Environment.NewLine +
                "    ,VF.MEF_MAC_CN_PROGAM," + Environment.NewLine +
                "    VF.MEF_MAC_CN_INPUT_FORMAT_FILE," + Environment.NewLine +
                "    VF.MEF_COMMENT_MODEL," + Environment.NewLine +
                "    VF.MEF_ACH_ID," + Environment.NewLine +
                "    VF.MEF_CUST_CLIENT_NAME," + Environment.NewLine +
                "    VF.MEF_MAC_POS_ID," + Environment.NewLine +
                "    VF.MEF_SCH_OTH_ID," + Environment.NewLine +
                "    VF.MEF_MAC_COM_ID," + Environment.NewLine +
                "    VF.MEF_MAC_OEM_DESIGN," + Environment.NewLine +
                "    VF.MEF_MAC_OEM_BATCH," + Environment.NewLine +
                "    VF.MEF_MANAGE_BATCH," + Environment.NewLine +
                "    VF.MEF_MAC_POS_PIECE_NUMBER," + Environment.NewLine +
                "    VF.MEF_SCH_STP_ID," + Environment.NewLine +
                "    VF.MEF_MAC_DU_ID," + Environment.NewLine +
                "    VF.MEF_EPS_ID," + Environment.NewLine +
                "    VF.MEF_SCH_PP_ID," + Environment.NewLine +
                "    VF.MEF_MAC_POS_PIECE_NUMBER" + Environment.NewLine +
                "from PRODUCTION.VUE_FABDET_MPRR_RESHAP_INFOS VF" + Environment.NewLine +
                "LEFT JOIN PRODUCTION.UPDATE_MEFHEAD UMEF" + Environment.NewLine +
                "    ON (UMEF.UD_ID = VF.MEF_ID" + Environment.NewLine +
                "    AND UMEF.UD_LIN =VF.PCF_ORD" + Environment.NewLine +
                "    AND UMEF.UD_TYPE = 0)" + Environment.NewLine +
                "LEFT JOIN PRODUCTION.UPDATE_POFHEAD UPOF" + Environment.NewLine +
                "    ON (UPOF.UD_ID = VF.POF_ID" + Environment.NewLine +
                "    AND UPOF.UD_LIN=VF.PCF_ORD" + Environment.NewLine +
                "    AND UPOF.UD_TYPE = 0)" + Environment.NewLine +
                "LEFT JOIN PRODUCTION.LINK_INFABDO LIFABDO" + Environment.NewLine +
                "    INNER JOIN PRODUCTION.PROCESSING_FABDET_DOUBLE PFABDO" + Environment.NewLine +
                "    ON (LIFABDO.PCF_ID = PFABDO.PCF_ID" + Environment.NewLine +
                "        AND LIFABDO.PCF_DO_TYPE = 0" + Environment.NewLine +
                "        AND PFABDO.LMF_ID = 2)" + Environment.NewLine +
                "    ON (LIFABDO.MEF_ID = VF.MEF_ID" + Environment.NewLine +
                "    AND LIFABDO.PCF_ORD = VF.PCF_ORD)" + Environment.NewLine +
                "left join PRODUCTION.SAVAILABLE_WOOD SV on SV.MEF_ID = isnull(VF.MEF_PREV_VALID_ID, VF.MEF_ID)" + Environment.NewLine +
                "WHERE UMEF.UD_TYP_ID=(Select TYP_ID from PRODUCTION.MODCFHEAD where MODCF_ID = VF.MODCF_ID) and UPOF.UD_TYP_ID=(Select TYP_ID from PRODUCTION.MODCFHEAD where MODCF_ID = VF.MODCF_ID)" + Environment.NewLine +
                "       and SV.CPY_ID = @CPY_ID";

            var dbCommand = ConnexionManager.PlmMain.GetCommand(command);

            // @CPY_ID is compared with SV.CPY_ID, the company of the joined available-wood row,
            // not with a company column of the view.
            ConnexionManager.PlmMain.AddIntParameter(dbCommand, "@CPY_ID", cpyId);

            SP_DataTable dt = null;
            // This loader also replaces dataAdapter, so its table can be saved through Save's
            // normal path.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dt);
            return new Processing_Fabdet_Table(dt);
        }


        /// <summary>
        /// Returns a plain DataTable and does not touch dataAdapter, so Save's normal path does not
        /// fit a table loaded here. The mefNumList values are compared with VF.MEF_ID, and only
        /// lines whose SCH_CPY_ID equals cpyId are kept.
        /// </summary>
        public static DataTable GetForBrinolorFeedbackImport(int cpyId, IEnumerable<int> mefNumList)
        {
            // Unlike the supplier-tool query, this one takes PCF_QTY_MADE, ACH_REF, MEF_RMRK,
            // POF_RMRK and PCF_CNC_ORD straight from the view, with no joins. It also adds
            // PCF_SCH_OTH_ID. SP_RALID, WKP_ID and the PJ columns are still literal NULLs.
            var command =
                "select VF.REV_STAT," + Environment.NewLine +
                "    VF.FABDET_MODELVIEWUID," + Environment.NewLine +
                "    null SP_RALID, VF.MEF_ID SP_ID, VF.PCF_ID, null WKP_ID, VF.PCS_ID, VF.MEF_ID, VF.MEF_NUM, 0 COMPLETE, VF.POF_ID, VF.POF_CODE, VF.POF_DES, VF.POF_DES_CLIENT, null PJ_ID, null PJ_NUM, null PJ_ALL_WKP, VF.MEF_IS_FAV, VF.SCH_CPY_ID, VF.MEF_CPY_ID, VF.MEF_ID SCH_CPY_ID, VF.SUBCONTRACTING, VF.ABSENCE, VF.SUBCONTRACTING_TYPE, VF.CL_CODE, VF.CL_REF, VF.MEF_DATE," + Environment.NewLine +
                "    VF.FABDET_CUTTING_PROG, VF.PCF_SBLEVEL_ID, VF.PCF_SBLEVEL_CODE, VF.PCF_SBLEVEL_RMRK, VF.PCF_ORD, VF.PCF_PCS_CATEG, VF.PCF_REAL_LENGTH, VF.PCF_MTR_LENGTH, VF.PCF_EXPLOIT_LENGTH, VF.PCF_CU_LENGTH, VF.PCF_NB_CUTS, " +
                "    VF.PCF_TRASH, VF.PCF_HEIGHT, VF.PCF_WIDTH, VF.PCF_THICK, VF.PCF_SPECIES, VF.PCF_DESIGN, VF.PCF_ABS_ID, VF.PCF_CODE, VF.PCF_TITLE, VF.PCF_START_DATE, VF.PCF_END_DATE, VF.PCF_QTY, VF.PCF_QTY_MADE, VF.LMF_ID, VF.PCF_PIECES, VF.REM_PCF_ID, VF.REM_LIN_ID, VF.MODCF_ID, VF.PCF_INDICE, VF.TD_ID, VF.TD_CODE, VF.TD_DESC, VF.ALL_BEAMS, VF.ACH_ID, VF.ACH_REF, VF.ROOM_CODE, VF.ROOM_DESC, VF.ML_NOM, VF.ML_DES, VF.ML_DES_CLIEN, VF.ML_CODE, VF.FAM_ORDRE, VF.FAB_ORD, VF.T_ID, VF.T_CODE, VF.T_COMMENT, VF.T_WIDTH, VF.PCF_COMPTAB_AT_STAGE, VF.MEF_STAT, VF.REV_STAT, VF.W_VALUE, VF.W_FACE, VF.W_CHANT, VF.PCF_SP_MPRR, VF.HABI_DES, null SP_MPRR, VF.STACK, VF.HABILLAGE, VF.PCF_SCH_SUP_ID, VF.PIECE, VF.STANDARD_LENGTH, VF.LOT_CODE, VF.LOT_DES, VF.MAC_COD, VF.NUMERO, VF.LONGUEUR_EB, VF.COMMANDE_CU, VF.CLIENT_FINAL, VF.METREL, VF.QTY_ORD, VF.UNIT," + Environment.NewLine +
                "    VF.PCF_SCH_OTH_ID," + Environment.NewLine +
                "    VF.MEF_RMRK," + Environment.NewLine +
                "    VF.POF_RMRK," + Environment.NewLine +
                "    VF.PCF_CNC_ORD," + Environment.NewLine +
                "    VF.PCF_USER_ID" + Environment.NewLine +
                "from PRODUCTION.VUE_FABDET_MPRR_RESHAP_INFOS VF" + Environment.NewLine +
                "WHERE VF.MEF_ID IN (@MEF_NUM) AND VF.SCH_CPY_ID=@CPY_ID" + Environment.NewLine;

            var dbCommand = ConnexionManager.PlmMain.GetCommand(command);
            // The single @MEF_NUM marker in the IN clause receives the whole list through
            // AddIntListParameter.
            ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "MEF_NUM", mefNumList);
            ConnexionManager.PlmMain.AddIntParameter(dbCommand, "CPY_ID", cpyId);

            // The adapter built by this call is discarded. Only the filled table is returned.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out var dt);
            return dt;
        }

        public static DataTable GetForProcessingList(int[] pcsId)
        {
            SP_DataTable dt = null;
            var command = string.Empty;

            // The two branches build the same select list and differ only in the WHERE line, so
            // any column change has to be made in both.
            if (pcsId != null && pcsId.Length > 0)
            {
                command += "select VF.REV_STAT," + Environment.NewLine;
                command += "    VF.FABDET_MODELVIEWUID," + Environment.NewLine;
                command += "    null SP_RALID, VF.MEF_ID SP_ID, VF.PCF_ID, null WKP_ID, VF.PCS_ID, VF.MEF_ID, VF.MEF_NUM, 0 COMPLETE, VF.POF_ID, VF.POF_CODE, VF.POF_DES, VF.POF_DES_CLIENT, null PJ_ID, null PJ_NUM, null PJ_ALL_WKP, VF.MEF_IS_FAV, VF.MEF_CPY_ID, VF.MEF_ID SCH_CPY_ID, VF.SUBCONTRACTING, VF.ABSENCE, VF.SUBCONTRACTING_TYPE, VF.CL_CODE, VF.CL_REF, VF.MEF_DATE," + Environment.NewLine;
                command += "    VF.FABDET_CUTTING_PROG, VF.PCF_SBLEVEL_ID, VF.PCF_SBLEVEL_CODE, VF.PCF_SBLEVEL_RMRK, VF.PCF_ORD, VF.PCF_PCS_CATEG, VF.PCF_REAL_LENGTH, VF.PCF_MTR_LENGTH, VF.PCF_EXPLOIT_LENGTH, VF.PCF_CU_LENGTH, VF.PCF_NB_CUTS, " + Environment.NewLine;
                // COMPLETE and PCF_QTY_MADE are literal 0, and SP_MPRR and the PJ columns are
                // literal NULLs, as in the supplier-tool query.
                command += "    VF.PCF_TRASH, VF.PCF_HEIGHT, VF.PCF_WIDTH, VF.PCF_THICK, VF.PCF_SPECIES, VF.PCF_DESIGN, VF.PCF_ABS_ID, VF.PCF_CODE, VF.PCF_TITLE, VF.PCF_START_DATE, VF.PCF_END_DATE, VF.PCF_QTY, 0 AS PCF_QTY_MADE, VF.LMF_ID, VF.PCF_PIECES, VF.REM_PCF_ID, VF.REM_LIN_ID, VF.MODCF_ID, VF.PCF_INDICE, VF.TD_ID, VF.TD_CODE, VF.TD_DESC, VF.ALL_BEAMS, VF.ACH_ID, VF.ROOM_CODE, VF.ROOM_DESC, VF.ML_NOM, VF.ML_DES, VF.ML_DES_CLIEN, VF.ML_CODE, VF.FAM_ORDRE, VF.FAB_ORD, VF.T_ID, VF.T_CODE, VF.T_COMMENT, VF.T_WIDTH, VF.PCF_COMPTAB_AT_STAGE, VF.MEF_STAT, VF.REV_STAT, VF.W_VALUE, VF.PCF_SP_MPRR, VF.HABI_DES, null SP_MPRR, VF.STACK, VF.HABILLAGE, VF.PCF_SCH_SUP_ID, VF.PIECE, VF.STANDARD_LENGTH, VF.LOT_CODE, VF.LOT_DES, VF.MAC_COD, VF.NUMERO, VF.LONGUEUR_EB, VF.COMMANDE_CU, VF.CLIENT_FINAL, VF.METREL, VF.QTY_ORD, VF.UNIT, VF.W_FACE, VF.W_CHANT, VF.IncludedInBundle," + Environment.NewLine;
                command += "    VF.PCF_USER_ID," + Environment.NewLine;
                command += "    VF.PCF_ENABLED," + Environment.NewLine;
                command += "    VF.MEF_RMRK," + Environment.NewLine;
                command += "    VF.POF_RMRK," + Environment.NewLine;
                command += "    VF.PCF_CNC_ORD" + Environment.NewLine;
                command += "from PRODUCTION.VUE_ADDIT_DATA_CUSTO_LENGTH VF" + Environment.NewLine;
                command += "WHERE VF.PCF_ID IN (@PCF_IDS)" + Environment.NewLine;
            }
            else
            {
                command += "select VF.REV_STAT," + Environment.NewLine;
                command += "    VF.FABDET_MODELVIEWUID," + Environment.NewLine;
                command += "    null SP_RALID, VF.MEF_ID SP_ID, VF.PCF_ID, null WKP_ID, VF.PCS_ID, VF.MEF_ID, VF.MEF_NUM, 0 COMPLETE, VF.POF_ID, VF.POF_CODE, VF.POF_DES, VF.POF_DES_CLIENT, null PJ_ID, null PJ_NUM, null PJ_ALL_WKP, VF.MEF_IS_FAV, VF.MEF_CPY_ID, VF.MEF_ID SCH_CPY_ID, VF.SUBCONTRACTING, VF.ABSENCE, VF.SUBCONTRACTING_TYPE, VF.CL_CODE, VF.CL_REF, VF.MEF_DATE," + Environment.NewLine;
                command += "    VF.FABDET_CUTTING_PROG, VF.PCF_SBLEVEL_ID, VF.PCF_SBLEVEL_CODE, VF.PCF_SBLEVEL_RMRK, VF.PCF_ORD, VF.PCF_PCS_CATEG, VF.PCF_REAL_LENGTH, VF.PCF_MTR_LENGTH, VF.PCF_EXPLOIT_LENGTH, VF.PCF_CU_LENGTH, VF.PCF_NB_CUTS, " + Environment.NewLine;
                command += "    VF.PCF_TRASH, VF.PCF_HEIGHT, VF.PCF_WIDTH, VF.PCF_THICK, VF.PCF_SPECIES, VF.PCF_DESIGN, VF.PCF_ABS_ID, VF.PCF_CODE, VF.PCF_TITLE, VF.PCF_START_DATE, VF.PCF_END_DATE, VF.PCF_QTY, 0 AS PCF_QTY_MADE, VF.LMF_ID, VF.PCF_PIECES, VF.REM_PCF_ID, VF.REM_LIN_ID, VF.MODCF_ID, VF.PCF_INDICE, VF.TD_ID, VF.TD_CODE, VF.TD_DESC, VF.ALL_BEAMS, VF.ACH_ID, VF.ROOM_CODE, VF.ROOM_DESC, VF.ML_NOM, VF.ML_DES, VF.ML_DES_CLIEN, VF.ML_CODE, VF.FAM_ORDRE, VF.FAB_ORD, VF.T_ID, VF.T_CODE, VF.T_COMMENT, VF.T_WIDTH, VF.PCF_COMPTAB_AT_STAGE, VF.MEF_STAT, VF.REV_STAT, VF.W_VALUE, VF.PCF_SP_MPRR, VF.HABI_DES, null SP_MPRR, VF.STACK, VF.HABILLAGE, VF.PCF_SCH_SUP_ID, VF.PIECE, VF.STANDARD_LENGTH, VF.LOT_CODE, VF.LOT_DES, VF.MAC_COD, VF.NUMERO, VF.LONGUEUR_EB, VF.COMMANDE_CU, VF.CLIENT_FINAL, VF.METREL, VF.QTY_ORD, VF.UNIT, VF.W_FACE, VF.W_CHANT, VF.IncludedInBundle," + Environment.NewLine;
                command += "    VF.PCF_USER_ID," + Environment.NewLine;
                command += "    VF.PCF_ENABLED," + Environment.NewLine;
                command += "    VF.MEF_RMRK," + Environment.NewLine;
                command += "    VF.POF_RMRK," + Environment.NewLine;
                command += "    VF.PCF_CNC_ORD" + Environment.NewLine;
                command += "from PRODUCTION.VUE_ADDIT_DATA_CUSTO_LENGTH VF" + Environment.NewLine;
            }

            var dbCommand = ConnexionManager.PlmMain.GetCommand(command);
            // This is the same test as above, so @PCF_IDS is bound only when the text contains it.
            if (pcsId != null && pcsId.Length > 0)
            {
                ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "PCF_IDS", pcsId);
            }

            // The adapter is discarded, and dataAdapter keeps whatever an earlier loader stored.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dt);
            // PCF_CNC_ORD is always in the select list, so the lookup finds the column. Clearing
            // ReadOnly lets callers assign it in the returned rows, because ADO.NET throws
            // ReadOnlyException when a read-only DataColumn is written.
            dt.Columns["PCF_CNC_ORD"].ReadOnly = false;
            return dt;
        }

        /// <summary>
        /// Like GetForProcessingList, a null or empty pcsId reads the whole view, and otherwise the
        /// values are compared with PCF_ID. Here the view's real SP_RALID, WKP_ID, COMPLETE, PJ,
        /// PCF_QTY_MADE and SP_MPRR values are returned instead of constants.
        /// </summary>
        public static DataTable GetFeedbackAvailable(int[] pcsId)
        {
            SP_DataTable dt = null;
            var command = string.Empty;

            if (pcsId != null && pcsId.Length > 0)
            {
                command += "select VF.REV_STAT," + Environment.NewLine;
                command += "    VF.FABDET_MODELVIEWUID," + Environment.NewLine;
                command += "    VF.SP_RALID, VF.SP_ID, VF.PCF_ID, VF.WKP_ID, VF.PCS_ID, VF.MEF_ID, VF.MEF_NUM, VF.COMPLETE, VF.POF_ID, VF.POF_CODE, VF.POF_DES, VF.POF_DES_CLIENT, VF.PJ_ID, VF.PJ_NUM, VF.PJ_ALL_WKP, VF.MEF_IS_FAV, VF.MEF_CPY_ID, VF.SCH_CPY_ID, VF.SUBCONTRACTING, VF.ABSENCE, VF.SUBCONTRACTING_TYPE, VF.CL_CODE, VF.CL_REF, VF.MEF_DATE," + Environment.NewLine;
                command += "    VF.FABDET_CUTTING_PROG, VF.PCF_SBLEVEL_ID, VF.PCF_SBLEVEL_CODE, VF.PCF_SBLEVEL_RMRK, VF.PCF_ORD, VF.PCF_PCS_CATEG, VF.PCF_REAL_LENGTH, VF.PCF_MTR_LENGTH, VF.PCF_EXPLOIT_LENGTH, VF.PCF_CU_LENGTH, VF.PCF_NB_CUTS, " + Environment.NewLine;
                command += "    VF.PCF_TRASH, VF.PCF_HEIGHT, VF.PCF_WIDTH, VF.PCF_THICK, VF.PCF_SPECIES, VF.PCF_DESIGN, VF.PCF_ABS_ID, VF.PCF_CODE, VF.PCF_TITLE, VF.PCF_START_DATE, VF.PCF_END_DATE, VF.PCF_QTY, VF.PCF_QTY_MADE, VF.LMF_ID, VF.PCF_PIECES, VF.REM_PCF_ID, VF.REM_LIN_ID, VF.MODCF_ID, VF.PCF_INDICE, VF.TD_ID, VF.TD_CODE, VF.TD_DESC, VF.ALL_BEAMS, VF.ACH_ID, VF.ROOM_CODE, VF.ROOM_DESC, VF.ML_NOM, VF.ML_DES, VF.ML_DES_CLIEN, VF.ML_CODE, VF.FAM_ORDRE, VF.FAB_ORD, VF.T_ID, VF.T_CODE, VF.T_COMMENT, VF.T_WIDTH, VF.PCF_COMPTAB_AT_STAGE, VF.MEF_STAT, VF.REV_STAT, VF.W_VALUE, VF.PCF_SP_MPRR, VF.HABI_DES, VF.SP_MPRR, VF.STACK, VF.HABILLAGE, VF.PCF_SCH_SUP_ID, VF.PIECE, VF.STANDARD_LENGTH, VF.LOT_CODE, VF.LOT_DES, VF.MAC_COD, VF.NUMERO, VF.LONGUEUR_EB, VF.COMMANDE_CU, VF.CLIENT_FINAL, VF.METREL, VF.QTY_ORD, VF.UNIT, VF.W_FACE, VF.W_CHANT, VF.IncludedInBundle," + Environment.NewLine;
                command += "    VF.PCF_USER_ID," + Environment.NewLine;
                command += "    VF.PCF_ENABLED," + Environment.NewLine;
                command += "    VF.MEF_RMRK," + Environment.NewLine;
                command += "    VF.POF_RMRK," + Environment.NewLine;
                command += "    VF.PCF_CNC_ORD" + Environment.NewLine;
                // Param.GestionGuid is read at call time. When it is true the table gains MOU_ID,
                // MOU_LIN, OBJ_TYP, SOL_ID and MOU_ID_ATTR, and when false those columns are
                // absent. Code reading them must allow for both shapes.
                if (Param.GestionGuid)
                {
                    // The leading comma continues the list after PCF_CNC_ORD, which has no
                    // trailing comma, so the text stays valid whether this block is added or not.
                    command += "    ,VF.MOU_ID," + Environment.NewLine;
                    command += "    VF.MOU_LIN," + Environment.NewLine;
                    command += "    VF.OBJ_TYP," + Environment.NewLine;
                    command += "    VF.SOL_ID," + Environment.NewLine;
                    command += "    VF.MOU_ID_ATTR" + Environment.NewLine;
                }
                command += "from PRODUCTION.VUE_ADDIT_DATA_CUSTO_LENGTH VF" + Environment.NewLine;
                command += "WHERE VF.PCF_ID IN (@PCF_IDS)" + Environment.NewLine;
            }
            else
            {
                command += "select VF.REV_STAT," + Environment.NewLine;
                command += "    VF.FABDET_MODELVIEWUID," + Environment.NewLine;
                command += "    VF.SP_RALID, VF.SP_ID, VF.PCF_ID, VF.WKP_ID, VF.PCS_ID, VF.MEF_ID, VF.MEF_NUM, VF.COMPLETE, VF.POF_ID, VF.POF_CODE, VF.POF_DES, VF.POF_DES_CLIENT, VF.PJ_ID, VF.PJ_NUM, VF.PJ_ALL_WKP, VF.MEF_IS_FAV, VF.MEF_CPY_ID, VF.SCH_CPY_ID, VF.SUBCONTRACTING, VF.ABSENCE, VF.SUBCONTRACTING_TYPE, VF.CL_CODE, VF.CL_REF, VF.MEF_DATE," + Environment.NewLine;
                command += "    VF.FABDET_CUTTING_PROG, VF.PCF_SBLEVEL_ID, VF.PCF_SBLEVEL_CODE, VF.PCF_SBLEVEL_RMRK, VF.PCF_ORD, VF.PCF_PCS_CATEG, VF.PCF_REAL_LENGTH, VF.PCF_MTR_LENGTH, VF.PCF_EXPLOIT_LENGTH, VF.PCF_CU_LENGTH, VF.PCF_NB_CUTS, " + Environment.NewLine;
                command += "    VF.PCF_TRASH, VF.PCF_HEIGHT, VF.PCF_WIDTH, VF.PCF_THICK, VF.PCF_SPECIES, VF.PCF_DESIGN, VF.PCF_ABS_ID, VF.PCF_CODE, VF.PCF_TITLE, VF.PCF_START_DATE, VF.PCF_END_DATE, VF.PCF_QTY, VF.PCF_QTY_MADE, VF.LMF_ID, VF.PCF_PIECES, VF.REM_PCF_ID, VF.REM_LIN_ID, VF.MODCF_ID, VF.PCF_INDICE, VF.TD_ID, VF.TD_CODE, VF.TD_DESC, VF.ALL_BEAMS, VF.ACH_ID, VF.ROOM_CODE, VF.ROOM_DESC, VF.ML_NOM, VF.ML_DES, VF.ML_DES_CLIEN, VF.ML_CODE, VF.FAM_ORDRE, VF.FAB_ORD, VF.T_ID, VF.T_CODE, VF.T_COMMENT, VF.T_WIDTH, VF.PCF_COMPTAB_AT_STAGE, VF.MEF_STAT, VF.REV_STAT, VF.W_VALUE, VF.PCF_SP_MPRR, VF.HABI_DES, VF.SP_MPRR, VF.STACK, VF.HABILLAGE, VF.PCF_SCH_SUP_ID, VF.PIECE, VF.STANDARD_LENGTH, VF.LOT_CODE, VF.LOT_DES, VF.MAC_COD, VF.NUMERO, VF.LONGUEUR_EB, VF.COMMANDE_CU, VF.CLIENT_FINAL, VF.METREL, VF.QTY_ORD, VF.UNIT, VF.W_FACE, VF.W_CHANT, VF.IncludedInBundle," + Environment.NewLine;
                command += "    VF.PCF_USER_ID," + Environment.NewLine;
                command += "    VF.PCF_ENABLED," + Environment.NewLine;
                command += "    VF.MEF_RMRK," + Environment.NewLine;
                command += "    VF.POF_RMRK," + Environment.NewLine;
                command += "    VF.PCF_CNC_ORD" + Environment.NewLine;
                // This is the same switch as in the filtered branch, so both branches return the
                // same columns for a given setting.
                if (Param.GestionGuid)
                {
                    command += "    ,VF.MOU_ID," + Environment.NewLine;
                    command += "    VF.MOU_LIN," + Environment.NewLine;
                    command += "    VF.OBJ_TYP," + Environment.NewLine;
                    command += "    VF.SOL_ID," + Environment.NewLine;
                    command += "    VF.MOU_ID_ATTR" + Environment.NewLine;
                }
                command += "from PRODUCTION.VUE_ADDIT_DATA_CUSTO_LENGTH VF" + Environment.NewLine;
            }

            var dbCommand = ConnexionManager.PlmMain.GetCommand(command);
            if (pcsId != null && pcsId.Length > 0)
            {
                ConnexionManager.PlmMain.AddIntListParameter(dbCommand, "PCF_IDS", pcsId);
            }

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out dt);
            // This makes PCF_CNC_ORD writable for callers, the same step as in
            // GetForProcessingList.
            dt.Columns["PCF_CNC_ORD"].ReadOnly = false;
            return dt;
        }

        /// <summary>
        ///     Retrieve detail lines from a feedback and the informations relative to the feedback it have been imported in.
        /// </summary>
        /// <param name="mefId">
        ///     Feedback id.
        /// </param>
        public static DataTable GetProcessingFabdetAlreadyExport(int mefId)
        {
            // The row comes from the PROCESSING_FABDET table itself (P.*). MEF_NUM and SCH_CPY_ID
            // are reached through a chain of three LEFT JOINs: P to VPF by PCF_ID, VPF to VPFS by
            // FAB_ID, and VPFS.MEF_REF to F.MEF_ID. If any link in the chain is missing, both
            // added columns are NULL but the P row is kept. If a link matches more than once, the
            // P row is repeated.
            string command = string.Empty;
            command += "SELECT" + System.Environment.NewLine;
            command += "  P.*, F.MEF_NUM, F.SCH_CPY_ID" + System.Environment.NewLine;
            command += "FROM PRODUCTION.PROCESSING_FABDET AS P" + System.Environment.NewLine;
            command += "LEFT JOIN PRODUCTION.VUE_PROCESSING_FABDET AS VPF" + System.Environment.NewLine;
            command += "ON VPF.PCF_ID = P.PCF_ID" + System.Environment.NewLine;
            command += "LEFT JOIN PRODUCTION.VUE_PROCESSING_FABRICATION_STATS AS VPFS" + System.Environment.NewLine;
            command += "ON VPFS.FAB_ID = VPF.FAB_ID" + System.Environment.NewLine;
            command += "LEFT JOIN PRODUCTION.VUE_SCHEDUL_WITH_WORKSHOP_DISPLAY AS F" + System.Environment.NewLine;
            command += "ON F.MEF_ID = VPFS.MEF_REF" + System.Environment.NewLine;
            // Only lines with LMF_ID 2 for the given MEF_ID are returned, ordered by line number.
            command += "WHERE P.LMF_ID = 2" + System.Environment.NewLine;
            command += "AND P.MEF_ID = @MEF_ID" + System.Environment.NewLine;
            command += "ORDER BY P.MEF_ID, P.PCF_ORD" + System.Environment.NewLine;

            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(command);
            ConnexionManager.PlmMain.AddIntParameter(dbCommand, "MEF_ID", mefId);

            SP_DataTable tbl = null;
            // The adapter is not kept, so dataAdapter is unchanged by this loader.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand, out tbl);

            return tbl;
        }

        /// <summary>
        /// Builds but does not run a DELETE against PRODUCTION.PROCESSING_FABRICATION. The caller
        /// decides when to execute it and on which transaction. mefId is written into the text as
        /// decimal digits rather than bound as a parameter, so mefId 42 gives WHERE MEF_ID = 42.
        /// </summary>
        public static DbCommand CommandQueryDeleteAllProcessingFabdetForMef(int mefId)
        {
            // This is the T-SQL DELETE ... FROM form. The second FROM supplies the derived table
            // FABDETS, and a PROCESSING_FABRICATION row is removed when its FAB_ID appears in
            // FABDETS. A FAB_ID that appears several times in FABDET still removes its row only
            // once.
            string command = "DELETE FROM [PRODUCTION].[PROCESSING_FABRICATION] FROM " + Environment.NewLine;
            command += "(SELECT FAB_ID " + Environment.NewLine;
            command += "FROM [PRODUCTION].[FABDET]" + Environment.NewLine;
            command += "WHERE MEF_ID = " + mefId.ToString() + ")" + Environment.NewLine;
            command += "AS FABDETS " + Environment.NewLine;
            command += "WHERE [PRODUCTION].[PROCESSING_FABRICATION].FAB_ID = FABDETS.FAB_ID  " + Environment.NewLine;

            return ConnexionManager.PlmMain.GetCommand(command);
        }

        /// <summary>
        /// Save table according to deleted Added rows.
        /// </summary>
        /// <param name="tblProcessingFabdet">
        /// The tbl Processing Fabdet.
        /// </param>
        public static void Save(Processing_Fabdet_Table tblProcessingFabdet)
        {
            // The fast path writes only rows in Added or Deleted state, as plain SQL on the saving
            // connection. The other path hands the whole table to the adapter kept in dataAdapter, so it
            // applies every row state that adapter has commands for.
            if (!tblProcessingFabdet.FastSvg)
            {
                // dataAdapter holds the adapter from the most recent call to GetEmpty, GetByMefId,
                // GetByObjIds, GetProcessingFabdetBdlId or GetBySupplierTool. It is a single
                // static field shared by every table, so the table saved here should be the one
                // loaded by the last of those calls. The other loaders in this class never assign
                // it.
                ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProcessingFabdet);
                // Returning here skips the AcceptChanges at the end, which only the fast path
                // calls. What happens to the row states on this path is left to SaveTable.
                return;
            }

            // Statements are collected one per line into this builder and sent together as a
            // single command text per batch.
            var builder = new StringBuilder();

            // Batch deleted rows
            var batchCount = 0;
            // A deleted row's Current version cannot be read in ADO.NET
            // (DeletedRowInaccessibleException), so each key value is read through
            // DataRowVersion.Original.
            foreach (var fabdetDeleted in tblProcessingFabdet.Select("", "", DataViewRowState.Deleted))
            {
                // The delete matches on PCS_ID, PCF_ORD and LMF_ID together, so one statement can
                // remove more than one stored row if several share that key.
                builder.AppendLine(string.Format(
                    "delete from [PRODUCTION].[PROCESSING_FABDET] where PCS_ID = {0} and PCF_ORD = {1} and LMF_ID = {2};",
                    fabdetDeleted.DataRow["PCS_ID", DataRowVersion.Original],
                    fabdetDeleted.DataRow["PCF_ORD", DataRowVersion.Original],
                    fabdetDeleted.DataRow["LMF_ID", DataRowVersion.Original]));

                batchCount++;

                // A batch is sent each time 20000 statements have built up. For example, 45000
                // deleted rows run as batches of 20000 at the 20000th and 40000th rows, and the
                // remaining 5000 are sent by the block after the loop.
                if (batchCount != 20000)
                {
                    continue;
                }

                DbCommand batchCommandDelete =
                    ConnexionManager.PlmMain.GetCommandOnSavingConnection(builder.ToString());
                // DbCommand.CommandTimeout is in seconds, so each batch may run up to 500 seconds
                // before the provider gives up.
                batchCommandDelete.CommandTimeout = 500;
                batchCommandDelete.ExecuteNonQuery();
                // Emptying the builder and the counter starts the next batch clean. After an exact
                // multiple, such as 40000 rows, the builder is left empty and the flush below is
                // skipped.
                builder.Clear();
                batchCount = 0;
            }

            // This sends the remainder that did not reach a full batch. With no deleted rows, or
            // an exact multiple of 20000, the builder is empty and nothing is sent.
            if (builder.Length > 0)
            {
                DbCommand batchCommandDelete = ConnexionManager.PlmMain.GetCommandOnSavingConnection(builder.ToString());
                batchCommandDelete.CommandTimeout = 500;
                batchCommandDelete.ExecuteNonQuery();
            }

            // Batch add row
            builder = new StringBuilder();
            batchCount = 0;
            // Only Added rows get a statement here. Modified rows get neither an UPDATE nor an
            // INSERT on this path, and the AcceptChanges at the end then marks them unchanged.
            foreach (Processing_Fabdet_Row fabdetAdd in tblProcessingFabdet.Where(r => r.State == DataRowState.Added))
            {
                // Only four columns are inserted, so every other column of the stored row gets its
                // database default or NULL. The values are turned into text by concatenation, so
                // each must format as a valid SQL literal.
                builder.AppendLine(@"insert into [PRODUCTION].[PROCESSING_FABDET] (PCS_ID, PCF_ORD, LMF_ID, PCF_QTY)" +
                                   " values (" + fabdetAdd.PCS_ID + "," + fabdetAdd.PCF_ORD + "," + fabdetAdd.LMF_ID +
                                   "," +
                                   fabdetAdd.PCF_QTY + ")" + ";");

                batchCount++;

                // This uses the same 20000-statement batching as the delete loop. For example,
                // 20001 added rows send one full batch in the loop and the last row through the
                // block below.
                if (batchCount != 20000)
                {
                    continue;
                }

                DbCommand batchCommandInsert =
                    ConnexionManager.PlmMain.GetCommandOnSavingConnection(builder.ToString());
                batchCommandInsert.CommandTimeout = 500;
                batchCommandInsert.ExecuteNonQuery();
                builder.Clear();
                batchCount = 0;
            }

            if (builder.Length > 0)
            {
                // This sends the remaining inserts after the loop. It is skipped when there were
                // no added rows or the count was an exact multiple of 20000.
                DbCommand batchCommandInsert = ConnexionManager.PlmMain.GetCommandOnSavingConnection(builder.ToString());
                batchCommandInsert.CommandTimeout = 500;
                batchCommandInsert.ExecuteNonQuery();
            }

            // AcceptChanges turns Added rows into Unchanged and removes Deleted rows from the
            // table. It is reached only if every batch ran without throwing. If one throws, the
            // row states stay as they were, and batches already run on the saving connection are
            // not undone by this method.
            tblProcessingFabdet.AcceptChanges();
        }
    }
}
