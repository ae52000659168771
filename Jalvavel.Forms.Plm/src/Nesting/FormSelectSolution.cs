using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Plan;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Formulaire de selection de la meilleur mef pour le pimbrage
    /// </summary>
    public partial class FormSelectSolution : SpOffice2007Form
    {

        public FormSelectSolution()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Disable the close button once the window is shown, so the user leaves by confirming
            // a solution.
            CloseEnabled = false;
        }
    }
}
