// Stand-in for DevComponents.DotNetBar.Charts.Style.Background of the DevComponents DotNetBar chart library
// (not served by any registry): the colours an element is filled with.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class Background : IDisposable
    {
        public Background()
        {
        }

        public Background(Color color)
        {
            Color1 = color;
        }

        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public HatchFillType HatchFillType { get; set; }
        public BackFillType BackFillType { get; set; }

        public void Dispose()
        {
        }
    }
}
