// Stand-in for DevComponents.Editors.VisualCustomButton of the DevComponents DotNetBar control library
// (not served by any registry): the drawn part of an input control's custom button; its bounds and
// enabled state are those of the button the stand-in shows.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class VisualCustomButton : VisualItem
    {
        private readonly Control _button;

        internal VisualCustomButton(Control button)
        {
            _button = button;
        }

        public override Rectangle RenderBounds
        {
            get { return _button.Visible ? _button.Bounds : Rectangle.Empty; }
        }

        public override bool Enabled
        {
            get { return _button.Enabled; }
            set { _button.Enabled = value; }
        }
    }
}
