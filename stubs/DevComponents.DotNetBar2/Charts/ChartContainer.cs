// Stand-in for DevComponents.DotNetBar.Charts.ChartContainer of the DevComponents DotNetBar chart library
// (not served by any registry): an element of a chart control's panel, with its
// titles and styles (nothing is drawn: a renderer)
using System;
using System.Collections.ObjectModel;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts
{
    public class ChartContainer : IDisposable
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public ChartControl ChartControl { get; internal set; }
        public ChartPanel ChartPanel { get; internal set; }
        public Collection<ChartTitle> Titles { get; } = new Collection<ChartTitle>();
        public VisualStyles<BaseVisualStyle> ContainerVisualStyles { get; } = new VisualStyles<BaseVisualStyle>();
        public EffectiveStyles EffectiveContainerStyles { get; } = new EffectiveStyles();
        public ScrollBarLite HScrollBar { get; } = new ScrollBarLite();
        public ScrollBarLite VScrollBar { get; } = new ScrollBarLite();

        /// <summary>
        /// Asks the control that shows the element to paint again.
        /// </summary>
        public void InvalidateRender()
        {
            ChartControl?.Invalidate();
        }

        public virtual void Dispose()
        {
        }
    }
}
