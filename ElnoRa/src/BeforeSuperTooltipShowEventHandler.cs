/*
 * Handler signature that receives the sender and the ICellSupperToolTip cell concerned.
 */
namespace ElnoRa {

    public delegate void BeforeSuperTooltipShowEventHandler(object sender, ICellSupperToolTip cell);
}
