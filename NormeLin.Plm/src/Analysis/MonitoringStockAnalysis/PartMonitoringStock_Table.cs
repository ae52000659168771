/*
 * Typed table of PartMonitoringStock_Row items; it wraps a filled SP_DataTable or starts empty,
 * and names itself for the base Table.
 */
using ValvoNia.Base;
using System.Data.Common;

namespace NormeLin.Plm.Analysis.MonitoringStockAnalysis
{
    public class PartMonitoringStock_Table : Table<PartMonitoringStock_Row>
    {
        public PartMonitoringStock_Table(SP_DataTable dt)
            : base(dt)
        {

        }

        public PartMonitoringStock_Table()
            : base()
        {
        }

        protected override void SetDescription()
        {
            this.nomTable = "Rapport_Perforations";
        }
    }
}
