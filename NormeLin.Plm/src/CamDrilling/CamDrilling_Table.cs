/*
 * Describes the table behind CamDrilling_Row. SetDescription supplies the table name, an empty id
 * field, seven column names and an empty key. The table can wrap an existing SP_DataTable or start
 * empty.
 */
namespace NormeLin.Plm.CamDrilling
{
    public partial class CamDrilling_Table : Table<CamDrilling_Row>
    {
        public CamDrilling_Table(SP_DataTable dt) : base(dt)
        {
        }

        public CamDrilling_Table()
        {
        }

        protected override void SetDescription()
        {
            base.nomTable = lm.iwe(0x91da6);
            this.sChampId = "";
            base.CreateColumn(new string[] { lm.iwe(0x91d74), lm.iwe(0x91d4c), lm.iwe(0x9262a), lm.iwe(0x92622), lm.iwe(0x92639), lm.iwe(0x92998), lm.iwe(0x92949) });
            base.CreateKey(new string[] { "" });
        }

        protected override void GoFactorySave()
        {
        }
    }
}
