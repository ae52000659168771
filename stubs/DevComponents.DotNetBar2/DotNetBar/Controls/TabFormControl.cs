// Stand-in for DevComponents.DotNetBar.Controls.TabFormControl of the DevComponents DotNetBar control
// library (not served by any registry): a tab strip across the top (with a caption row when
// CaptionVisible); clicking a tab selects it, shows its panel and hides the others.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TabFormControl : Control
    {
        private const int TabHeight = 24;
        private const int CaptionHeight = 26;
        private bool _captionVisible;
        private TabFormItem _selected;

        public TabFormControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Items = new SubItemsCollection(ItemAdded);
        }

        public event EventHandler SelectedTabChanged;

        public SubItemsCollection Items { get; }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public Font TabStripFont { get; set; }

        public bool CaptionVisible
        {
            get { return _captionVisible; }
            set
            {
                _captionVisible = value;
                PerformLayout();
                Invalidate();
            }
        }

        public TabFormItem SelectedTab
        {
            get { return _selected; }
            set
            {
                if (value == _selected)
                    return;
                _selected = value;
                foreach (BaseItem item in Items)
                {
                    var tab = item as TabFormItem;
                    if (tab == null)
                        continue;
                    tab.SetChecked(tab == value);
                    if (tab.Panel != null)
                        tab.Panel.Visible = tab == value;
                }
                if (value != null && value.Panel != null)
                    value.Panel.BringToFront();
                Invalidate();
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The panels fill what the tab strip leaves below it.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, StripHeight, Width, System.Math.Max(0, Height - StripHeight)); }
        }

        private int StripHeight
        {
            get { return (_captionVisible ? CaptionHeight : 0) + TabHeight; }
        }

        private void ItemAdded(BaseItem item)
        {
            var tab = item as TabFormItem;
            if (tab == null)
                return;
            tab.Owner = this;
            if (tab.Checked || _selected == null)
            {
                _selected = null;
                SelectedTab = tab;
            }
            else if (tab.Panel != null)
            {
                tab.Panel.Visible = false;
            }
        }

        private Rectangle TabBounds(Graphics g, int index)
        {
            Font font = TabStripFont ?? Font;
            int x = 2;
            for (int i = 0; i < Items.Count; i++)
            {
                int w = (int)g.MeasureString(Items[i].Text ?? "", font).Width + 16;
                if (i == index)
                    return new Rectangle(x, StripHeight - TabHeight, w, TabHeight);
                x += w + 2;
            }
            return Rectangle.Empty;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            using (Graphics g = CreateGraphics())
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (TabBounds(g, i).Contains(e.Location) && Items[i] is TabFormItem tab)
                    {
                        SelectedTab = tab;
                        return;
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Font font = TabStripFont ?? Font;
            if (_captionVisible)
            {
                Form form = FindForm();
                using (Brush b = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(form != null ? form.Text : Text, Font, b, new Rectangle(4, 0, Width - 8, CaptionHeight),
                        new StringFormat { LineAlignment = StringAlignment.Center });
            }
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle r = TabBounds(e.Graphics, i);
                bool selected = Items[i] == _selected;
                using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                    e.Graphics.FillRectangle(back, r);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                using (Brush fore = new SolidBrush(ForeColor))
                using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    e.Graphics.DrawString(Items[i].Text ?? "", font, fore, r, sf);
            }
        }
    }
}
