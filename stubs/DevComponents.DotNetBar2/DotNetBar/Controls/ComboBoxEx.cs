// Stand-in for DevComponents.DotNetBar.Controls.ComboBoxEx of the DevComponents DotNetBar control
// library (not served by any registry): the Windows Forms combo box; when drawn by its owner it paints
// each ComboItem with the item's own font style and text colour.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                var comboItem = item as ComboItem;
                Font font = e.Font ?? Font;
                Font itemFont = comboItem != null && comboItem.FontStyle != font.Style ? new Font(font, comboItem.FontStyle) : null;
                Color color = (e.State & DrawItemState.Selected) != 0
                    ? SystemColors.HighlightText
                    : (comboItem != null && !comboItem.ForeColor.IsEmpty ? comboItem.ForeColor : e.ForeColor);
                TextRenderer.DrawText(e.Graphics, GetItemText(item), itemFont ?? font, e.Bounds, color,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                itemFont?.Dispose();
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
