/*
 * Dialog whose constructor only builds the designer layout: a grid bound to a binding source, plus
 * OK and Cancel buttons.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormNestingMonitor : FormBaseDialog
    {
        #region Construtores

        public FormNestingMonitor()
        {
            InitializeComponent();
        }

        #endregion
    }
}
