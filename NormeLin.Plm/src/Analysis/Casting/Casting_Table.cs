/*
 * Defines the "Casting" table over SP_DataTable data: SetDescription sets the table name before
 * the base class builds the columns, and saving does nothing.
 */
namespace NormeLin.Plm.Analysis.Casting
{
    public class Casting_Table : Table<Casting_Row>
    {
        public Casting_Table(SP_DataTable dt) : base(dt)
        {
        }

        public Casting_Table()
        {
        }

        protected override void SetDescription()
        {
            this.nomTable = "Casting";
            base.CreateColumn();
        }

        protected override void GoFactorySave()
        {
        }
    }
}
