/*
 * Fixed-size dialog with an editable profile grid above a bar holding Valider and Annuler buttons.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.UI;
using NormeLin.Plm;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormSelectProfileEquality : SpOffice2007Form
    {
        public FormSelectProfileEquality()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Switched off only once the form is visible, after the base shown handler has run.
            CloseEnabled = false;
        }
    }
}
