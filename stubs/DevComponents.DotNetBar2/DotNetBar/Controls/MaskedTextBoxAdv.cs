// Stand-in for DevComponents.DotNetBar.Controls.MaskedTextBoxAdv of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms masked text box with a custom button.
using System;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    public class MaskedTextBoxAdv : MaskedTextBox
    {
        public MaskedTextBoxAdv()
        {
            ButtonCustom = new InputButtonSettings(this, e => ButtonCustomClick?.Invoke(this, e));
        }

        public event EventHandler ButtonCustomClick;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonCustom { get; }

        public eDotNetBarStyle Style { get; set; }
    }
}
