// Stand-in for DevComponents.AdvTree.Display.SelectionColorTable of the DevComponents DotNetBar control
// library (not served by any registry): the fill and text colour of a selected tree node.
using System.Drawing;
using DevComponents.WinForms.Drawing;

namespace DevComponents.AdvTree.Display
{
    public class SelectionColorTable
    {
        public Fill Fill { get; set; }

        public Color TextColor { get; set; } = Color.Empty;
    }
}
