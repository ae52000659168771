/*
 * Provides a list view over a collection of part profile items, pairing each item with its view
 * through the generic base. An optional filter string is passed on to the base.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    public class PartProfileItemsView : Cam3DListView<PartProfileItem, PartProfileItemView>
    {
        #region CONSTRUCTORS

        public PartProfileItemsView(PartProfileItemsView clone) : base(clone)
        {
        }

        public PartProfileItemsView(PartProfileItems items, string filter = "") : base(items, filter)
        {
        }

        #endregion

        #region METHODS

        /// <summary>
        /// CLona questo oggetto
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The copy keeps what the base copy constructor carries over from this view.
            return new PartProfileItemsView(this);
        }

        #endregion
    }
}
