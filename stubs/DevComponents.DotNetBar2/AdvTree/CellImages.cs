// Stand-in for DevComponents.AdvTree.CellImages of the DevComponents DotNetBar control library (not
// served by any registry): the images a cell shows.
using System.Drawing;

namespace DevComponents.AdvTree
{
    public class CellImages
    {
        public Image Image { get; set; }

        /// <summary>Clears the image, so the cell shows none.</summary>
        public void ResetImage()
        {
            Image = null;
        }
    }
}
