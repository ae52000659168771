/*
 * Typed table of ReportUgr_Row whose description declares one column, a two-field key and four
 * named standard columns, with saving routed through ReportUgr_Factory.Save.
 */
namespace NormeLin.Base.ReportUgr
{
    public class ReportUgr_Table : Table<ReportUgr_Row>
    {
        /// <summary>
        /// Contient des informations d'un tableau ReportUgr
        /// </summary>
        public ReportUgr_Table(SP_DataTable dt) : base(dt)
        { }

        public ReportUgr_Table()
        { }

        protected override void SetDescription()
        {
            base.nomTable = ed.azm(92248);
            base.CreateColumn(new[] { ed.azm(94971) });
            // Two key fields: a row is identified by the pair rather than by a single id, and no
            // sChampId is set.
            base.CreateKey(new[] { ed.azm(92165), ed.azm(92172) });
            base.CreateStandardColumn(new[] { ed.azm(92199), ed.azm(92200), ed.azm(92205), ed.azm(92221) });
        }

        protected override void GoFactorySave()
        {
            ReportUgr_Factory.Save(this);
        }
    }
}
