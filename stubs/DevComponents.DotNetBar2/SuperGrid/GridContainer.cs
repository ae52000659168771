// Stand-in for DevComponents.DotNetBar.SuperGrid.GridContainer of the DevComponents DotNetBar control library
// (not served by any registry): a grid element that can be ticked; a change of its tick raises the grid's AfterCheck
// event (BeforeCheck comes before a click on its check box, which the stand-in does not draw).
namespace DevComponents.DotNetBar.SuperGrid
{
    public abstract class GridContainer : GridElement
    {
        private bool isChecked;

        /// <summary>The panel the element was added to; null until then.</summary>
        public GridPanel GridPanel { get; internal set; }

        public override void InvalidateRender()
        {
            GridPanel?.SuperGrid?.Invalidate();
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                GridPanel?.SuperGrid?.DoAfterCheck(this);
            }
        }
    }
}
