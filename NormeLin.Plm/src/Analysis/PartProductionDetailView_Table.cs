/*
 * A typed table of PartProductionDetailView_Row, built empty or from an SP_DataTable passed to the
 * base Table.
 */
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis
{
    public class PartProductionDetailView_Table : Table<PartProductionDetailView_Row>
    {

        public PartProductionDetailView_Table(SP_DataTable dt) : base(dt)
        {
        }

        public PartProductionDetailView_Table()
        {
        }
    }
}
