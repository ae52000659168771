/*
 * Describes the REVISION table to the generic Table base. The key is COM_ID plus REV_NUM, with
 * four ordinary columns and four standard ones. Saving goes through Revision_Factory.
 */
namespace NormeLin.Plm.Revision
{
    public partial class Revision_Table : Table<Revision_Row>
    {
        public Revision_Table(SP_DataTable dt) : base(dt) { }
        public Revision_Table() : base() { }

        protected override void SetDescription()
        {
            nomTable = "REVISION";
            // The key is declared before the columns here; both key names also appear in the
            // ordinary column list below.
            base.CreateKey(new string[2]
            {
                Revision_Table.Key.COM_ID.ToString(),
                Revision_Table.Key.REV_NUM.ToString()
            });

            sChampId = "";
            base.CreateColumn(new string[4]
            {
                Revision_Table.Key.COM_ID.ToString(),
                Revision_Table.Key.REV_NUM.ToString(),
                Revision_Table.Key.REV_DES.ToString(),
                Revision_Table.Key.REV_WGH.ToString()
            });
            // REV_DAT and REV_SUR are registered as standard columns together with CRE_USI and
            // CRE_DAT.
            base.CreateStandardColumn(new string[4]
            {
                Revision_Table.Key.REV_DAT.ToString(),
                Revision_Table.Key.REV_SUR.ToString(),
                Revision_Table.Key.CRE_USI.ToString(),
                Revision_Table.Key.CRE_DAT.ToString()
            });
        }

        protected override void GoFactorySave()
        {
            // Revision_Factory.Save uses the adapter stored by the factory's last Get call, so the
            // table must have been loaded through that factory first.
            Revision_Factory.Save(this);
        }
    }
}
