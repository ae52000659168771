/*
 * Combo entry pairing a MarkLocation with its integer value and its translated display text.
 */
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Pcs.Import
{
    public class MarkLocationItem : TradComboListItem
    {
        private MarkLocation location;

        public MarkLocation Location
        {
            get => this.location;
            set => this.location = value;
        }

        public MarkLocationItem() { }

        internal MarkLocationItem(MarkLocation location) : this()
        {
            this.location = location;
            // Value holds the enum's underlying integer, so the list can be matched by number.
            Value = (int) location;
            Text = Traduction.GetTradEnumKeyWord(typeof(MarkLocation), location);
        }
    }
}
