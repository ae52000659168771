/*
 * Loads feedback-type rows for drawings from the database into Drawing_Fbk_Typ_Table objects and
 * writes changes back. Each query method builds a parameterized SELECT and runs it on the given
 * connection or a default one. It then sets a primary key on the returned table and wraps it.
 * Every query stores its data adapter in one shared static field, and Save writes through whatever
 * adapter that field holds, so a table should be saved before another query replaces it.
 * Drawing_Fbk_Typ_Row exposes the columns by name and defaults DFB_TYP_DUR to 0.0.
 */
using Data = NormeLin;
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using NormeLin.Plm.Drawing;

namespace NormeLin.Plm.Drawing_Fbk_Typ {
    // -------------------------------------------
    // Class	: Jalvavel. Data.Plm. Drawing_Fbk_Typ_Factory
    //
    // Description	: Alimentation (pseudo-factory) de la Row Object concernée
    //   via SQL, ou autre, à partir de la Base Data
    // --------------------------------------------
    #region Drawing_Fbk_Typ_Factory

    public static class Drawing_Fbk_Typ_Factory {
        #region Private Member

        /// <summary>
        /// Shared by all queries and by Save; it holds only the adapter of the latest query.
        /// </summary>
        static DbDataAdapter dataAdapter;

        #endregion

        #region Static Methods

        /// <summary>
        /// Reads every row of T_DRAWING_FBK_TYP through PlmMain and sets no primary key.
        /// </summary>
        public static Drawing_Fbk_Typ_Table GetAll() {
            return new Drawing_Fbk_Typ_Table(ConnexionManager.PlmMain.GetSPAll("T_DRAWING_FBK_TYP", out dataAdapter));
        }

        /// <summary>
        /// A null cnxObject falls back to Default, but the parameter is still added through
        /// PlmMain's helper.
        /// </summary>
        public static Drawing_Fbk_Typ_Table GetByDwgId(Int32 dwgId, ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            string sql = null;
            DbCommand command = null;
            SP_DataTable tbl = null;
            sql = "SELECT T_DRAWING_FBK_TYP.*";
            sql += " FROM T_DRAWING_FBK_TYP";
            sql += " WHERE DWG_ID = @DWG_ID";
            command = cnxObject.GetCommand(sql);
            ConnexionManager.PlmMain.AddIntParameter(command, "@DWG_ID", dwgId);
            // Fills tbl and keeps its adapter for Save; if tbl stays null, the wrapper receives
            // null.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out tbl);
            if (tbl != null)
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["DWG_ID"], tbl.Columns["FDB_TYP_ID"] };
            return new Drawing_Fbk_Typ_Table(tbl);
        }

