/*
 * Maps the BUNDLE_NESTING table, which links a nesting (NES_ID) to a quantity per unit, and gives
 * it a static factory for reading, counting, clearing and saving. The factory's Get methods read
 * through stored procedures on ConnexionManager.PlmMain. Each read stores its data adapter in one
 * static field, and Save writes a table back through that same adapter. Bundle_Nesting_Row wraps
 * one record with accessors by column name and sets defaults for new rows.
 */
using Jalvavel.Logic.Objects;

// ReSharper disable CheckNamespace

namespace NormeLin.Plm.Bundle_Nesting
{
    public class Bundle_Nesting_Table : Table<Bundle_Nesting_Row>
    {
        protected override void SetDescription()
        {
            nomTable = "BUNDLE_NESTING";
            sChampId = "BDN_ID";
            // BDN_ID is not in this column list; it is only named as the id field and the key.
            CreateColumn("NES_ID", "BDN_QTY_UNIT");
            CreateKey("BDN_ID");
            CreateStandardColumn("USR_ID_CREAT", "TS_CREAT");
        }

        public Bundle_Nesting_Table(SP_DataTable dt)
            : base(dt)
        {

        }
        public Bundle_Nesting_Table()
        {

        }
        protected override void GoFactorySave()
        {
            Bundle_Nesting_Factory.Save(this);
        }
    }


    public static class Bundle_Nesting_Factory
    {
        /// <summary>
        /// Shared by every method here. Each Get overwrites it through ref, and Save passes
        /// whatever it holds, so a save goes through the adapter from the most recent read.
        /// </summary>
        private static System.Data.Common.DbDataAdapter adapter;


        public static Bundle_Nesting_Table GetAll()
        {
            return (new Bundle_Nesting_Table(ConnexionManager.PlmMain.GetSPAll("BUNDLE_NESTING_GetAll", ref adapter)));
        }
    
        public static Bundle_Nesting_Table GetById(int bdnId)
        {
            // Fetches by the table's own id field BDN_ID, so the result holds the row with that
            // id, if any.
            return (new Bundle_Nesting_Table(ConnexionManager.PlmMain.GetSPById("BUNDLE_NESTING_GetById", "BDN_ID", bdnId, ref adapter, "")));
        }
        public static Bundle_Nesting_Table GetByNesId(int nesId)
        {
            // Filters on the nesting id, so one call returns every bundle line that belongs to
            // that nesting.
            return (new Bundle_Nesting_Table(ConnexionManager.PlmMain.GetSPById("BUNDLE_NESTING_GetByNesId", "NES_ID", nesId, ref adapter, "")));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to ConnexionManager.Default, while every Get method
            // here reads through ConnexionManager.PlmMain.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("BUNDLE_NESTING");
        }
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.GetRowCount("BUNDLE_NESTING");
        }
        /// <summary>
        /// Rows are written through the static adapter rather than one tied to this table, so the
        /// table should come from the latest Get call.
        /// </summary>
        public static void Save(Bundle_Nesting_Table bundleNestingTable, ConnectionFlavorBase cnxObject = null)
        {
           
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable(adapter, bundleNestingTable);
        }
    }


    public class Bundle_Nesting_Row : Row
    {
        /// <summary>
        /// Read-only because it is the key; no code in this class assigns it.
        /// </summary>
        public object BDN_ID
        {
            get { return this["BDN_ID"]; }
        }
        
        public object NES_ID
        {
            get { return this["NES_ID"]; }
            set { this["NES_ID"] = value; }
        }
        
        public object BDN_QTY_UNIT
        {
            get { return this["BDN_QTY_UNIT"]; }
            set { this["BDN_QTY_UNIT"] = value; }
        }
       

        public Bundle_Nesting_Row(System.Data.DataRow dtRow)
            : base(dtRow)
        {
           
        }
        public Bundle_Nesting_Row(System.Data.DataTable dt)
            : base(dt)
        {

        }
        /// <summary>
        /// New rows start with NES_ID -1 and BDN_QTY_UNIT 0; BDN_ID is not set here.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.NES_ID = -1;
            this.BDN_QTY_UNIT = 0;
        }

      
    }
}
