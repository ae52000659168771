/*
 * Describes the template table, with XLS_ID as id and key plus four data columns. Saves go to
 * Xls_Template_Factory.Save, which writes through the adapter of the factory's latest load.
 */
namespace NormeLin.Plm.Xls_Template
{
    public class Xls_Template_Table : NormeLin.Table<Xls_Template_Row>
    {
        public Xls_Template_Table(NormeLin.SP_DataTable dt)
            : base(dt)
        {
        }

        public Xls_Template_Table()
        {
        }

        protected override void SetDescription()
        {
            nomTable = "Xls_TEMPLATE";
            sChampId = "XLS_ID";
            CreateColumn("XLS_NAM", "TOL_COR", "XLS_DES", "XLS_FILE");
            CreateKey("XLS_ID");
            CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            Xls_Template_Factory.Save(this);
        }
    }
}
