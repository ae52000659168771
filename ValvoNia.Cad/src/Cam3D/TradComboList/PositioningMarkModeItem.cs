/*
 * Pairs a PositioningMarkMode with the integer Value and the translated Text that a combo list
 * entry carries.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad.Scribing;

namespace ValvoNia.Cad.Cam3D.TradComboList
{
    public class PositioningMarkModeItem : TradComboListItem
    {
        public PositioningMarkMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        private PositioningMarkMode mode;

        /// <summary>
        /// Sets nothing itself, so mode stays at the enum's zero value. XmlSerializer requires a
        /// public parameterless constructor like this one.
        /// </summary>
        public PositioningMarkModeItem()
        {
        }
        internal PositioningMarkModeItem(PositioningMarkMode mode)
            : this()
        {
            this.mode = mode;
            // Unchecked cast, so Value is the member's underlying number; a member equal to 3
            // gives Value 3.
            this.Value = (int)mode;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(Cad.Scribing.PositioningMarkMode), mode);
        }
    }
}
