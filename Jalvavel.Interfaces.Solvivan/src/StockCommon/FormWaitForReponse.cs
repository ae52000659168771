/*
 * Builds the wait dialog, whose controls are laid out by InitializeComponent.
 */
namespace Jalvavel.Interfaces.Solvivan.StockCommon
{
    public partial class FormWaitForReponse : Jalvavel.Forms.FormBaseDialogNoBorder
    {
        public FormWaitForReponse()
        {
            InitializeComponent();
        }
    }
}
