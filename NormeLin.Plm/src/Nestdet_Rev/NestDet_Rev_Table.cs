/*
 * Describes the Nestdet_Rev layout for the generic Table base. SetDescription registers the
 * standard columns, a key and the data columns, and GoFactorySave passes the table to
 * Nestdet_Rev_Factory for writing.
 */
namespace NormeLin.Plm.Nestdet_Rev
{
    public class Nestdet_Rev_Table : Table<Nestdet_Rev_Row>
    {

        public Nestdet_Rev_Table(SP_DataTable dt) : base(dt) { }
        public Nestdet_Rev_Table() : base() { }


        protected override void SetDescription()
        {
            nomTable = "Nestdet_Rev";

            this.CreateStandardColumn("ID_NESTDET", "NED_NAM", "NED_CRE", "NED_REC");
            sChampId = "";

            // The key combines ID_NESTDET with NED_REV_DEB rather than the detail id alone.
            CreateKey("ID_NESTDET", "NED_REV_DEB");

            CreateColumn("ID_NESTING", "ID_NESTBAR", "NED_NES_POS", "NED_BAR_POS", "NED_ACT_QYT", "NED_WID", "NED_LEN", "NED_QTY", "NED_ITE_ID", "NED_PROJECT", "NED_NCD_ID", "NED_PART");



        }

        protected override void GoFactorySave()
        {
            Nestdet_Rev_Factory.Save(this);
        }



    }
}
