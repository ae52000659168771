namespace ValvoNia.UI.Cad.Forms
{
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using ElnoRa;
  using Jalvavel.Forms;

  /// <summary>
  /// Fenêtre de choix des profils en U exportés aile sup. vers le haut (DDX).
  /// No piece of this window came with the commit: it holds what FormExportDDXUProfilesManager reads
  /// (the grid dgvData, whose columns the manager adds, and the Ok and Cancel buttons of the state bar).
  /// </summary>
  public class FormExportDDXUProfiles : FormBaseDialog
  {
    public FormExportDDXUProfiles()
    {
      this.InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.btnOk = new DevComponents.DotNetBar.ButtonItem();
      this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
      this.dgvData = new ElnoRa.SP_DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
      this.SuspendLayout();
      // 
      // stateBar
      // 
      this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add(this.dgvData);
      // 
      // btnOk
      // 
      this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnOk.Name = "btnOk";
      this.btnOk.Text = "Ok";
      // 
      // btnCancel
      // 
      this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Text = "Annuler";
      // 
      // dgvData
      // 
      this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvData.Location = new System.Drawing.Point(0, 0);
      this.dgvData.Name = "dgvData";
      this.dgvData.RowHeadersVisible = false;
      this.dgvData.ShowToolBar = false;
      this.dgvData.Size = new System.Drawing.Size(720, 265);
      this.dgvData.TabIndex = 0;
      this.dgvData.AllowUserToAddRows = false;
      this.dgvData.AllowUserToDeleteRows = false;
      this.dgvData.AutoGenerateColumns = false;
      // 
      // FormExportDDXUProfiles
      // 
      this.ClientSize = new System.Drawing.Size(720, 307);
      this.Name = "FormExportDDXUProfiles";
      this.Text = "Profils en U";
      this.StartPosition = FormStartPosition.CenterScreen;
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
      this.pnlPrincipal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
      this.ResumeLayout(false);
    }

    internal ButtonItem btnOk;
    internal ButtonItem btnCancel;
    internal SP_DataGridView dgvData;
  }
}
