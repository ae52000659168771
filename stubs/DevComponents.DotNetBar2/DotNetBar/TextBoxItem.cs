// Stand-in for DevComponents.DotNetBar.TextBoxItem of the DevComponents DotNetBar control library
// (not served by any registry): a text box item of a bar; TextBox is the Windows Forms text box it shows.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar
{
    public class TextBoxItem : BaseItem
    {
        public TextBoxItem()
        {
            TextBox.TextChanged += (s, e) => TextChanged?.Invoke(this, e);
            TextBox.GotFocus += (s, e) => GotFocus?.Invoke(this, e);
            TextBox.LostFocus += (s, e) => LostFocus?.Invoke(this, e);
            TextBox.KeyPress += (s, e) => KeyPress?.Invoke(this, e);
            TextBox.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
            TextBox.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
        }

        public event KeyEventHandler KeyUp;

        public event KeyEventHandler KeyDown;

        /// <summary>The keys that activate the item (kept; no key is dispatched here).</summary>
        public System.Collections.Generic.List<eShortcut> Shortcuts { get; } = new System.Collections.Generic.List<eShortcut>();

        public bool Focused => TextBox.Focused;

        public void SelectAll() => TextBox.SelectAll();

        public int MaxLength
        {
            get { return TextBox.MaxLength; }
            set { TextBox.MaxLength = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return TextBox.TextAlign; }
            set { TextBox.TextAlign = value; }
        }

        public event KeyPressEventHandler KeyPress;

        public event EventHandler TextChanged;

        public event EventHandler GotFocus;

        public event EventHandler LostFocus;

        public TextBoxX TextBox { get; } = new TextBoxX();

        /// <summary>The second custom button of the item's text box.</summary>
        public DevComponents.Editors.InputButtonSettings ButtonCustom2 => TextBox.ButtonCustom2;

        public override string Text
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value; }
        }

        public int TextBoxWidth
        {
            get { return TextBox.Width; }
            set { TextBox.Width = value; }
        }

        public string WatermarkText
        {
            get { return TextBox.WatermarkText; }
            set { TextBox.WatermarkText = value; }
        }

        public Color WatermarkColor { get; set; } = SystemColors.GrayText;

        public bool AlwaysShowCaption { get; set; }

        public bool WatermarkEnabled { get; set; } = true;

        public string Caption { get; set; } = "";

        public void Focus()
        {
            TextBox.Focus();
        }
    }
}
