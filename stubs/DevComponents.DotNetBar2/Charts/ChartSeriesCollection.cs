// Stand-in for DevComponents.DotNetBar.Charts.ChartSeriesCollection of the DevComponents DotNetBar chart library
// (not served by any registry): the series of an XY chart; a series added knows its chart.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartSeriesCollection : Collection<ChartSeries>
    {
        private readonly ChartXy owner;

        public ChartSeriesCollection(ChartXy owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, ChartSeries item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (ChartSeries item in this)
                item.Parent = null;
            base.ClearItems();
        }
    }
}
