/*
 * Typed table of phase view rows; its save override passes the table to PhaseView_Factory.Save.
 */
namespace NormeLin.Plm.PhaseView
{
    public class PhaseView_Table : Table<PhaseView_Row>
    {

        public PhaseView_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public PhaseView_Table() { }

        protected override void GoFactorySave()
        {
            PhaseView_Factory.Save(this);
        }
    }
}