        /// <summary>
        /// Rows come from project and drawing types that have employee feedback for the company,
        /// each type once, ordered by the lowest matching employee code.
        /// </summary>
        public static Drawing_Fbk_Typ_Table GetByDwgIdWithCom(Int32 dwgId, Int32 comId, ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            string sql = null;
            DbCommand command = null;
            SP_DataTable tbl = null;
            sql = "SELECT T_DRAWING_FBK_TYP.*";
            sql += " , T_PROJECT_FBK_TYP.*";
            sql += " FROM T_PROJECT_FBK_TYP";
            sql += " INNER JOIN T_DRAWING_FBK_TYP ON T_PROJECT_FBK_TYP.FDB_TYP_ID = T_DRAWING_FBK_TYP.FDB_TYP_ID";
            sql += " WHERE T_DRAWING_FBK_TYP.DWG_ID = @DWG_ID";
            // EXISTS filters without joining feedback rows, so several matching feedback rows do
            // not repeat a type row.
            sql += " AND EXISTS (SELECT 1 FROM P_EMPLOYEE_FEEDBACK WHERE P_EMPLOYEE_FEEDBACK.END_TYP_ID = T_PROJECT_FBK_TYP.FDB_TYP_ID AND P_EMPLOYEE_FEEDBACK.CPY_ID = @CPY_ID)";
            sql += " ORDER BY (SELECT MIN(P_EMPLOYEE_FEEDBACK.EMP_CODE) FROM P_EMPLOYEE_FEEDBACK WHERE P_EMPLOYEE_FEEDBACK.END_TYP_ID = T_PROJECT_FBK_TYP.FDB_TYP_ID AND P_EMPLOYEE_FEEDBACK.CPY_ID = @CPY_ID)";
            command = cnxObject.GetCommand(sql);
            ConnexionManager.PlmMain.AddIntParameter(command, "@DWG_ID", dwgId);
            // This single @CPY_ID parameter serves both the EXISTS and the ORDER BY subqueries.
            ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", comId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out tbl);
            if (tbl != null) {
                // Clears ReadOnly so callers can edit these columns in the loaded table.
                tbl.Columns["FDB_NAM"].ReadOnly = false;
                tbl.Columns["FDB_ABRV"].ReadOnly = false;
                tbl.Columns["PCF_CODE"].ReadOnly = false;
                // PCF_CODE becomes the key, so each returned row must carry a distinct PCF_CODE.
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["PCF_CODE"] };
            }
            return new Drawing_Fbk_Typ_Table(tbl);
        }

        /// <summary>
        /// Here a null cnxObject falls back to PlmMain, not Default. Feedback rows drive the join,
        /// so a type appears once for each matching feedback row, together with its EMP_CODE.
        /// </summary>
        public static Drawing_Fbk_Typ_Table GetByCpyIdWithStat(Int32 cpyId, ConnectionFlavorBase cnxObject = null) {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            string sql = null;
            DbCommand command = null;
            SP_DataTable tbl = null;

            sql = "SELECT T_DRAWING_FBK_TYP.*";
            sql += " , T_PROJECT_FBK_TYP.*";
            sql += " , P_EMPLOYEE_FEEDBACK.EMP_CODE";
            sql += " FROM P_EMPLOYEE_FEEDBACK";
            sql += " INNER JOIN T_PROJECT_FBK_TYP ON T_PROJECT_FBK_TYP.FDB_TYP_ID = P_EMPLOYEE_FEEDBACK.END_TYP_ID";
            sql += " INNER JOIN T_DRAWING_FBK_TYP ON  T_PROJECT_FBK_TYP.FDB_TYP_ID = T_DRAWING_FBK_TYP.FDB_TYP_ID";

            // With Param.DrawingStatus set, rows are filtered by company and EMP_CODE; otherwise
            // by company and FDB_TYP_ID 1 or 2. In LIKE an underscore matches any single
            // character, so '!' is declared as escape to match it literally.
            if (Param.DrawingStatus) {
                // Excludes EMP_CODE values starting with an underscore.
                sql += " WHERE NOT (P_EMPLOYEE_FEEDBACK.EMP_CODE LIKE '!_%' ESCAPE '!')";
                sql += " AND P_EMPLOYEE_FEEDBACK.CPY_ID = @CPY_ID";
            } else {
                sql += " WHERE (P_EMPLOYEE_FEEDBACK.CPY_ID = @CPY_ID" + ")  AND (T_PROJECT_FBK_TYP.FDB_TYP_ID = 1 OR T_PROJECT_FBK_TYP.FDB_TYP_ID = 2)";
            }
            sql += " ORDER BY T_DRAWING_FBK_TYP.FDB_ABRV";
            command = cnxObject.GetCommand(sql);
            ConnexionManager.PlmMain.AddIntParameter(command, "@CPY_ID", cpyId);
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out tbl);
            if (tbl != null) {
                tbl.Columns["FDB_TYP_ID"].ReadOnly = false;
                tbl.Columns["FDB_NAM"].ReadOnly = false;
                tbl.Columns["FDB_ABRV"].ReadOnly = false;
                // FDB_ABRV is the key, so the query must return each abbreviation once or
                // DataTable rejects the key.
                tbl.PrimaryKey = new DataColumn[] { tbl.Columns["FDB_ABRV"] };
            }
            return new Drawing_Fbk_Typ_Table(tbl);
        }
        #endregion


        #region Save

        /// <summary>
        /// Uses the adapter stored by the most recent query, whichever table that query returned,
        /// so call Save right after loading tblDrawingFbkTyp.
        /// </summary>
        public static void Save(Drawing_Fbk_Typ_Table tblDrawingFbkTyp) {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblDrawingFbkTyp);
        }
        #endregion
    }


    #endregion


    #region Drawing_Fbk_Typ_Row
    // -----------------------------------------------
    // Class	: NormeLin.Plm.Drawing_Fbk_Typ.Drawing_Fbk_Typ_Row
    //
    // Description	: La structure de la Row 
    // -----------------------------------------------
    public class Drawing_Fbk_Typ_Row : NormeLin.Plm.Drawing.Drawing_Base_Row, NormeLin.Base.Project_Fbk_Typ.IRowForFeedbackType {
        #region Properties

        /// <summary>
        /// Reads and writes column FDB_TYP_ID.
        /// </summary>
        public object FDB_TYP_ID { get { return this["FDB_TYP_ID"]; } set { this["FDB_TYP_ID"] = value; } }
        /// <summary>
        /// Reads and writes column DFB_DUR.
        /// </summary>
        public object DFB_DUR { get { return this["DFB_DUR"]; } set { this["DFB_DUR"] = value; } }
        #endregion

        #region Constructor
        public Drawing_Fbk_Typ_Row(DataRow dtRow) : base(dtRow) { }
        public Drawing_Fbk_Typ_Row(DataTable dt) : base(dt) { }
        #endregion

        #region Public Methods 

        /// <summary>
        /// SetDefaultValue : Defini la ligne par défaut.
        /// </summary>
        public override void SetDefaultValue() {
            // Base defaults run first, so the 0.0 below is the last value written to DFB_TYP_DUR.
            base.SetDefaultValue();
            this["DFB_TYP_DUR"] = 0.0;
        }
        #endregion


        #region Properties
        /// <summary>
        /// ID and TIM map to DWG_FBK_TYP_ID and JOB_TIM, column names unlike the property names.
        /// </summary>
        public object ID { get { return this["DWG_FBK_TYP_ID"]; } set { this["DWG_FBK_TYP_ID"] = value; } }
        /// <summary>
        /// Any read or write of DAT throws InvalidOperationException.
        /// </summary>
        public object DAT { get { throw new InvalidOperationException(); } set { throw new InvalidOperationException(); } }
        public object TIM { get { return this["JOB_TIM"]; } set { this["JOB_TIM"] = value; } }
        #endregion


    }
    #endregion
}
