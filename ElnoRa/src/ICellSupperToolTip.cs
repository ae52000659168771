/*
 * A cell that exposes its CellSuperTooltipProvider; BeforeSuperTooltipShowEventHandler receives
 * such cells.
 */
namespace ElnoRa {
    public interface ICellSupperToolTip
    {
        CellSuperTooltipProvider Provider { get; }
    }
}
