// Stand-in for DevComponents.DotNetBar.Charts.Style.BaseVisualStyle of the DevComponents DotNetBar chart library
// (not served by any registry): the settings every visual style holds
// (nothing is drawn: a renderer)
using System;
using System.Drawing;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class BaseVisualStyle : IDisposable
    {
        public Background Background { get; set; } = new Background();
        public Padding Padding { get; set; } = new Padding();
        public Padding Margin { get; set; } = new Padding();
        public Thickness BorderThickness { get; set; } = new Thickness(0);
        public BorderPattern Border { get; } = new BorderPattern();
        public DropShadowVisualStyle DropShadow { get; } = new DropShadowVisualStyle();
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public BorderColor BorderColor { get; set; } = new BorderColor();
        public Alignment Alignment { get; set; }

        public virtual void Dispose()
        {
        }
    }
}
