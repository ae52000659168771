// The key-server picker dialog that ProtecKeySelectServerManager drives; no part holds it, so it is written from the
// manager's calls: the current server, a list of the servers found (bound through hostListBindingSource), a manual
// entry, the two radio buttons that choose between them, a help link, and OK / Cancel.
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public class ProtecKeySelectServer : FormBaseDialog
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblCurrentServer;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbCurrentServer;
        internal RadioButton rbAuto;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx tbNewServer;
        internal RadioButton rbManual;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbNewServerManual;
        internal DevComponents.DotNetBar.LabelX lblAssist;
        internal BindingSource hostListBindingSource;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.ButtonX btnCancel;

        public ProtecKeySelectServer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblCurrentServer = new DevComponents.DotNetBar.LabelX();
            tbCurrentServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            rbAuto = new RadioButton();
            tbNewServer = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            rbManual = new RadioButton();
            tbNewServerManual = new DevComponents.DotNetBar.Controls.TextBoxX();
            lblAssist = new DevComponents.DotNetBar.LabelX();
            hostListBindingSource = new BindingSource(components);
            btnOk = new DevComponents.DotNetBar.ButtonX();
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(hostListBindingSource)).BeginInit();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();

            lblCurrentServer.Location = new Point(12, 12);
            lblCurrentServer.Size = new Size(120, 23);
            lblCurrentServer.Text = "Serveur actuel";

            tbCurrentServer.Location = new Point(138, 12);
            tbCurrentServer.Size = new Size(250, 23);
            tbCurrentServer.ReadOnly = true;

            rbAuto.Location = new Point(12, 48);
            rbAuto.Size = new Size(120, 23);
            rbAuto.Text = "Serveur trouvé";
            rbAuto.Checked = true;

            // The list shows each host's name (with its address) and holds the Host itself as the selected item.
            tbNewServer.Location = new Point(138, 48);
            tbNewServer.Size = new Size(250, 23);
            tbNewServer.DropDownStyle = ComboBoxStyle.DropDownList;

            rbManual.Location = new Point(12, 82);
            rbManual.Size = new Size(120, 23);
            rbManual.Text = "Saisie manuelle";

            tbNewServerManual.Location = new Point(138, 82);
            tbNewServerManual.Size = new Size(250, 23);

            lblAssist.Location = new Point(12, 116);
            lblAssist.Size = new Size(376, 23);
            lblAssist.Text = "<a>Aide</a>";

            pnlPrincipal.Controls.Add(lblCurrentServer);
            pnlPrincipal.Controls.Add(tbCurrentServer);
            pnlPrincipal.Controls.Add(rbAuto);
            pnlPrincipal.Controls.Add(tbNewServer);
            pnlPrincipal.Controls.Add(rbManual);
            pnlPrincipal.Controls.Add(tbNewServerManual);
            pnlPrincipal.Controls.Add(lblAssist);
            pnlPrincipal.Size = new Size(400, 150);
            // Bound once it sits in the form, so that it takes the form's binding context and lists the hosts as
            // soon as the manager hands them to hostListBindingSource.
            tbNewServer.DisplayMember = "Name";
            tbNewServer.DataSource = hostListBindingSource;

            btnOk.Location = new Point(232, 159);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;

            btnCancel.Location = new Point(313, 159);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Annuler";
            btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            btnOk.BringToFront();
            btnCancel.BringToFront();

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(400, 192);
            Name = "ProtecKeySelectServer";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Serveur de clé de protection";

            ((System.ComponentModel.ISupportInitialize)(hostListBindingSource)).EndInit();
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
