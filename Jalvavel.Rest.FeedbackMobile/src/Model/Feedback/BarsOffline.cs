/*
 * Offline variant of the bar collection: it keeps its own typed list of BarOffline items and
 * exposes it to base-class consumers through the BarsList override as a list of Bar.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "BarsOffline")]
    [Description("BarsOffline")]
    public class BarsOffline : Bars
    {
        private List<BarOffline> bars = new List<BarOffline>();

        [DataMember(Name = "BarsOffline")]
        [Description("BarsOffline")]
        public List<BarOffline> BarsOfflineList
        {
            get { return this.bars; }
            set { this.bars = value; }
        }

        /// <summary>
        /// Each read builds a new List&lt;Bar&gt; from the backing list, so adding or removing
        /// items on the result leaves BarsOfflineList unchanged. A null backing list yields null
        /// rather than an empty list.
        /// </summary>
        public override List<Bar> BarsList
        {
            get
            {
                List<Bar> enumerable = null;
                if (this.bars != null)
                    enumerable = this.bars.AsEnumerable<BarOffline>().ToList<Bar>();
                return enumerable;
            }
        }
        public BarsOffline()
        {
        }

        public BarsOffline(List<BarOffline> bars)
        {
            this.bars = bars;
        }
    }
}
