// Stand-in for DevComponents.AdvTree.CellImages of the DevComponents DotNetBar control library (not
// served by any registry): the images a cell shows.
using System.Drawing;

namespace DevComponents.AdvTree
{
    public class CellImages
    {
        public Image Image { get; set; }

        /// <summary>The index of the picture in the tree's image list, -1 for none.</summary>
        public int ImageIndex { get; set; } = -1;

        /// <summary>The key of the picture in the tree's image list.</summary>
        public string ImageKey { get; set; }

        /// <summary>Clears the image, so the cell shows none.</summary>
        public void ResetImage()
        {
            Image = null;
        }
    }
}
