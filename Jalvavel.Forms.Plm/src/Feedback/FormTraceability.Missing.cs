using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// The traceability dialog (the scanned or typed tracking numbers of the assemblies) that
    /// FormTraceabilityManager drives. Written from its manager, laid out as the workshop's other touch
    /// dialogs: the grid in the top panel, the touch keyboard below it (hidden until the manager shows
    /// it) and the OK/Cancel buttons of the bottom bar.
    /// </summary>
    public class FormTraceability : Form
    {
        internal PanelEx pnlTop;
        internal SP_DataGridView dgvTraceability;
        internal KeyboardControl kbcNumPad;
        internal Bar barBtnAction;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;

        public FormTraceability()
        {
            barBtnAction = new Bar();
            btnOk = new ButtonItem { Name = "btnOk", ButtonStyle = eButtonStyle.ImageAndText, ItemAlignment = eItemAlignment.Far };
            btnCancel = new ButtonItem { Name = "btnCancel", ButtonStyle = eButtonStyle.ImageAndText, ItemAlignment = eItemAlignment.Far };
            pnlTop = new PanelEx();
            dgvTraceability = new SP_DataGridView();
            kbcNumPad = new KeyboardControl();
            SuspendLayout();

            barBtnAction.BarType = eBarType.StatusBar;
            barBtnAction.Items.AddRange(new BaseItem[] { btnOk, btnCancel });
            barBtnAction.Dock = DockStyle.Bottom;
            barBtnAction.Name = "barBtnAction";
            barBtnAction.Size = new Size(484, 44);

            pnlTop.Controls.Add(dgvTraceability);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(484, 299);

            dgvTraceability.AllowUserToAddRows = false;
            dgvTraceability.AutoGenerateColumns = false;
            dgvTraceability.Dock = DockStyle.Fill;
            dgvTraceability.Name = "dgvTraceability";

            kbcNumPad.Dock = DockStyle.Bottom;
            kbcNumPad.Name = "kbcNumPad";
            kbcNumPad.Size = new Size(484, 250);
            kbcNumPad.Visible = false;

            ClientSize = new Size(484, 597);
            Controls.Add(kbcNumPad);
            Controls.Add(pnlTop);
            Controls.Add(barBtnAction);
            Name = "FormTraceability";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
