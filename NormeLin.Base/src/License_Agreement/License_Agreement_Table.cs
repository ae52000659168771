/*
 * Describes the license agreement table to the base Table class: its name, id field, key and
 * standard columns. Saving goes to the factory, which writes through the adapter of its last read.
 */
namespace NormeLin.Base.License_Agreement
{
    public class License_Agreement_Table : Table<License_Agreement_Row>
    {
        public License_Agreement_Table( SP_DataTable dt) : base(dt)
        {
        }

        public License_Agreement_Table()
        {
        }

        #region Méthode

        #region Définition du Type de Table

        protected override void SetDescription()
        {
            this.nomTable = ed.azm(199181);
            this.sChampId = ed.azm(204005);
            // No columns are declared beyond the key and standard ones.
            this.CreateColumn(new string[] { });
            this.CreateKey(new string[] { ed.azm(199651) });
            this.CreateStandardColumn(new string[] { ed.azm(199659) });
        }

        #endregion

        #region Save

        protected override void GoFactorySave()
        {
            License_Agreement_Factory.Save(this);
        }

        #endregion

        #endregion
    }
}
