/*
 * Describes the STORAGE table to the base Table class and finds its rows by name. SetDescription
 * registers the table name, the STR_ID id column, the extra columns and the key. Saving is handed
 * to Storage_Factory.
 */
using ValvoNia.Base.Tools;

namespace NormeLin.Base.Storage
{
    public class Storage_Table : Table<Storage_Row>
    {
        public const string TABLE_NAME = "STORAGE";
        public const string TABLE_ID = "STR_ID";

        #region Constructeur

        public Storage_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        protected override void SetDescription()
        {
            nomTable = TABLE_NAME;

            sChampId = TABLE_ID;

            CreateColumn("STR_NAM", "NUM_LIG", "SPL_ID");

            CreateKey(new string[] { TABLE_ID });

            CreateStandardColumn("STRCOD", "STRFAC", "STR_LIG_FAV", "STR_DES");
        }

        public int STR_NAM_MAX_LENGTH { get { return 31; } }
        #endregion

        protected override void GoFactorySave()
        {
            Storage_Factory.Save(this);
        }

        public Storage_Row FindByNam(string strNam)
        {
            // The name goes through StringToRowFilter before it is placed inside the quoted
            // filter. When several rows share a name, only the first returned match is used, and
            // null comes back when none match.
            System.Data.DataRow[] drsT = this.SelectDataRows("STR_NAM='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(strNam) + "'");
            if (drsT.Length > 0)
            {
                return drsT[0].ToSpRow() as Storage_Row;

            }
            return null;
        }
    }
}
