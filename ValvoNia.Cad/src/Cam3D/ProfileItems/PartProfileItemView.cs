/*
 * Holds the view of a part profile item, built either from the item or from another view. Both
 * constructors defer entirely to the base view.
 */
using ValvoNia;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;

namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    public class PartProfileItemView : ProfileItemView
    {
        public PartProfileItemView(PartProfileItem item) : base(item)
        {

        }

        public PartProfileItemView(PartProfileItemView clone) : base(clone)
        {

        }

        public override object Clone()
        {
            // The copy is made through the copy constructor, so the base decides what is shared.
            return new PartProfileItemView(this);
        }
    }
}
