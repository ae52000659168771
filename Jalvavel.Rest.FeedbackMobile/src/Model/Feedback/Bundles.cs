/*
 * Collection of bundles that also serves as a ProductionEntities collection: BundlesList holds the
 * bundles, and the ProductionEntityList override exposes them as their base type. Both are
 * serialized.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile", Name = "Bundles")]
    [Description("Bundles")]
    public class Bundles : ProductionEntities
    {
        private List<Bundle> bundles = new List<Bundle>();

        [DataMember(Name = "Bundles")]
        [Description("Bundles")]
        public virtual List<Bundle> BundlesList
        {
            get { return bundles; }
            set { bundles = value; }
        }

        /// <summary>
        /// Rebuilt from BundlesList on every read, so edits to the returned list are not kept.
        /// BundlesList must be non-null here, since Cast on a null source throws.
        /// </summary>
        [DataMember(Name = "ProductionEntities")]
        public override List<ProductionEntity> ProductionEntityList
        {
            get
            {
                return BundlesList.Cast<ProductionEntity>().ToList();
            }
        }
        public Bundles()
        {
        }

        public Bundles(List<Bundle> bundles)
        {
            // Goes through the virtual property, so a subclass that overrides it controls where
            // the list is stored.
            this.BundlesList = bundles;
        }
    }
}
