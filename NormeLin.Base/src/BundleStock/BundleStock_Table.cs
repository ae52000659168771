/*
 * Describes the stock-bundle table's name, id field and columns for the Table base class, and
 * sends saving to BundleStock_Factory.
 */
namespace NormeLin.Base.BundleStock
{
    public class BundleStock_Table : Table<BundleStock_Row>
    {
        #region Constructeurs
        public BundleStock_Table(SP_DataTable dt) : base(dt) { }
        public BundleStock_Table() { }
        #endregion

        protected override void SetDescription()
        {
            this.nomTable = ed.azm(599009);
            this.sChampId = ed.azm(598951);
            base.CreateColumn(ed.azm(599034), ed.azm(599037), ed.azm(598980), ed.azm(598991), ed.azm(598999), ed.azm(599007));
            base.CreateKey();
            base.CreateAllStandardColumn();
        }

        protected override void GoFactorySave()
        {
            // No connection is passed, so the save runs on ConnexionManager.Default with the
            // factory's shared adapter, which holds whichever query the factory ran last.
            BundleStock_Factory.Save(this);
        }
    }
}
