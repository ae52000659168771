/*
 * Typed table of PartFilter_Row that sets its description key before building its columns, and
 * whose save step does nothing.
 */
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Analysis.PartFilter
{
    public class PartFilter_Table : Table<PartFilter_Row>
    {
        public PartFilter_Table(SP_DataTable dt) : base(dt) { }
        public PartFilter_Table() { }

        protected override void SetDescription()
        {
            nomTable = "Plm.MfgLogicalData/Analysis.PartFilter/PartFilter_Table";
            CreateColumn();
        }
        protected override void GoFactorySave()
        {
        }
    }
}
