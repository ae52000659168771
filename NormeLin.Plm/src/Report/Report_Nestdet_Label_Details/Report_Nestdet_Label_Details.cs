/*
 * Loads and saves nest-detail label rows through stored procedures. GetAll and GetTblEmpty use the
 * main PLM connection, while GetForGuid runs Prc_Nestdet_Label_Detail_I with one GUID parameter on
 * a given or default connection, then sets a two-column primary key on the result. Every fetch
 * stores its data adapter in one static field, and Save writes the table back through that
 * adapter, so a save uses whichever fetch ran last.
 */
using System;
using System.Data.Common;
using System.Data;

namespace NormeLin.Plm.Report.Report_Nestdet_Label_Details
{
    public static class Report_Nestdet_Label_Details_Factory
    {
        /// <summary>
        /// Replaced by every fetch method here, including GetForGuid, so a fetch must run before
        /// Save, and a table should be saved before another fetch replaces its adapter.
        /// </summary>
        static DbDataAdapter dt;

        /// <summary>
        /// Return all values
        /// </summary>
        public static Report_Nestdet_Label_Details_Table GetAll()
        {
            SP_DataTable sp = ConnexionManager.PlmMain.GetSPAll("PLM.RPT.GetNestdetLabelDetails", ref dt);
            return new Report_Nestdet_Label_Details_Table(sp);
        }
        /// <summary>
        /// Return an empty table to use to create record
        /// </summary>
        public static Report_Nestdet_Label_Details_Table GetTblEmpty()
        {
            // Asks for a GUID of -1 to get the result columns with no rows, relying on no stored
            // record having that GUID.
            SP_DataTable sp = ConnexionManager.PlmMain.GetSPById("PLM.RPT.GetNestdetLabelDetails", "GUID", -1, ref dt);
            return new Report_Nestdet_Label_Details_Table(sp);
        }

        public static Report_Nestdet_Label_Details_Table GetForGuid(string guid, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd = null;
            Report_Nestdet_Label_Details_Table returnTable = null;
            // Falls back to the default connection when none is given; the other methods of this
            // class always use the main PLM connection.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            SP_DataTable sp = null;
            string sql;
            try
            {
                sql = "Prc_Nestdet_Label_Detail_I";
                sql += Environment.NewLine;
                sql += " ";
                sql += Environment.NewLine;
                cmd = cnxObject.GetCommand(sql);
                // The GUID is sent as the string parameter @GNT_GUID.
                cnxObject.AddParameter(cmd, "@GNT_GUID", DbType.String, guid);
                // Fills sp through the ref argument and stores this command's adapter in the
                // shared field, so a later Save goes through it.
                dt = cnxObject.GetSPTableEtDataAdapter(cmd, ref sp);
                returnTable = new Report_Nestdet_Label_Details_Table(sp);
                // The key combines GUID and NED_ID, so one GUID can own several rows, one per
                // NED_ID.
                returnTable.SetPrimaryKey(new string[2] { "GUID", "NED_ID" });
            }
            catch
            {
                returnTable = null;
            }
            return returnTable;
        }
        /// <summary>
        /// Save table
        /// </summary>
        public static void Save(Report_Nestdet_Label_Details_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(dt, (SOLVEVAN_Table)table);
        }
    }

    public class Report_Nestdet_Label_Details_Row : NormeLin.Row
    {
        public object GUID {
            get { return this["GUID"]; }
            set { this["GUID"] = value; }
        }
        public object BAR_ID
        {
            get { return this["BAR_ID"]; }
            set { this["BAR_ID"] = value; }
        }
        public object NED_ID
        {
            get { return this["NED_ID"]; }
            set { this["NED_ID"] = value; }
        }
        public object ORD
        {
            get { return this["ORD"]; }
            set { this["ORD"] = value; }
        }
        public object NED_BAR_CODE
        {
            get { return this["NED_BAR_CODE"]; }
            set { this["NED_BAR_CODE"] = value; }
        }
        public object PCN_ID
        {
            get { return this["PCN_ID"]; }
            set { this["PCN_ID"] = value; }
        }
        public object KEYDI_ID
        {
            get { return this["KEYDI_ID"]; }
            set { this["KEYDI_ID"] = value; }
        }
        public object KEYRI_ID
        {
            get { return this["KEYRI_ID"]; }
            set { this["KEYRI_ID"] = value; }
        }
        public object RNL_QRC
        {
            get { return this["RNL_QRC"]; }
            set { this["RNL_QRC"] = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Report_Nestdet_Label_Details_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public Report_Nestdet_Label_Details_Row(System.Data.DataTable dt) : base(dt)
        {

        }
    }
}
