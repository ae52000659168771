/*
 * Carries the options for one export to production: the target MEF by id and name, whether to
 * export the entire MEF or only the selected nestings, the run-export and shop-drawing print
 * flags, the link ids to export, and the BradavanWsIdNoExport workstation id list. It also holds
 * the nesting and detail tables, a threading manager and the subcontract export settings, and has
 * no logic of its own.
 */
using System.Collections.Generic;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Production
{
    public class ExportToProductionArgs
    {
        public int MefId { get; set; }
        public string MefName { get; set; }
        public bool RunExports { get; set; }
        public bool PrintShopDrawing { get; set; }
        public bool EntireMef { get; set; }
        public List<int> SelectedNestings { get; set; }

        public List<int> SelectedLinkIdsToExport { get; set; }
        public List<int> BradavanWsIdNoExport { get; set; }
        public Nesting_Table NestingTable { get; set; }
        public Nestdet_Table NestdetTable { get; set; }
        public IExportThreadingManager ExportThreadingManager { get; set; }

        public ExportSubContractInfo ExportSubContractInfo { get; set; }
        public bool ExportSubContract { get; set; }
    }
}
