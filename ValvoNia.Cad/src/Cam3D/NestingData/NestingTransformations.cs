/*
 * Links one nesting, by its id, to the transformations held in the base class, and resolves that
 * id against the owning Cam3D's optimizing nestings. GetCam3DItem returns the nesting itself,
 * while GetProfileItem goes one step further to the profile of the nesting's first stock. Both
 * return null unless ItemCam3D is set and the id is not negative.
 */
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.NestingData
{
    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, NestingId={this.cam3DItemId}, Transformations={this.Transformations.Count}]")]
    public class NestingTransformations : Cam3DItemData.Cam3DItemTransformations
    {
        /// <summary>
        /// Stored in the base field cam3DItemId, so setting it changes what GetCam3DItem and
        /// GetProfileItem look up.
        /// </summary>
        public int NestingId
        {
            get { return this.cam3DItemId; }
            set { this.cam3DItemId = value; }
        }

        public NestingTransformations() : base(ItemType.NestingTransformation) { /* Default Constructor */ }
        public NestingTransformations(int nestingId) : base(nestingId) { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone">
        /// </param>
        public NestingTransformations(NestingTransformations clone) : base(clone)
        {
            /* Nothing to Clone, just Create */
        }

        /// <summary>
        /// Make a copy of this object
        /// </summary>
        /// <returns>Returns a copy of this object</returns>
        public override object Clone() { return new NestingTransformations(this); }

        public override ICam3DItem GetCam3DItem()
        {
            if (Cam3DItemId > -1 && ItemCam3D != null) return ItemCam3D.Optimizing.Nestings.GetItemById(this.cam3DItemId);
            return null;
        }

        public override ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem GetProfileItem()
        {
            if (Cam3DItemId > -1 && ItemCam3D != null)
            {
                ValvoNia.Cad.Cam3D.Optimizing.Nesting nesting = ((Cam3D) ItemCam3D).Optimizing.Nestings.GetItemById(this.cam3DItemId);
                if (nesting != null)
                {
                    List<ValvoNia.Cad.Cam3D.Optimizing.NestingStock> nestStocks = nesting.GetStocks();
                    // A null or empty stock list gives null here, so the method returns null; when
                    // a nesting has several stocks, only the first one's profile is used.
                    ValvoNia.Cad.Cam3D.Optimizing.NestingStock nestStock = nestStocks == null ? null : nestStocks.FirstOrDefault();
                    if (nestStock != null) return nestStock.GetProfileItem();
                }
                return null;
            }
            return null;
        }

    }
}
