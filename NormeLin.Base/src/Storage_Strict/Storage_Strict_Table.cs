/*
 * Describes the STORAGE_STRICT table, which pairs storage names with location names per company,
 * to the base Table class. It also finds one row by that name pair. It has no single id column,
 * and saving is handed to Storage_Strict_Factory.
 */
using System.Data;
using ValvoNia.Base.Tools;
namespace NormeLin.Base.Storage_Strict
{
    public class Storage_Strict_Table : Table<Storage_Strict_Row>
        {
        #region Constructeur

        public Storage_Strict_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        protected override void SetDescription()
        {
            nomTable = "STORAGE_STRICT";

            sChampId = ""; // il n'y a pas d'id pour cette table

            CreateColumn(new string[]
            {
                "CPY_ID",
                "STR_ID"
            });

            // This key is the name pair plus CPY_ID, whereas Storage_Strict_Factory.GetForCompany
            // sets the loaded table's primary key to the name pair alone.
            CreateKey(new string[]
            {
                "STS_STR_NAM",
                "STS_LOC_NAM",
                "CPY_ID"
            });

            CreateStandardColumn("STSCOD", "STSFAC", "STS_LIG_FAV", "STS_DES");
        }
        protected override void GoFactorySave()
        {
            
            Storage_Strict_Factory.Save(this);
        }
        #endregion

        public Storage_Strict_Row FindByNam(string strNam, string locNam)
        {
            // Both names are escaped with StringToRowFilter and joined with AND, so a row matches
            // only when both names are equal. CPY_ID is not part of the filter. The first match is
            // returned, or null when there is none.
            DataRow[] drsT = this.SelectDataRows("STS_STR_NAM='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(strNam) 
                                                + "' AND STS_LOC_NAM='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(locNam) + "'");
            if (drsT.Length > 0)
            {
                return drsT[0].ToSpRow() as Storage_Strict_Row;

            }
            return null;
        }
    }
}
