using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// The new-base dialog that FormInitBaseManager drives; its designer did not come with the commit. Written from the
    /// manager: the language list, the company, user and base-folder fields, and the Build and Cancel buttons of the state bar.
    /// </summary>
    public class FormInitBase : SpForm
    {
        internal Bar stateBar;
        internal PanelEx pnlPrincipal;
        internal ButtonItem btnBuild;
        internal ButtonItem btnCancel;
        internal SpComboBox cbLangue;
        internal TextBoxX tbCompany;
        internal TextBoxX tbUser;
        internal PathTextBox ptbBaseFolder;

        public FormInitBase()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.stateBar = new Bar();
            this.pnlPrincipal = new PanelEx();
            this.btnBuild = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.cbLangue = new SpComboBox();
            this.tbCompany = new TextBoxX();
            this.tbUser = new TextBoxX();
            this.ptbBaseFolder = new PathTextBox();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            this.stateBar.BarType = eBarType.StatusBar;
            this.stateBar.Dock = DockStyle.Bottom;
            this.stateBar.Name = "stateBar";
            this.pnlPrincipal.Dock = DockStyle.Fill;
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.stateBar.Items.AddRange(new BaseItem[] { this.btnBuild, this.btnCancel });
            this.btnBuild.ItemAlignment = eItemAlignment.Far;
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Text = "Créer";
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            this.cbLangue.Name = "cbLangue";
            this.cbLangue.Location = new System.Drawing.Point(130, 20);
            this.cbLangue.Size = new System.Drawing.Size(250, 20);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Location = new System.Drawing.Point(130, 50);
            this.tbCompany.Size = new System.Drawing.Size(250, 20);
            this.tbUser.Name = "tbUser";
            this.tbUser.Location = new System.Drawing.Point(130, 80);
            this.tbUser.Size = new System.Drawing.Size(250, 20);
            this.ptbBaseFolder.Name = "ptbBaseFolder";
            this.ptbBaseFolder.Location = new System.Drawing.Point(130, 110);
            this.ptbBaseFolder.Size = new System.Drawing.Size(250, 20);
            this.pnlPrincipal.Controls.Add(this.cbLangue);
            this.pnlPrincipal.Controls.Add(this.tbCompany);
            this.pnlPrincipal.Controls.Add(this.tbUser);
            this.pnlPrincipal.Controls.Add(this.ptbBaseFolder);
            this.Controls.Add(this.pnlPrincipal);
            this.Controls.Add(this.stateBar);
            this.ClientSize = new System.Drawing.Size(400, 190);
            this.Name = "FormInitBase";
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
