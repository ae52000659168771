// Stand-in for DevComponents.DotNetBar.SuperGrid.GridImageEditControl of the DevComponents DotNetBar control library
// (not served by any registry): the image a grid cell shows, taken from an image list, and how it is sized.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridImageEditControl : Control, IGridCellEditControl
    {
        public ImageList ImageList { get; set; }

        public ImageSizeMode ImageSizeMode { get; set; }

        public Image Image { get; set; }

        /// <summary>The cell being shown; the grid sets it before it hands the editor the cell's value.</summary>
        public GridCell EditorCell { get; set; }

        /// <summary>Takes the cell's value: an image shows as it is.</summary>
        public virtual void SetValue(object value)
        {
            Image = value as Image;
        }

        /// <summary>Draws the image in the cell's bounds.</summary>
        public virtual void CellRender(Graphics g)
        {
            if (Image != null && EditorCell != null)
                g.DrawImage(Image, EditorCell.GetCellEditBounds(this));
        }
    }
}
