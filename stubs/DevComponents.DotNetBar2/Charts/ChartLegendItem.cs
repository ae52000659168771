// Stand-in for DevComponents.DotNetBar.Charts.ChartLegendItem of the DevComponents DotNetBar chart library
// (not served by any registry): one line of a legend.
using System;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartLegendItem : IDisposable
    {
        public string Text { get; set; }
        public bool IsMouseOver { get; set; }

        public void InvalidateStyle()
        {
        }

        public void Dispose()
        {
        }
    }
}
