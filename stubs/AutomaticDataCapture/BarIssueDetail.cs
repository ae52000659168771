// Stand-in for FabTrol Pro's bars of a cut list, to issue and already issued (FabTrol Pro is not served by any registry).
using System.Collections.Generic;

namespace Fabtrol.AutomaticDataCapture.Production.ViewModel
{
    public class BarIssueDetail
    {
        public List<BarGroupDetail> BarGroupDetailsToIssue { get; } = new List<BarGroupDetail>();

        public List<BarGroupDetail> BarsAlreadyIssued { get; } = new List<BarGroupDetail>();

        /// <summary>Puts bars that were issued back among the bars to issue.</summary>
        public void ReissueBars(List<BarGroupDetail> bars)
        {
            foreach (BarGroupDetail bar in bars.ToArray())
            {
                this.BarsAlreadyIssued.Remove(bar);
                this.BarGroupDetailsToIssue.Add(bar);
            }
        }
    }
}
