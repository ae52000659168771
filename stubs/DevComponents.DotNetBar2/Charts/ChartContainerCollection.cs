// Stand-in for DevComponents.DotNetBar.Charts.ChartContainerCollection of the DevComponents DotNetBar chart library
// (not served by any registry): the elements of a panel; an element added
// knows its panel and control.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartContainerCollection : Collection<ChartContainer>
    {
        private readonly ChartPanel owner;

        public ChartContainerCollection(ChartPanel owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, ChartContainer item)
        {
            item.ChartPanel = owner;
            item.ChartControl = owner.ChartControl;
            base.InsertItem(index, item);
            owner.ChartControl?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].ChartPanel = null;
            this[index].ChartControl = null;
            base.RemoveItem(index);
            owner.ChartControl?.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (ChartContainer item in this)
            {
                item.ChartPanel = null;
                item.ChartControl = null;
            }
            base.ClearItems();
            owner.ChartControl?.Invalidate();
        }
    }
}
