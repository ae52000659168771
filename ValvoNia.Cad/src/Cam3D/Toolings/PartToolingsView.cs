/*
 * Presents PartTooling items as PartToolingView entries through the Cam3DListView base. The list
 * comes either from an existing PartToolings collection or from a plain list wrapped in a new
 * Cam3DList tagged ItemType.PartTooling, with an optional parent. An optional filter string is
 * passed to the base.
 */
namespace ValvoNia.Cad.Cam3D.Toolings
{
    public class PartToolingsView : Cam3DListView<PartTooling, PartToolingView>
    {
        /// <summary>
        /// Set only by the PartToolings constructor or the PartToolings setter; the list-based and
        /// cloning constructors leave it null.
        /// </summary>
        private PartToolings _items;

        public PartToolingsView(PartToolings items, string filter = "") : base(items, filter)
        {
            _items = items;
        }

        public PartToolingsView(System.Collections.Generic.List<PartTooling> list, string filter = "") : base(new Cam3DList<PartTooling>(ItemType.PartTooling, list, null), filter)
        {
        }

        public PartToolingsView(System.Collections.Generic.List<PartTooling> list, ICam3DItem parent, string filter = "") : base(new Cam3DList<PartTooling>(ItemType.PartTooling, list, parent), filter)
        {
        }

        public PartToolingsView(PartToolingsView clone) : base(clone)
        {
        }

        public PartToolings PartToolings
        {
            get => _items;
            set => _items = value;
        }

        public override object Clone()
        {
            return new PartToolingsView(this);
        }
    }
}
