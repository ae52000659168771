/*
 * Supplies SuperGrid cell editors for hour values: a base editor whose spin step is 0.25, an
 * effort editor that also sets a minimum of zero, and a lag editor that keeps the base settings
 * unchanged.
 */
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using NormeLin.Plm.Plan.Task;

namespace Jalvavel.Forms.Plm.Plan.TaskEditor
{
    public class GridBaseHoursEditControl : GridDoubleInputEditControl
    {
        #region    CONSTRUCTORS

        public GridBaseHoursEditControl()
            : base()
        {
            Increment = .25;
        }

        #endregion CONSTRUCTORS
    }
    public class GridEffortEditControl : GridBaseHoursEditControl
    {
        #region    CONSTRUCTORS

        public GridEffortEditControl()
            : base()
        {
            // Effort may not go below zero, while lag sets no minimum of its own and keeps
            // whatever range the base input allows.
            MinValue = 0;
        }

        #endregion CONSTRUCTORS
    }

    public class GridLagEditControl : GridBaseHoursEditControl
    {
        #region    CONSTRUCTORS

        public GridLagEditControl()
            : base()
        {

        }

        #endregion CONSTRUCTORS
    }

}
