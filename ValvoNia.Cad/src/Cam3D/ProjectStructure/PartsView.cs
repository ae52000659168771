/*
 * Typed list view mapping a Parts collection to PartView items, taking an optional filter string
 * and cloning through its copy constructor.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class PartsView : Cam3DListView<Part, PartView>
    {
        public PartsView(Parts items, string filter = "") : base(items, filter) { }
        public PartsView(PartsView clone) : base(clone) { }

        public override object Clone()
        {
            return new PartsView(this);
        }
    }
}
