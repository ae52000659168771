/*
 * Maps the BUNDLE_NESTITEM table, whose rows place an item (ITM_ID) at a position (BNE_ORD) inside
 * a numbered bundle (BNE_NUM) of a nesting, with a quantity and a nesting-detail link. The factory
 * reads through stored procedures on PlmMain, or through a hand-built joined query on the Default
 * connection that selects rows by MEF_ID. Every read replaces one static data adapter, and Save
 * writes back through whichever adapter is stored there. Rows are identified by the three-column
 * key rather than by a single id field.
 */
using System;
using Jalvavel.Logic.Objects;

// ReSharper disable CheckNamespace

namespace NormeLin.Plm.Bundle_Nestitem
{
    public class Bundle_Nestitem_Table : Table<Bundle_Nestitem_Row>
    {
        // The nesting and bundle-number columns the production manager sorts the rows by.
        public const string NES_ID_FIELD = "NES_ID";
        public const string BNE_NUM_FIELD = "BNE_NUM";
        protected override void SetDescription()
        {
            // sChampId is empty, so rows are identified only by the composite key NES_ID, BNE_ORD,
            // ITM_ID declared below.
            nomTable = "BUNDLE_NESTITEM";
            sChampId = "";
            CreateColumn("BNE_NUM", "NED_ID", "BNE_QTY");
            CreateKey("NES_ID","BNE_ORD","ITM_ID");
            CreateStandardColumn("USR_ID_CREAT", "TS_CREAT", "USR_ID_MODIF", "TS_MODIF");
        }

        public Bundle_Nestitem_Table(SP_DataTable dt)
            : base(dt)
        {

        }
        public Bundle_Nestitem_Table()
        {

        }
        protected override void GoFactorySave()
        {
            Bundle_Nestitem_Factory.Save(this);
        }
    }


    public static class Bundle_Nestitem_Factory
    {
        /// <summary>
        /// Shared by all reads and by Save; the last read decides which adapter a save goes
        /// through.
        /// </summary>
        private static System.Data.Common.DbDataAdapter adapter;


        public static Bundle_Nestitem_Table GetAll()
        {
            return (new Bundle_Nestitem_Table(ConnexionManager.PlmMain.GetSPAll("BUNDLE_NESTITEM_GetAll", ref adapter)));
        }

        public static Bundle_Nestitem_Table GetByNesId(int nesId)
        {
            return (new Bundle_Nestitem_Table(ConnexionManager.PlmMain.GetSPById("BUNDLE_NESTITEM_GetByNesId", "NES_ID", nesId, ref adapter, "")));
        }
        /// <summary>
        /// MEF_ID lives on NESTING, not on this table, so this method builds its own SQL and joins
        /// out to NESTING to filter, adding display columns from ITEM, NESTING-DETAIL and
        /// NESTING-PAQUET.
        /// </summary>
        public static Bundle_Nestitem_Table GetByMefId(int mefId)
        {
            string sql = "";
            sql += "select BUNDLE_NESTITEM.*" + Environment.NewLine;
            sql += ", NESTING.MEF_ID , ITEM.ITM_REF, ITEM.ITM_DES, NESTING.NES_NUM, [NESTING-PAQUET].BDN_NUM" + Environment.NewLine;
            sql += ", [NESTING-DETAIL].NED_LENGTH_INPUT, [NESTING-DETAIL].NED_WIDTH_INPUT " + Environment.NewLine;
            // All joins are INNER, so a row with no matching detail, item, nesting or package is
            // left out of the result.
            sql += "from BUNDLE_NESTITEM INNER JOIN [NESTING-DETAIL] on BUNDLE_NESTITEM.NED_ID = [NESTING-DETAIL].NED_ID" + Environment.NewLine;
            sql += "INNER JOIN ITEM on BUNDLE_NESTITEM.ITM_ID = ITEM.[ITM_ID]" + Environment.NewLine;
            sql += "INNER JOIN NESTING on BUNDLE_NESTITEM.NES_ID = NESTING.NES_ID" + Environment.NewLine;
            // The package is matched on both nesting and number: a row with NES_ID 5 and BNE_NUM 2
            // joins only the NESTING-PAQUET row with NES_ID 5 and BDN_NUM 2.
            sql += "INNER JOIN [NESTING-PAQUET] on BUNDLE_NESTITEM.NES_ID = [NESTING-PAQUET].NES_ID and BUNDLE_NESTITEM.BNE_NUM = [NESTING-PAQUET].BDN_NUM" + Environment.NewLine;
            sql += "where MEF_ID =@MEF_ID";
            // Runs on ConnexionManager.Default, while the other reads in this factory use
            // ConnexionManager.PlmMain.
            System.Data.Common.DbCommand cd = ConnexionManager.Default.GetCommand(sql);
            // The id is sent as an Int32 parameter bound to @MEF_ID rather than being pasted into
            // the SQL text.
            ConnexionManager.Default.AddParameter(cd, "MEF_ID", System.Data.DbType.Int32, mefId);   
            SP_DataTable dt = null;
            // The table comes back through ref dt and the adapter as the return value. Storing
            // that adapter means a later Save goes through the adapter built for this joined
            // query.
            adapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cd, ref dt);
            return new Bundle_Nestitem_Table(dt);
        }
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("BUNDLE_NESTITEM");
        }
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("BUNDLE_NESTITEM");
        }
        public static void Save(Bundle_Nestitem_Table bundleNestitemTable, ConnectionFlavorBase cnxObject = null)
        {
           
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(adapter, bundleNestitemTable);
        }
    }


    public class Bundle_Nestitem_Row : Row
    {
        
        /// <summary>
        /// Every accessor, including those for the three key columns, can be set and passes the raw
        /// column object with no conversion.
        /// </summary>
        public object NES_ID
        {
            get { return this["NES_ID"]; }
            set { this["NES_ID"] = value; }
        }
       
        public object BNE_NUM
        {
            get { return this["BNE_NUM"]; }
            set { this["BNE_NUM"] = value; }
        }
        
        public object BNE_ORD
        {
            get { return this["BNE_ORD"]; }
            set { this["BNE_ORD"] = value; }
        }
       
        public object ITM_ID
        {
            get { return this["ITM_ID"]; }
            set { this["ITM_ID"] = value; }
        }
        
        public object NED_ID
        {
            get { return this["NED_ID"]; }
            set { this["NED_ID"] = value; }
        }
      
        public object BNE_QTY
        {
            get { return this["BNE_QTY"]; }
            set { this["BNE_QTY"] = value; }
        }
        

        public Bundle_Nestitem_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
           
        }
        public Bundle_Nestitem_Row(System.Data.DataTable dt)
            : base(dt)
        {

        }
        /// <summary>
        /// Left empty, so new rows get no default values, unlike Bundle_Nesting_Row.
        /// </summary>
        public override void SetDefaultValue()
        {
        }

      
    }
}
