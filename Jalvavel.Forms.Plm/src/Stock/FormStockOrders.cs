/*
 * Builds the panels, grids, tab strip and toolbar items that its designer half of the class
 * defines.
 */
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOrders : FormStandard
    {
        #region Public Constructors

        public FormStockOrders()
        {
            // Run this before touching any control field, since the fields stay null until it
            // creates them.
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
