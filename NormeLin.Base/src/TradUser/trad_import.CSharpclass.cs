/*
 * Maps the temporary tmpTRADUSER table of user translations, keyed by language and key with one
 * message column, and gives static access to read, count, clear and save it. GetAll fills the
 * shared myDataAdapter that Save later passes back, so a table should be read through GetAll
 * before it is saved. Reading uses the given or default connection, while the count, clear and
 * save calls always go to ConnexionManager.PlmMain.
 */
using System;
using System.Data;
using System.Data.Common;
using NormeLin;


namespace NormeLin.Base.TradUser
{
    
    public class TradUser_Table : Table<TradUser_Row>
    {
        public TradUser_Table(SP_DataTable dt) : base(dt) { }
        
        
        protected override void SetDescription()
        {
            this.nomTable = "tmpTRADUSER";
            {
                base.CreateStandardColumn(new string[] {
                        "CODE_SOCIETE",
                        "BCANAL",
                        "WHO_CRE",
                        "TYP_TAB"});
                this.sChampId = "";
                base.CreateKey(new string[] {
                        "TRUS_LANG",
                        "TRUS_CLE"});
                base.CreateColumn(new string[] {
                            "TRUS_MESS"});
            }
        }
        
        protected override void GoFactorySave()
        {
            TradUser_Factory.Save(this);
        }
    }
    
    public static class TradUser_Factory
    {
        
        /// <summary>
        /// Shared by every caller: each GetAll call replaces it, and Save uses whichever adapter
        /// the latest GetAll left.
        /// </summary>
        private static DbDataAdapter myDataAdapter;
        
        public static TradUser_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) {
                cnxObject = ConnexionManager.Default;
            }
            return new TradUser_Table(cnxObject.GetSPAll("TradUser_read" +
                        ".fsp", ref myDataAdapter));
        }
        
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("tmptraduser");
        }
        
        public static int NbEnregistrement()
        {
            DbCommand objCommand = ConnexionManager.PlmMain.GetCommand("SELECT COUNT(*) FROM tmpTRADUSER");
            try {
                // Any failure yields 0 instead of an exception, including a null scalar whose
                // ToString call throws.
                return int.Parse(objCommand.ExecuteScalar().ToString());
            }
            catch (Exception) {
                return 0;
            }
            finally {
                // The command is disposed whether the count succeeds or fails.
                objCommand.Dispose();
            }
        }
        public static void Save(TradUser_Table tblTradUser)
        {
            ConnexionManager.PlmMain.SaveTable(myDataAdapter, tblTradUser);
        }
    }
    
    public class TradUser_Row : Row
    {
        
        /// <summary>
        /// Columns are exposed as untyped objects, read and written through the row indexer by
        /// column name.
        /// </summary>
        public object TRUS_LANG { get { return this["TRUS_LANG"];} set { this["TRUS_LANG"] = value;}}
        public object TRUS_CLE { get { return this["TRUS_CLE"];} set { this["TRUS_CLE"] = value;}}
        public object TRUS_MESS { get { return this["TRUS_MESS"];} set { this["TRUS_MESS"] = value;}}
        public TradUser_Row(DataRow dtRow) : 
                base(dtRow) {}
        
        public TradUser_Row(DataTable dt) : 
                base(dt) {}
    }
}
