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
        public bool FocusCuesEnabled { get; set; } = true;

        public eDotNetBarStyle Style { get; set; }

        /// <summary>The data members the drop-down shows as columns, comma-separated (kept: the stand-in's list shows the DisplayMember).</summary>
        public string DropDownColumns { get; set; }

        /// <summary>The headers of those columns, one a line.</summary>
        public string DropDownColumnsHeaders { get; set; }

        /// <summary>Whether the item height follows the font (kept for callers; the stand-in keeps ItemHeight as set).</summary>
        public bool AutoItemHeight { get; set; } = true;

        /// <summary>The images the items name by index (053's alarm translation-import dialog's language flags).</summary>
        public ImageList Images { get; set; }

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
                Rectangle textBounds = e.Bounds;
                if (comboItem?.Image != null)
                {
                    e.Graphics.DrawImage(comboItem.Image, e.Bounds.Left, e.Bounds.Top, comboItem.Image.Width * e.Bounds.Height / System.Math.Max(1, comboItem.Image.Height), e.Bounds.Height);
                    textBounds = new Rectangle(e.Bounds.Left + comboItem.Image.Width * e.Bounds.Height / System.Math.Max(1, comboItem.Image.Height) + 2, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(item), itemFont ?? font, textBounds, color,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                itemFont?.Dispose();
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
