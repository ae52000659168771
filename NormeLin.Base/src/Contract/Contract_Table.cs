/*
 * Defines the contract table for the shared Table base: SetDescription sets the table name, id
 * column, data columns, key and audit columns, the length properties read column size limits from
 * the underlying DataTable, and saving is handed to Contract_Factory.
 */
using ValvoNia.Base;

namespace NormeLin.Base.Contract
{
    public partial class Contract_Table : Table<Contract_Row>
    {
        public Contract_Table(SP_DataTable dt) : base(dt) { }
        public Contract_Table()
        {

        }
        /// <summary>
        /// Reads MaxLength from the underlying DataTable's name column, which is -1 when no length
        /// limit is set; CNT_DES_LENGTH works the same way for the description column.
        /// </summary>
        public int CNT_NAM_LENGTH
        {
            get { return this.GetTable().Columns[S.SQL.DAT.CON.CNT_NAM].MaxLength; }
        }

        public int CNT_DES_LENGTH
        {
            get { return this.GetTable().Columns[S.SQL.DAT.CON.CNT_DES].MaxLength; }
        }

        protected override void SetDescription()
        {
            nomTable = S.SQL.DAT.CON.TABLE;
            sChampId = S.SQL.DAT.CON.CNT_ID;
            CreateColumn(new[] { S.SQL.DAT.CON.CNT_NAM, S.SQL.DAT.CON.TYP_ID, S.SQL.DAT.CON.CNT_MEM, S.SQL.DAT.CON.CNT_COM, S.SQL.DAT.CON.SCD_ID, S.SQL.DAT.CON.CNT_BILL_WIHTOUT_REDUC, S.SQL.DAT.CON.TCN_ID });
            CreateKey(S.SQL.DAT.CON.CNT_ID);
            CreateStandardColumn(S.SQL.DAT.CON.SCD_ID_CREA, S.SQL.DAT.CON.USR_ID_CREA, S.SQL.DAT.CON.CNT_DAT_CREA, S.SQL.DAT.CON.CNT_DAT_MODIF);

        }

        protected override void GoFactorySave()
        {
            Contract_Factory.Save(this);
        }
    }
}
