// Stand-in for DevComponents.DotNetBar.Rendering.Office2007FormColorTable of the DevComponents DotNetBar
// control library (not served by any registry): the colours a form of the scheme paints with.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007FormColorTable
    {
        public Color BackColor { get; set; } = SystemColors.Control;

        /// <summary>The colours of an active form.</summary>
        public Office2007FormStateColorTable Active { get; set; } = new Office2007FormStateColorTable();
    }
}
