using System;

namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    // Handlers of another version that this screen's InitializeComponent (FormExportOptions.cs) wires and no piece holds.
    partial class FormExportOptions
    {
        /// <summary>
        /// The machine buttons' handler, joined to this version's rbGT250_CheckedChanged (the designer piece's), which sets the
        /// GT 250's controls from the button's state whichever machine button changed.
        /// </summary>
        private void rbMachine_CheckedChanged(object sender, EventArgs e)
        {
            rbGT250_CheckedChanged(sender, e);
        }

        /// <summary>
        /// A click on the machine panel: no piece shows its work; it does nothing (as the designer piece's OptionControl_Changed).
        /// </summary>
        private void pnlMachine_Click(object sender, EventArgs e)
        {
        }
    }
}
