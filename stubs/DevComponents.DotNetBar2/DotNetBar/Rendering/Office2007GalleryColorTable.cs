// Stand-in for DevComponents.DotNetBar.Rendering.Office2007GalleryColorTable of the DevComponents DotNetBar
// control library (not served by any registry): the colours of a gallery's group labels.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007GalleryColorTable
    {
        public Color GroupLabelBackground { get; set; } = SystemColors.Control;

        public Color GroupLabelText { get; set; } = SystemColors.ControlText;

        public Color GroupLabelBorder { get; set; } = SystemColors.ControlDark;
    }
}
