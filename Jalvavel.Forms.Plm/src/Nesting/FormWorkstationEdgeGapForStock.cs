/*
 * Builds the dialog that shows stock edge gaps in a read-only grid, docked over the main panel,
 * with a Close button in the status bar. The constructor only calls InitializeComponent, which
 * lays out the controls and leaves the grid with no columns and no data source, so these must be
 * supplied afterwards.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
  using System.ComponentModel;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using ElnoRa;

  /// <summary>
  /// Fenetre affichant les dimensions des bordures des bruts
  /// </summary>
  public class FormWorkstationEdgeGapForStock : FormBaseDialog
  {
    /// <summary>
    /// Initialisation du composant de la fenêtre
    /// </summary>
    public FormWorkstationEdgeGapForStock()
    {
      // stateBar and pnlPrincipal are not declared in this class, so InitializeComponent
      // configures the inherited ones, which the base constructor has already set up.
      this.InitializeComponent();
    }

    /// <summary>
    /// Conteneur d'objet de la fenêtre
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Components are released only on an explicit dispose, not from the finalizer, while
      // base.Dispose runs in both cases.
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkstationEdgeGapForStock));
      this.btnClose = new DevComponents.DotNetBar.ButtonItem();
      this.dgvData = new ElnoRa.SP_DataGridView();
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
      this.pnlPrincipal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
      this.SuspendLayout();
      // 
      // stateBar
      // 
      this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnClose});
      this.stateBar.Location = new System.Drawing.Point(0, 265);
      this.stateBar.Size = new System.Drawing.Size(530, 42);
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add(this.dgvData);
      this.pnlPrincipal.Size = new System.Drawing.Size(530, 265);
      this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // btnClose
      // 
      this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.btnClose.Icon = ((System.Drawing.Icon)(resources.GetObject("btnClose.Icon")));
      this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.btnClose.Name = "btnClose";
      this.btnClose.Text = "Close";
      // 
      // dgvData
      // 
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvData.DefaultCellStyle = dataGridViewCellStyle4;
      this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvData.EditGrid = false;
      this.dgvData.EnableButtonNewInBar = true;
      this.dgvData.EnableButtonSupprInBar = true;
      this.dgvData.EnableWaitAnim = false;
      this.dgvData.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
      this.dgvData.Location = new System.Drawing.Point(0, 0);
      this.dgvData.MultiSelect = true;
      this.dgvData.Name = "dgvData";
      this.dgvData.RowHeadersVisible = false;
      this.dgvData.SaveConfig = false;
      this.dgvData.ShowColumnContextMenu = true;
      this.dgvData.ShowToolBar = false;
      this.dgvData.Size = new System.Drawing.Size(530, 265);
      this.dgvData.SortString = null;
      this.dgvData.SupportFiltering = false;
      this.dgvData.TabIndex = 0;
      this.dgvData.VirtualMode = false;
      this.dgvData.CanEditGrid = false;
      this.dgvData.CanShowToolBar = false;
      this.dgvData.ColumnHeaderVisible = true;
      this.dgvData.DataMember = "";
      this.dgvData.DataSource = null;
      this.dgvData.AllowUserToAddRows = false;
      this.dgvData.AllowUserToChangeEditGrid = false;
      this.dgvData.AllowUserToDeleteRows = false;
      this.dgvData.AllowUserToResizeColumns = true;
      this.dgvData.AllowUserToResizeRows = false;
      this.dgvData.AutoGenerateColumns = false;
      this.dgvData.BackgroundColor = System.Drawing.Color.White;
      // 
      // FormWorkstationEdgeGapForStock
      // 
      this.ClientSize = new System.Drawing.Size(530, 307);
      this.DoubleBuffered = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormWorkstationEdgeGapForStock";
      this.Sizable = true;
      this.Text = "Edge gap";
      this.StartPosition = FormStartPosition.CenterScreen;
      ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
      this.pnlPrincipal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Bouton pour fermer la fenêtre
    /// </summary>
    internal DevComponents.DotNetBar.ButtonItem btnClose;
    
    /// <summary>
    /// Datagridview pour afficher les informations des bordures
    /// </summary>
    internal ElnoRa.SP_DataGridView dgvData;
  }
}
