namespace NormeLin.Plm.Nesting_Revision
{
    public class Nesting_Revision_Table : Table<Nesting_Revision_Row>
    {
        public Nesting_Revision_Table(SP_DataTable dt) : base(dt) { }

        public Nesting_Revision_Table() : base() { }

        protected override void SetDescription()
        {
            // The table has no single id field; rows are keyed by BAR_ID together with BASKEY_ID.
            nomTable = "Nesting_Revision";
            sChampId = "";
            CreateColumn(new string[] { "USE_ID", "NEDR_ACTION" });
            CreateKey(new string[] { "BAR_ID", "BASKEY_ID" });
            CreateStandardColumn(new string[] { "CDATE", "MDATE", "PERS_ID", "NEDR_NOTES" });
            return;
        }

        protected override void GoFactorySave()
        {
            // Saving goes through Nesting_Revision_Factory for this table.
            Nesting_Revision_Factory.Save(this);
        }
    }
}
