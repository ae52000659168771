using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.ProductionTree.Legacy;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    // The project the path button builds (its body is in no part): the legacy production tree of each order of the shown bars,
    // on the company's handling workstations, kept to these bars (and their bundles); GetOperationsForTransform reads that tree's
    // tooling table. The jobs of several orders go into the first order's project.
    public sealed partial class FormBaseHandlingManager
    {
        private Project CreateDebugProject()
        {
            if (_bdt == null || ml == null || ml.Count == 0)
            {
                return null;
            }

            _barIds = _bdt.Select(row => row.BAR_ID.ToInt32(0)).Where(id => id > 0).Distinct().ToList();
            var bdlIds = _bdt.Select(row => row.BDL_ID.ToInt32(0)).Where(id => id > 0).Distinct().ToList();
            var wsIds = ml.Select(ws => ws.Id).ToList();

            Project result = null;
            ProductionTreeHelperV1.FilteredBarIds = new HashSet<int>(_barIds);
            ProductionTreeHelperV1.FilteredBdlIds = new HashSet<int>(bdlIds);
            try
            {
                foreach (var mefId in _bdt.Select(row => row.MEF_ID.ToInt32(0)).Where(id => id > 0).Distinct())
                {
                    var prj = ProductionTreeHelperV1.BuildTree(mefId, wsIds, new List<int>(), new List<int>());
                    if (prj == null)
                    {
                        continue;
                    }

                    if (result == null)
                    {
                        result = prj;
                    }
                    else
                    {
                        result.FabricationJobs.AddRange(prj.FabricationJobs);
                    }
                }
            }
            finally
            {
                ProductionTreeHelperV1.FilteredBarIds = null;
                ProductionTreeHelperV1.FilteredBdlIds = null;
            }

            return result;
        }
    }
}
