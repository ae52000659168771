// Stand-in for DevComponents.Editors.VisualItem of the DevComponents DotNetBar control library
// (not served by any registry): a part that an input control draws (a button, a text part).
using System.Drawing;

namespace DevComponents.Editors
{
    public class VisualItem
    {
        public virtual Rectangle RenderBounds { get; set; }

        public Rectangle Bounds { get; set; }

        public bool Visible { get; set; } = true;

        public virtual bool Enabled { get; set; } = true;

        public VisualItem Parent { get; set; }

        public object Tag { get; set; }
    }
}
