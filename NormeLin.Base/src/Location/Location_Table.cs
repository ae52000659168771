/*
 * Describes the LOCATION table to the shared Table base. SetDescription declares the LOC_ID,
 * LOC_NAM and STR_ID columns, the LOC_ID key and the standard columns, and saving is handed to
 * Location_Factory. FindByNamForStorage looks up one location of a storage by name through a row
 * filter. The nested Description class holds the table and field names as constants.
 */
using ValvoNia.Base.Tools;
using System.Data;

namespace NormeLin.Base.Location
{
    //=============================================================================
    public class Location_Table : Table<Location_Row>
    {
        public Location_Table(SP_DataTable dt) : base(dt) { }
                
        /// <summary>
        /// Read-only property with no backing field; every read returns 31.
        /// </summary>
        public static int LOC_NAM_MAX_LENGTH { get { return 31; } }

        //=============================================================================
        protected override void SetDescription()
        {
            nomTable = "LOCATION";
            this.sChampId = "LOC_ID";
            this.CreateColumn(new string[] { "LOC_ID", "LOC_NAM", "STR_ID" });
            this.CreateKey("LOC_ID");
            base.CreateStandardColumn("DATC", "DATM", "USR_IDC", "LOC_DEFAULT");
        }

        //=============================================================================
        protected override void GoFactorySave()
        {
            Location_Factory.Save(this);
        }
        
        public Location_Row FindByNamForStorage(int strId, string locNam)
        {
            // The name is quoted in the filter and compared with LOC_NAM; deleted locations are
            // skipped.
            DataRow[] dataRows = this.SelectDataRows("STR_ID=" + strId.ToString() + " AND LOC_NAM = '" + StringFunctions.StringToRowFilter(locNam) + "' AND LOC_DEL = FALSE");
            // When several rows match, only the first is returned. No match returns null, and so
            // does a row whose ToSpRow result is not a Location_Row.
            if (dataRows.Length > 0) return dataRows[0].ToSpRow() as Location_Row;
            else return null;
        }

        //=============================================================================
        public static class Description
        {
            public const string Name = "LOCATION";

            public static class Fields
            {
                public const string LOC_ID       = "LOC_ID";  
                public const string LOC_NAM      = "LOC_NAM";
                public const string STR_ID       = "STR_ID";
                public const string DATC         = "DATC";
                public const string DATM         = "DATM";
                public const string USR_IDC      = "USR_IDC";
                public const string USR_IDM      = "USR_IDM";

                public const string LOC_DEFAULT  = "LOC_DEFAULT";
                
            }
        }

    }

    
}
