/*
 * A combo box whose click also shows the Ctrl+Shift diagnostic popup from SPTextBox.
 */
using System.Windows.Forms;

namespace ElnoRa
{
    using System;

    public class SpComboBox : ValvoNia.UI.SpComboBox
    {

        public SpComboBox() : base()
        {

        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            SPTextBox.DisplayDebugInfo(this);
        }
    }
}
