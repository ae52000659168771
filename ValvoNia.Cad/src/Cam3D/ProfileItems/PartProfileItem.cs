/*
 * Represents a profile item of the part kind, which is tied to project parts through their
 * ProfileItemId. GetParts scans the owning Cam3D item's project parts for those pointing at this
 * item's id, and UpdateMetadata builds on that result to record part ids and, for a single part,
 * its name. The matching view is created on the first GetView call and cached in the shared view
 * field. Dispose releases that view and clears it, so a later GetView builds a fresh one.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    public class PartProfileItem : ProfileItem, ICam3DItemView<PartProfileItemView>
    {

        #region CONSTRUCTORS

        public PartProfileItem() : base()
        {
            // Only the parameterless constructor sets the item kinds; the copy constructors leave
            // them to the base copy.
            this.itemType = ItemType.PartProfileItem;
            this.type = ProfileItemType.Part;
        }

        public PartProfileItem(
            ProfileItem clone) : base(clone)
        {

        }

        public PartProfileItem(PartProfileItem clone) : base(clone)
        {
        }

        #endregion

        #region METHODS

        public override void Dispose()
        {
            // The view is released before the base cleanup, and the field is cleared so that
            // GetView does not hand back a disposed view.
            if (this.view != null) view.Dispose();
            this.view = null;

            base.Dispose();
        }

        public List<Part> GetParts()
        {
            // Returns null when there is no owning Cam3D item; otherwise it returns a new list,
            // which may be empty.
            if (ItemCam3D != null)
            {
                List<Part> parts = new List<Part>();
                foreach (Part item in ItemCam3D.ProjectStructure.Parts)
                {
                    // A part whose ProfileItemId is below zero never matches, even if this item's
                    // id is also negative.
                    if (item.ProfileItemId > -1 && item.ProfileItemId == this.id)
                        parts.Add(item);
                }

                return parts;
            }

            return null;
        }

        /// <summary>
        /// Clona questo oggetto
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new PartProfileItem(this);
        }

        /// <summary>
        /// Ritorna la vista associata a questa item
        /// </summary>
        /// <returns></returns>
        public PartProfileItemView GetView()
        {
            // The view is built on first use and then reused by every later call.
            if (this.view == null)
                this.view = new PartProfileItemView(this);

            return this.view as PartProfileItemView;
        }

        /// <summary>
        /// Seleziona la vista associata a questa item
        /// </summary>
        /// <param name="view"></param>
        public void SetView(PartProfileItemView view)
        {
            // Passing null clears the cache, so the next GetView builds a new view.
            if (view != this.view)
                this.view = view;
        }

        /// <summary>
        /// Aggiorna i metati di questa profile item
        /// </summary>
        public override void UpdateMetadata()
        {
            Part part = null;
            List<Part> parts = this.GetParts();
            List<int> partIds = parts?.Select(p => p.Id).ToList();
            // With no owner or no matching parts, nothing is added to the metadata.
            if (partIds != null && partIds.Count > 0)
            {
                // For example, a single part with id 7 adds platePartId 7 and its name, while
                // parts 3 and 5 add platePartId as the list [3, 5].
                if (partIds.Count == 1)
                {
                    part = ItemCam3D.ProjectStructure.Parts.GetItemById(partIds[0]);

                    if (part != null)
                    {
                        this.cam3DMetadata.Add("platePartId", part.Id);
                        this.cam3DMetadata.Add("platePartName", part.Name);
                    }
                    else
                    {
                        // If the lookup by id finds nothing, only the id is recorded, with no
                        // name.
                        this.cam3DMetadata.Add("platePartId", partIds[0]);
                    }
                }
                else
                {
                    this.cam3DMetadata.Add("platePartId", partIds);
                }
            }
        }

        #endregion
    }
}
