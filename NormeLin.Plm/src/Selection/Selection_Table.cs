/*
 * Describes the PLM_Selections table for the Table base: SLC_ID as the single key and id field,
 * four standard columns, and saving through Selection_Factory.
 */
namespace NormeLin.Plm.Selection
{
    public class Selection_Table : Table<Selection_Row>
    {

        public Selection_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        protected override void SetDescription()
        {
            this.nomTable = "PLM_Selections";
            // SLC_ID is created apart from the standard columns and is the only column passed to
            // CreateKey.
            base.CreateColumn(new string[]
            {
                "SLC_ID"
            });
            base.CreateStandardColumn(new string[]
            {
                "SLC_NAME",
                "SLC_DESC",
                "SLC_COMPUTER",
                "SLC_DATE_SAVE"
            });
            base.CreateKey(new string[]
            {
                "SLC_ID"
            });
            this.sChampId = "SLC_ID";
        }

        protected override void GoFactorySave()
        {
            Selection_Factory.Save(this);
        }
    }
}
