/*
 * Groups the inputs for exporting subcontracting data to production: the export process, the
 * chosen subcontractor exports, the current element, an optional part table and the grid columns.
 * The constructor sets every value it takes, and the properties expose them read-only.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Plm.Production;
using NormeLin.Plm.Subcontracting;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Jalvavel.Processes.Plm.SubContracting
{
    public class ExportSubConToProductionArgs
    {
        private SubcontractingPart_Table subcontractingPartTable;

        public ExportToProductionProcess ExportToProductionProcess { get; }

        public List<SubContractorExport> SelectedSubcontractorExport { get; }

        public Element CurrentMef { get; }
        public SubcontractingPart_Table SubcontractingPartTable
        {
            get
            {
                // When no table was passed in, every read runs GetByMefId again and nothing is
                // cached. CurrentMef must then be non-null, since its ID is read.
                if (this.subcontractingPartTable != null) return subcontractingPartTable;
                return SubcontractingPart_Factory.GetByMefId(CurrentMef.ID);
            }
        }
        public SubcontractingPart_Row SubcPartRowSelected { get; }

        public List<DataGridViewColumn> Columns { get;}

        public ExportSubConToProductionArgs(ExportToProductionProcess exportToProductionProcess, List<SubContractorExport> selectedSubcontractorExport, Element currentMef, SubcontractingPart_Table table, List<DataGridViewColumn> columns)
        {
            ExportToProductionProcess = exportToProductionProcess;
            SelectedSubcontractorExport = selectedSubcontractorExport;
            CurrentMef = currentMef;
            this.subcontractingPartTable = table;
            Columns = columns;
        }
    }
}
