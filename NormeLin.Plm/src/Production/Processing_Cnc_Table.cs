/*
 * Describes the PROD_PROCESSING_CNC table for the generic Table base: its name, its id column, the
 * columns it loads, its key and standard column, and how it saves and deletes rows. Saving is
 * handed to Processing_Cnc_Factory.Save. Deletion builds its own parameterised DELETE statement
 * for each row.
 */
using System;
using System.Data.Common;

using NormeLin;
using NormeLin.Plm.OptimizeCuttingView;

namespace NormeLin.Plm.Production
{
    public class Processing_Cnc_Table : Table<Processing_Cnc_Row>
    {
        public Processing_Cnc_Table(SP_DataTable dt) : base(dt) { }

        protected override void SetDescription()
        {
            nomTable = "PROD_PROCESSING_CNC";
            sChampId = "PROC_CNC_ID";
            base.CreateColumn(new string[]{	"PROC_CNC_ID",
                                            "PROC_CNC_NAME",
                                            "PROC_CNC_COUPE_ABR_FORM", 
                                            "PROC_CNC_POINCON", 
                                            "PROC_CNC_POINCON_DEB",
                                            "PROC_OPEN_END_CUT",
                                            "PROC_OPEN_END_CUT_DEB",
                                            "PROC_PLANING",
                                            "PROC_PLANING_DEB",
                                            "PROC_RIFFLAGE_1",
                                            "PROC_RIFFLAGE_2",
                                            "BUS_BIN_ID",
                                            "PROC_PERCAGE",
                                            "PROC_PERCAGE_DEB",
                                            "PROC_CHANFREIN_LAME",
                                            "PROC_ACCES_BROSSE",
                                            "PROC_TRONCONATURE",
                                            "PROC_TRONCONATURE_DEB",
                                            "PROC_POINCON_ROUGE_ARR",
                                            "PROC_POINCON_ROUGE_ARR_DEB"});
            // PROC_CNC_ID is both the key and sChampId, and the delete command below filters on
            // it.
            base.CreateKey("PROC_CNC_ID");
            base.CreateStandardColumn("PROC_CNC_NAME");
        }

        protected override void GoFactorySave()
        {
            Processing_Cnc_Factory.Save(this);
        }
        protected override DbCommand BuildDeleteCommand(SP_DataRow row)
        {
            DbCommand cmd;
            string sql = "Delete From PROD_PROCESSING_CNC" + System.Environment.NewLine;
            sql += "Where PROC_CNC_ID = @PROC_CNC_ID;" + System.Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            // The key value is read from the Original row version, so a row whose key was edited
            // still deletes the record stored under its old key, and a deleted DataRow holds only
            // original values. The value goes in as the @PROC_CNC_ID parameter, not into the SQL
            // text.
            connectionObject.AddInputParameter(cmd, "PROC_CNC_ID", "PROC_CNC_ID", base.GetColumnValue(row, "PROC_CNC_ID", System.Data.DataRowVersion.Original), System.Data.DataRowVersion.Original);
            return cmd;
        }
    }
}
