using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// The fields and routines of the workstation tile that the pieces use and no piece declares,
    /// written from their callers (Workstation.Constructor, .OnWorstationDoubleClick, .Refresh, .MyPaint and .OnMouseDown).
    /// </summary>
    public partial class Workstation
    {
        private bool bCanOpenLayout = true;
        private bool isCalledBySupervisor;
        // One-paint flags of MyPaint: a click sets nonEditString; recalculateBounds is only reset.
        private bool nonEditString;
        private bool recalculateBounds;

        /// <summary>
        /// Sizes the tile for the current zoom (as a scaling by 1 does) and places its zones.
        /// </summary>
        private void LayoutPictureBox()
        {
            ScaleControl(new SizeF(1f, 1f), BoundsSpecified.Size);
        }

        /// <summary>
        /// The tooling box can be expanded when the tile holds toolings: the expand button, the
        /// "Show the tools" entry and the rows are shown only then.
        /// </summary>
        private bool CanExpand()
        {
            return toolingCollection != null && toolingCollection.Count > 0;
        }

        private bool IsToolingBoxVisible()
        {
            return CanExpand();
        }

        /// <summary>
        /// A tooling can be dropped on the tile when it stands on a layout that is not read-only.
        /// </summary>
        private bool ManageApplication()
        {
            Layout layout = Parent as Layout;
            return layout != null && !layout.ReadOnly;
        }

        /// <summary>
        /// Drops the action in progress: the press point of a move or drag and the move band.
        /// </summary>
        private void ResetAction()
        {
            dragOffset = Point.Empty;
            startDragMove = false;
        }

        /// <summary>
        /// Called by MyPaint before it lays out the status icons; no piece shows a region of its
        /// own to set (the zones it reads are placed by SetPictureBoxLocation and the paint).
        /// </summary>
        private void SetBarOperationTypeRegion()
        {
        }

        // The GrpFabEnabled column of a tooling link: its property name, and the values its
        // check box writes ("x" checked, "" unchecked, as NormeLin.Plm's ToolingLink reads them).
        private const string TOL_GrpFabEnabled = "GrpFabEnabled";
        private const string TOL_GrpFabEnabled_True = "x";
        private const string TOL_GrpFabEnabled_False = "";
    }
}
