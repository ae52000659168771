// Stand-in for FabTrol Pro's production data access (FabTrol Pro is not served by any registry).
// It reads FabTrol Pro's production tables, which this stand-in does not hold.
using System;
using System.Collections.Generic;
using Fabtrol.AutomaticDataCapture.Core.ViewModel;
using Fabtrol.AutomaticDataCapture.Production.ViewModel;
using Fabtrol.AutomaticDataCapture.Stock.ViewModel;

namespace Fabtrol.AutomaticDataCapture
{
    public class ProductionService
    {
        public List<CutlistDetail> GetCutLists(UserSession session)
        {
            throw new NotSupportedException("FabTrol Pro's production tables are not part of this stand-in.");
        }

        public BarIssueDetail GetBarDetailsForCutList(UserSession session, Guid cutlistKey)
        {
            throw new NotSupportedException("FabTrol Pro's production tables are not part of this stand-in.");
        }
    }
}
