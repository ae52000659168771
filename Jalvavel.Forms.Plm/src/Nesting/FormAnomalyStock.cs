/*
 * Dialog showing stock anomalies in a grid above a state bar holding an OK button.
 */
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormAnomalyStock : FormBaseDialog
    {
        public FormAnomalyStock()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Cleared only after base.OnShown has run.
            CloseEnabled = false;
        }
    }
}
