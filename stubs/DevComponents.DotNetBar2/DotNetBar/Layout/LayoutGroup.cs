// Stand-in for DevComponents.DotNetBar.Layout.LayoutGroup of the DevComponents DotNetBar control
// library (not served by any registry): lays its items out left to right, starting a new row where
// the next item no longer fits; rows sized in percent share the height the others leave.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Layout
{
    public class LayoutGroup : LayoutItemBase
    {
        public LayoutItemCollection Items { get; } = new LayoutItemCollection();

        public eLayoutPosition TextPosition { get; set; }

        internal override void ShowContent(bool show)
        {
            foreach (LayoutItemBase item in Items)
                item.ShowContent(show && item.Visible);
        }

        internal override void Arrange(Rectangle bounds)
        {
            var rows = new List<List<LayoutItemBase>>();
            var row = new List<LayoutItemBase>();
            int x = 0;
            foreach (LayoutItemBase item in Items)
            {
                if (!item.Visible)
                    continue;
                int w = ItemWidth(item, bounds.Width);
                if (row.Count > 0 && x + w > bounds.Width)
                {
                    rows.Add(row);
                    row = new List<LayoutItemBase>();
                    x = 0;
                }
                row.Add(item);
                x += w;
            }
            if (row.Count > 0)
                rows.Add(row);

            int fixedHeight = 0, percent = 0;
            foreach (List<LayoutItemBase> r in rows)
            {
                if (IsPercentRow(r))
                    percent += RowPercent(r);
                else
                    fixedHeight += RowHeight(r);
            }
            int left = Math.Max(0, bounds.Height - fixedHeight);

            int y = bounds.Y;
            foreach (List<LayoutItemBase> r in rows)
            {
                int h = IsPercentRow(r) ? (percent == 0 ? 0 : left * RowPercent(r) / percent) : RowHeight(r);
                int rx = bounds.X;
                foreach (LayoutItemBase item in r)
                {
                    int w = ItemWidth(item, bounds.Width);
                    item.Arrange(new Rectangle(rx, y, w, h));
                    rx += w;
                }
                y += h;
            }
        }

        private static int ItemWidth(LayoutItemBase item, int available)
        {
            int w = item.WidthType == eLayoutSizeType.Percent ? available * item.Width / 100 : item.Width;
            return Math.Max(w, item.MinSize.Width);
        }

        private static bool IsPercentRow(List<LayoutItemBase> row) => row.Exists(i => i.HeightType == eLayoutSizeType.Percent);

        private static int RowPercent(List<LayoutItemBase> row)
        {
            int p = 0;
            foreach (LayoutItemBase item in row)
                if (item.HeightType == eLayoutSizeType.Percent)
                    p = Math.Max(p, item.Height);
            return p;
        }

        private static int RowHeight(List<LayoutItemBase> row)
        {
            int h = 0;
            foreach (LayoutItemBase item in row)
                h = Math.Max(h, Math.Max(item.Height, item.MinSize.Height));
            return h;
        }
    }
}
