/*
 * Offline bundle collection that stores BundleOffline items in its own list and hands them to
 * Bundles consumers through the BundlesList override.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "BundlesOffline")]
    [Description("BundlesOffline")]
    public class BundlesOffline : Bundles
    {
        /// <summary>
        /// This field is separate from the base class's field of the same name. Setting BundlesList
        /// runs the base setter and fills the base field, while reading BundlesList returns a copy
        /// of this list, so the two can differ.
        /// </summary>
        private List<BundleOffline> bundles = new List<BundleOffline>();

        [DataMember(Name = "BundlesOffline")]
        [Description("BundlesOffline")]
        public List<BundleOffline> BundlesOfflineList
        {
            get { return this.bundles; }
            set { this.bundles = value; }
        }

        /// <summary>
        /// Returns a new List&lt;Bundle&gt; copied from the offline list on each read, or null when
        /// that list is null; the base ProductionEntityList then needs this to be non-null.
        /// </summary>
        public override List<Bundle> BundlesList
        {
            get
            {
                List<Bundle> enumerable = null;
                if (this.bundles != null)
                    enumerable = this.bundles.AsEnumerable<BundleOffline>().ToList<Bundle>();
                return enumerable;
            }
        }
        public BundlesOffline()
        {
        }

        public BundlesOffline(List<BundleOffline> bundles)
        {
            this.bundles = bundles;
        }
    }
}
