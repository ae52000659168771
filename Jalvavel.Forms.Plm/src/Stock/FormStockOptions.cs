/*
 * Builds the stock options form; its grids, panels and buttons come from InitializeComponent.
 */
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class FormStockOptions : FormStandard
    {
        public FormStockOptions()
        {
            // Inherited base controls must exist already, since the layout code resizes them.
            InitializeComponent();
        }
    }
}
