// Stand-in for FabTrol Pro's bar with the parts nested on it (FabTrol Pro is not served by any registry).
using System.Collections.Generic;
using Fabtrol.McKenzie.DataAbstraction.WorkCompletion.SupportClasses;

namespace Fabtrol.AutomaticDataCapture.Production.ViewModel
{
    public class BarGroupDetail
    {
        public BarDetail BarDetail { get; set; }

        public List<PartDetail> PartDetails { get; } = new List<PartDetail>();
    }
}
