/*
 * Lays out the stock order details screen on an inherited base form: a tab strip above a panel
 * holding a grid fed through a binding source, an employee picker with its label, and two items
 * added to the inherited tools menu.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.SelectTextBox;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
  public class FormStockOrderDetails : FormStandardForApi
  {
    private IContainer components;
    internal TabStrip tsGeneral;
    internal TabItem tiGeneral;
    private PanelEx pnlDetails;
    internal SP_DataGridView dgvDetails;
    internal BindingSource bsOrderDetails;
    internal ButtonItem btnImport;
    internal ImageList ilCheckBoxImages;
    internal ButtonItem btnSetAsCleared;
    internal SelectTextBoxControl stbcEmployee;
    internal LabelX lblEmployee;
    public FormStockOrderDetails()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// The component container is only disposed when disposing is true; the base cleanup always
    /// runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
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
    /// Layout is suspended and initialization begun for each control before any property is set,
    /// and the matching EndInit and ResumeLayout calls at the end apply the settings together.
    /// </summary>
    private void InitializeComponent()
    {
      DataGridViewCellStyle gridViewCellStyle = new DataGridViewCellStyle();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (FormStockOrderDetails));
      this.components = (IContainer) new Container();
      this.tsGeneral = new TabStrip();
      this.tiGeneral = new TabItem(this.components);
      this.stbcEmployee = new SelectTextBoxControl();
      this.lblEmployee = new LabelX();
      this.pnlDetails = new PanelEx();
      this.dgvDetails = new SP_DataGridView();
      this.bsOrderDetails = new BindingSource(this.components);
      this.btnImport = new ButtonItem();
      this.btnSetAsCleared = new ButtonItem();
      this.ilCheckBoxImages = new ImageList(this.components);
      ((ISupportInitialize) this.tsButtonBar).BeginInit();
      this.pnlRecherche.SuspendLayout();
      this.pnlPrincipal.SuspendLayout();
      ((ISupportInitialize) this.errorProviderForm).BeginInit();
      this.pnlDetails.SuspendLayout();
      ((ISupportInitialize) this.dgvDetails).BeginInit();
      ((ISupportInitialize) this.bsOrderDetails).BeginInit();
      this.SuspendLayout();
      // 
      // tsButtonBar
      // 
      this.tsButtonBar.Size = new Size(1110, 43);
      // 
      // toolBarDockSiteRight
      // 
      this.toolBarDockSiteRight.Location = new Point(1110, 0);
      this.toolBarDockSiteRight.Size = new Size(0, 650);
      // 
      // toolBarDockSiteTop
      // 
      this.toolBarDockSiteTop.Size = new Size(1110, 0);
      // 
      // toolBarDockSiteBottom
      // 
      this.toolBarDockSiteBottom.Location = new Point(0, 650);
      this.toolBarDockSiteBottom.Size = new Size(1110, 0);
      // 
      // ecCle0
      // 
      this.ecCle0.ManageCompany = true;
      // 
      // dgvDetails
      // 
      this.dgvDetails.AllowExpandButtons = false;
      this.dgvDetails.AllowUserToAddRows = false;
      this.dgvDetails.AllowUserToChangeEditGrid = true;
      this.dgvDetails.AllowUserToDeleteRows = false;
      this.dgvDetails.AllowUserToResizeColumns = true;
      this.dgvDetails.AllowUserToResizeRows = false;
      this.dgvDetails.AutoGenerateColumns = false;
      this.dgvDetails.BackgroundColor = Color.White;
      this.dgvDetails.CanEditGrid = false;
      this.dgvDetails.CanShowToolBar = true;
      this.dgvDetails.ColumnHeaderVisible = true;
      this.dgvDetails.DataMember = "";
      this.dgvDetails.DataSource = (object) this.bsOrderDetails;
      gridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      gridViewCellStyle.BackColor = Color.White;
      gridViewCellStyle.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      gridViewCellStyle.ForeColor = Color.Black;
      gridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
      gridViewCellStyle.SelectionForeColor = Color.Black;
      gridViewCellStyle.WrapMode = DataGridViewTriState.False;
      this.dgvDetails.DefaultCellStyle = gridViewCellStyle;
      this.dgvDetails.Dock = DockStyle.Fill;
      this.dgvDetails.EditGrid = false;
      this.dgvDetails.EnableButtonNewInBar = true;
      this.dgvDetails.EnableButtonSupprInBar = true;
      this.dgvDetails.EnableWaitAnim = false;
      this.dgvDetails.ShowColumnContextMenu = true;
      this.dgvDetails.ShowToolBar = true;
      this.dgvDetails.Size = new Size(1070, 510);
      this.dgvDetails.SortString = (string) null;
      this.dgvDetails.StringAlphaNumeric = true;
      this.dgvDetails.SupportFiltering = false;
      this.dgvDetails.SupportMove = true;
      this.dgvDetails.TabIndex = 69;
      this.dgvDetails.TradContext = 0;
      this.dgvDetails.GridColor = Color.FromArgb(200, 200, 200);
      this.dgvDetails.Location = new Point(0, 0);
      this.dgvDetails.ManualConfigMode = false;
      this.dgvDetails.Margin = new Padding(4);
      this.dgvDetails.MultiSelect = true;
      this.dgvDetails.Name = "dgvDetails";
      this.dgvDetails.OverridedParent = (Control) null;
      this.dgvDetails.RowHeadersVisible = true;
      this.dgvDetails.SaveConfig = true;
      this.dgvDetails.VirtualMode = false;
      // 
      // ilCheckBoxImages
      // 
      this.ilCheckBoxImages.ImageStream = (ImageListStreamer) componentResourceManager.GetObject("ilCheckBoxImages.ImageStream");
      this.ilCheckBoxImages.TransparentColor = Color.Transparent;
      this.ilCheckBoxImages.Images.SetKeyName(0, "CheckBoxUnchecked.bmp");
      this.ilCheckBoxImages.Images.SetKeyName(1, "CheckBoxChecked.bmp");
      this.ilCheckBoxImages.Images.SetKeyName(2, "RadioButtonUnchecked.bmp");
      this.ilCheckBoxImages.Images.SetKeyName(3, "RadioButtonChecked.bmp");
      // 
      // tsGeneral
      // 
      this.tsGeneral.AutoSelectAttachedControl = true;
      this.tsGeneral.CanReorderTabs = true;
      this.tsGeneral.CloseButtonVisible = true;
      this.tsGeneral.ColorScheme.TabBackground = Color.Transparent;
      this.tsGeneral.ColorScheme.TabBackground2 = Color.Transparent;
      this.tsGeneral.ColorScheme.TabItemBackgroundColorBlend.AddRange(new BackgroundColorBlend[4]
      {
        new BackgroundColorBlend(Color.FromArgb(215, 230, 249), 0.0f),
        new BackgroundColorBlend(Color.FromArgb(199, 220, 248), 0.45f),
        new BackgroundColorBlend(Color.FromArgb(179, 208, 245), 0.45f),
        new BackgroundColorBlend(Color.FromArgb(215, 229, 247), 1f)
      });
      this.tsGeneral.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new BackgroundColorBlend[4]
      {
        new BackgroundColorBlend(Color.FromArgb(255, 253, 235), 0.0f),
        new BackgroundColorBlend(Color.FromArgb(255, 236, 168), 0.45f),
        new BackgroundColorBlend(Color.FromArgb(255, 218, 89), 0.45f),
        new BackgroundColorBlend(Color.FromArgb(255, 230, 141), 1f)
      });
      this.tsGeneral.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new BackgroundColorBlend[4]
      {
        new BackgroundColorBlend(Color.White, 0.0f),
        new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
        new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 0.45f),
        new BackgroundColorBlend(Color.FromArgb(253, 253, 254), 1f)
      });
      this.tsGeneral.Dock = DockStyle.Top;
      this.tsGeneral.ForeColor = Color.Black;
      this.tsGeneral.Location = new Point(20, 20);
      this.tsGeneral.Name = "tsGeneral";
      this.tsGeneral.SelectedTab = this.tiGeneral;
      this.tsGeneral.SelectedTabFont = new Font("Verdana", 8.25f, FontStyle.Bold);
      this.tsGeneral.Size = new Size(1070, 27);
      this.tsGeneral.Style = eTabStripStyle.Office2007Document;
      this.tsGeneral.TabAlignment = eTabStripAlignment.Top;
      this.tsGeneral.TabIndex = 8;
      this.tsGeneral.TabLayoutType = eTabLayoutType.MultilineWithNavigationBox;
      this.tsGeneral.Tabs.Add(this.tiGeneral);
      this.tsGeneral.Text = "tabStrip1";
      // 
      // pnlRecherche
      // 
      this.pnlRecherche.Style.Alignment = StringAlignment.Center;
      this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.pnlRecherche.Style.Border = eBorderType.SingleLine;
      this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
      this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.pnlRecherche.Style.GradientAngle = 90;
      this.pnlRecherche.Size = new Size(1110, 30);
      // 
      // pnlPrincipal
      // 
      this.pnlPrincipal.Controls.Add((Control) this.stbcEmployee);
      this.pnlPrincipal.Controls.Add((Control) this.lblEmployee);
      this.pnlPrincipal.Controls.Add((Control) this.pnlDetails);
      this.pnlPrincipal.Controls.Add((Control) this.tsGeneral);
      this.pnlPrincipal.Padding = new Padding(20);
      this.pnlPrincipal.Size = new Size(1110, 577);
      this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
      this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
      this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
      this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.pnlPrincipal.Style.GradientAngle = 90;
      // 
      // lblCle0
      // 
      this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
      this.lblCle0.Text = "aps.aicm((int) sbyte.MaxValue)";
      // 
      // lblCle1
      // 
      this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
      this.lblCle1.Text = "aps.aicm(7587)";
      // 
      // dockSiteTop
      // 
      this.dockSiteTop.Size = new Size(1110, 0);
      // 
      // dockSiteBottom
      // 
      this.dockSiteBottom.Location = new Point(0, 650);
      this.dockSiteBottom.Size = new Size(1110, 0);
      // 
      // dockSiteLeft
      // 
      this.dockSiteLeft.Size = new Size(0, 650);
      // 
      // dockSiteRight
      // 
      this.dockSiteRight.Location = new Point(1110, 0);
      this.dockSiteRight.Size = new Size(0, 650);
      // 
      // toolBarDockSiteLeft
      // 
      this.toolBarDockSiteLeft.Size = new Size(0, 650);
      // 
      // tiGeneral
      // 
      this.tiGeneral.Name = "tiGeneral";
      this.tiGeneral.Text = "aps.aicm((int) dhx.a)";
      // 
      // btnImport
      // 
      this.btnImport.Icon = (Icon) componentResourceManager.GetObject("btnImport.Icon");
      this.btnImport.Name = "btnImport";
      this.btnImport.Text = "aps.aicm(62447)";
      this.btnImport.Tooltip = "aps.aicm(62447)";
      // 
      // tsBtnTools
      // 
      this.tsBtnTools.SubItems.AddRange(new BaseItem[2]
      {
        (BaseItem) this.btnImport,
        (BaseItem) this.btnSetAsCleared
      });
      // 
      // btnSetAsCleared
      // 
      this.btnSetAsCleared.Icon = (Icon) componentResourceManager.GetObject("btnSetAsCleared.Icon");
      this.btnSetAsCleared.Name = "btnSetAsCleared";
      this.btnSetAsCleared.Text = "aps.aicm((int) ushort.MaxValue)";
      this.btnSetAsCleared.Tooltip = "aps.aicm((int) ushort.MaxValue)";
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.LabelKey1 = "aps.aicm((int) sbyte.MaxValue)";
      this.LabelKey2 = "aps.aicm(7593)";
      // 
      // stbcEmployee
      // 
      this.stbcEmployee.BackColor = Color.Transparent;
      this.stbcEmployee.DisplayButton = true;
      this.stbcEmployee.EnableButton = true;
      this.stbcEmployee.ForbiddenChars = (char[]) null;
      this.stbcEmployee.Location = new Point(765, 11);
      this.stbcEmployee.ManageCompany = false;
      this.stbcEmployee.MandatoryField = false;
      this.stbcEmployee.Margin = new Padding(0);
      this.stbcEmployee.MaxLength = (int) short.MaxValue;
      this.stbcEmployee.Name = "stbcEmployee";
      this.stbcEmployee.ReadOnly = false;
      this.stbcEmployee.Size = new Size(207, 22);
      this.stbcEmployee.TabIndex = 17;
      this.stbcEmployee.TitleTradKey = "aps.aicm((int) short.MinValue)";
      // 
      // lblEmployee
      // 
      this.lblEmployee.BackgroundStyle.CornerType = eCornerType.Square;
      this.lblEmployee.Location = new Point(643, 11);
      this.lblEmployee.Name = "lblEmployee";
      this.lblEmployee.Size = new Size(118, 23);
      this.lblEmployee.TabIndex = 16;
      this.lblEmployee.Text = "aps.aicm((int) sbyte.MaxValue)";
      // 
      // pnlDetails
      // 
      this.pnlDetails.CanvasColor = SystemColors.Control;
      this.pnlDetails.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.pnlDetails.Controls.Add((Control) this.dgvDetails);
      this.pnlDetails.DisabledBackColor = Color.Empty;
      this.pnlDetails.Dock = DockStyle.Fill;
      this.pnlDetails.Location = new Point(20, 47);
      this.pnlDetails.Name = "pdu";
      this.pnlDetails.Size = new Size(1070, 510);
      this.pnlDetails.Style.Alignment = StringAlignment.Center;
      this.pnlDetails.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      this.pnlDetails.Style.Border = eBorderType.SingleLine;
      this.pnlDetails.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      this.pnlDetails.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      this.pnlDetails.Style.GradientAngle = 90;
      this.pnlDetails.TabIndex = 12;
      // 
      // FormStockOrderDetails
      // 
      this.MinimumSize = new Size(1110, 650);
      this.Name = "FormStockOrderDetails";
      this.Size = new Size(1110, 650);
      this.Title = "aps.aicm(7511)";
      this.UseToolsMenuInButtonBar = true;
      this.Controls.SetChildIndex((Control) this.toolBarDockSiteBottom, 0);
      this.Controls.SetChildIndex((Control) this.toolBarDockSiteTop, 0);
      this.Controls.SetChildIndex((Control) this.toolBarDockSiteRight, 0);
      this.Controls.SetChildIndex((Control) this.toolBarDockSiteLeft, 0);
      this.Controls.SetChildIndex((Control) this.dockSiteRight, 0);
      this.Controls.SetChildIndex((Control) this.dockSiteLeft, 0);
      this.Controls.SetChildIndex((Control) this.dockSiteBottom, 0);
      this.Controls.SetChildIndex((Control) this.dockSiteTop, 0);
      this.Controls.SetChildIndex((Control) this.tsButtonBar, 0);
      this.Controls.SetChildIndex((Control) this.pnlRecherche, 0);
      this.Controls.SetChildIndex((Control) this.pnlPrincipal, 0);
      ((ISupportInitialize) this.tsButtonBar).EndInit();
      this.pnlRecherche.ResumeLayout(false);
      this.pnlPrincipal.ResumeLayout(false);
      ((ISupportInitialize) this.errorProviderForm).EndInit();
      this.pnlDetails.ResumeLayout(false);
      ((ISupportInitialize) this.dgvDetails).EndInit();
      ((ISupportInitialize) this.bsOrderDetails).EndInit();
      this.ResumeLayout(false);
    }
  }
}
