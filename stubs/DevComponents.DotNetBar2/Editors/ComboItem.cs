// Stand-in for DevComponents.Editors.ComboItem of the DevComponents DotNetBar control library (not
// served by any registry): an entry of a ComboBoxEx, with its own font style and text colour.
using System.Drawing;

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public ComboItem()
        {
        }

        public ComboItem(string text)
        {
            Text = text;
        }

        public ComboItem(string text, Image image)
        {
            Text = text;
            Image = image;
        }

        public string Text { get; set; } = "";

        /// <summary>The picture drawn before the text.</summary>
        public Image Image { get; set; }

        public object Tag { get; set; }

        public object Value { get; set; }

        public FontStyle FontStyle { get; set; } = FontStyle.Regular;

        public Color ForeColor { get; set; } = Color.Empty;

        public Color BackColor { get; set; } = Color.Empty;

        /// <summary>The text the list shows; an entry built from no text shows empty.</summary>
        public override string ToString()
        {
            return Text ?? string.Empty;
        }
    }
}
