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
            ButtonClear = new InputButtonSettings(this, e => Text = "");
        }

        public event EventHandler ButtonCustomClick;

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public InputButtonSettings ButtonCustom { get; }

        // The clear button empties the text (053's stock test form Form1 shows it).
        public InputButtonSettings ButtonClear { get; }

        public eDotNetBarStyle Style { get; set; }
    }
}
