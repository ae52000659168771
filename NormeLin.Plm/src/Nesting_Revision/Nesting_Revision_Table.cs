namespace NormeLin.Plm.Nesting_Revision
{
    public class Nesting_Revision_Table : Table<Nesting_Revision_Row>
    {
        public Nesting_Revision_Table(SP_DataTable dt) : base(dt) { }

        public Nesting_Revision_Table() : base() { }

        protected override void SetDescription()
        {
            // The table has no single id field; rows are keyed by NES_ID together with NRV_NUM.
            nomTable = "Nesting_Revision";
            sChampId = "";
            CreateColumn(new string[] { "NRV_DAT", "NRV_DES" });
            CreateKey(new string[] { "NES_ID", "NRV_NUM" });
            CreateStandardColumn(new string[] { });
            return;
        }

        protected override void GoFactorySave()
        {
            // Saving goes through Nesting_Revision_Factory for this table.
            Nesting_Revision_Factory.Save(this);
        }
    }
}
