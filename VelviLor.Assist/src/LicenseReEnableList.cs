using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace VelviLor.Assist
{
    /// <summary>
    /// Lists the backed-up activations by feature; the ones the user ticks are marked for re-enabling
    /// when the dialog closes with OK.
    /// </summary>
    public class LicenseReEnableList : OfficeForm
    {
        public DevComponents.AdvTree.AdvTree atvLicReEnable;

        private ButtonX okButton;

        private ButtonX cancelButton;

        public LicenseReEnableList()
        {
            this.atvLicReEnable = new DevComponents.AdvTree.AdvTree();
            this.okButton = new ButtonX();
            this.cancelButton = new ButtonX();
            this.SuspendLayout();
            this.atvLicReEnable.Location = new Point(12, 12);
            this.atvLicReEnable.Size = new Size(460, 300);
            this.atvLicReEnable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(316, 322);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Click += this.OnOkClick;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(397, 322);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(484, 357);
            this.Controls.Add(this.atvLicReEnable);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.TitleText = "Re-enable licences";
            this.ResumeLayout(false);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            foreach (Node featureNode in this.atvLicReEnable.Nodes)
            {
                foreach (Node activationNode in featureNode.Nodes)
                {
                    if (activationNode.DataKey is ActivationInstance activation)
                    {
                        activation.ShouldReEnable = activationNode.Checked;
                    }
                }
            }
        }
    }
}
