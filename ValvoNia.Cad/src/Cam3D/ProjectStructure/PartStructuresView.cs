/*
 * Typed list view that pairs PartStructures with PartStructureView items, passing the source list
 * and filter text to Cam3DListView; Clone goes through the copy constructor.
 */
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class PartStructuresView : Cam3DListView<PartStructure, PartStructureView>
    {
        #region Constructors

        public PartStructuresView(PartStructures items, string filter = "") : base(items, filter)
        {
        }

        public PartStructuresView(PartStructuresView clone) : base(clone)
        {
        }

        #endregion Constructors

        #region Methods

        public override object Clone()
        {
            return new PartStructuresView(this);
        }

        #endregion Methods
    }
}
