/*
 * A drop-down-list combo box that paints its own items as plain text and keeps using the first
 * font it sees. OnDrawItem and OnSelectedIndexChanged share one cached font: whichever runs first
 * stores it, and each selection change sets Font back to it.
 */
namespace ElnoRa.NormeLinGridView.Sort
{
    using System.Drawing;
    using System.Windows.Forms;

    using DevComponents.DotNetBar.Controls;

    internal class SelectSortFieldComboBox : ComboBoxEx
    {
        private Font font = null;

        public SelectSortFieldComboBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            e.DrawBackground();
            if (this.font == null)
            {
                this.font = e.Font;
            }

            string text = string.Empty;
            // An index below zero leaves the text empty, so only the cleared background is shown.
            if (e.Index >= 0)
            {
                text = this.GetItemText(this.Items[e.Index]);
            }

            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(text, this.font, brush, e.Bounds.X, e.Bounds.Y);
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            if (this.font == null)
            {
                this.font = this.Font;
            }

            this.Font = this.font;
        }
    }
}
