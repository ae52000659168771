/*
 * Passes a WorkstationViewTable to a workstation import that always uses file selection; the table
 * is given at construction and can be replaced later.
 */
using NormeLin.Plm.WorkstationView;

namespace Jalvavel.Processes.Plm.Link
{
    public class PlmWorkstationImportParameters : Processes.Api.Model.Link.ILinkImportParameters
    {
        public bool UseFileSelection => true;
        public WorkstationViewTable WsViewTable { get; set; }

        public PlmWorkstationImportParameters(WorkstationViewTable wsViewTable)
        {
            WsViewTable = wsViewTable;
        }
    }
}
