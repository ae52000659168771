/*
 * Describes the Drawing_Fbk_Typ table to the generic Table base, hands saving to
 * Drawing_Fbk_Typ_Factory, and builds the update command for one row. SetDescription registers the
 * table name, a description column, a two-part key and the standard columns. BuildUpdateCommand
 * binds the key pair and a duration to the DrawingFdbType_Update statement on the PlmMain
 * connection. ManageDate and ManageTime tell ITableForFeedbackType users that this table tracks
 * time but not date.
 */
using NormeLin.Base.Project_Fbk_Typ;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Drawing_Fbk_Typ
{
    public partial class Drawing_Fbk_Typ_Table : Table<Drawing_Fbk_Typ_Row>, ITableForFeedbackType
    {
        public Drawing_Fbk_Typ_Table(SP_DataTable dt) : base(dt) { }

        public Drawing_Fbk_Typ_Table() : base() { }
        protected override void SetDescription()
        {
            #region command
            nomTable = "Drawing_Fbk_Typ";

            sChampId = "";

            base.CreateColumn(Cst_DorrevikQueriesColumns.FDB_TYP_DES);

            // Rows are keyed by DWG_ID and FDB_TYP_ID together rather than by a single id column.
            base.CreateKey(Cst_DorrevikBaseTable.DWG_ID, Cst_DorrevikBaseTable.FDB_TYP_ID);
            base.CreateStandardColumn(Cst_DorrevikBaseTable.CAD_APP_ID, Cst_DorrevikBaseTable.CFG_TXT, Cst_DorrevikBaseTable.DFB_AUT_ID, Cst_DorrevikBaseTable.DFB_TIM);
            #endregion
        } // end of SetDescription Method 

        protected override void GoFactorySave()
        {
            // The whole table is passed to the factory, which does the actual persistence.
            Drawing_Fbk_Typ_Factory.Save(this);
        }

        protected override System.Data.Common.DbCommand BuildUpdateCommand(SP_DataRow row)
        {
            string strSql = default(string);
            System.Data.Common.DbCommand cmd = default(System.Data.Common.DbCommand);

            // row.Row must be a Drawing_Fbk_Typ_Row; otherwise the as cast yields null and the
            // parameter lines below throw.
            Drawing_Fbk_Typ_Row CurrentRow = row.Row as Drawing_Fbk_Typ_Row ;
            strSql = Cst_DorrevikTransaction.DrawingFdbType_Update;

            cmd = ConnexionManager.PlmMain.GetCommand(strSql);
            cmd.CommandText = strSql;
            
            // Each value goes through the conversion extension with 0 (0d for the duration) as its
            // default argument.
            ConnexionManager.PlmMain.AddIntParameter(cmd, Cst_DorrevikParameters.DWG_ID, CurrentRow.DWG_ID.ToInt32(0));
            ConnexionManager.PlmMain.AddIntParameter(cmd, Cst_DorrevikParameters.FDB_TYP_ID, CurrentRow.FDB_TYP_ID.ToInt32(0));
            ConnexionManager.PlmMain.AddDoubleParameter(cmd, Cst_DorrevikParameters.DFB_DUR, CurrentRow.DFB_DUR.ToDouble(0d));

            return cmd;
        }

        public bool ManageDate
        {
            get { return false ; }
        }

        public bool ManageTime
        {
            get { return true  ; }
        }
    }
}
