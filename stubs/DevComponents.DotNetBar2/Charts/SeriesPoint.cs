// Stand-in for DevComponents.DotNetBar.Charts.SeriesPoint of the DevComponents DotNetBar chart library
// (not served by any registry): one point of an XY series: its X value and Y values.
using System;

namespace DevComponents.DotNetBar.Charts
{
    public class SeriesPoint : IDisposable
    {
        public object ValueX { get; set; }
        public object[] ValueY { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;

        public virtual void Dispose()
        {
        }
    }
}
