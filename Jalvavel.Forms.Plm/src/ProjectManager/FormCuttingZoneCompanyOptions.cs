/*
 * Hosts a cutting-check-zone editor list that fills the main panel inside a 20-pixel padding, with
 * a key field that queries the CutCheckingZone table, showing Name and keyed by
 * CutCheckingZone_Id. It also holds a binding source typed to Company_Row. The constructor builds
 * the layout through InitializeComponent, and Dispose releases the components container before the
 * base form.
 */
using DevComponents.DotNetBar;

using ElnoRa.Data;
using ValvoNia.UI;
using NormeLin.Base.Company;
using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Plm.ProjectManager;
/// <summary>
/// Formulaire de paramétrage des zones de contrôle de découpe de la société
/// </summary>
[System.ComponentModel.DesignTimeVisible(false)]
public class FormCuttingZoneCompanyOptions
  : FormStandard
{
  /// <summary>
  /// Constructeur
  /// </summary>
  public FormCuttingZoneCompanyOptions() : base()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Disposal du containeur
  /// </summary>
  /// <param name="disposing"></param>
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      // components is assigned in InitializeComponent, so this check covers a form whose
      // construction failed before that assignment.
      if (components is object)
      {
        components.Dispose();
      }
    }

    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCuttingZoneCompanyOptions));
    components = new System.ComponentModel.Container();
    bsCompanyRow = new System.Windows.Forms.BindingSource(components);
    cutCheckingZoneEditorList = new ElnoRa.Data.Alridex.CutCheckingZone.CutCheckingZoneEditorList();
    ((System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
    pnlRecherche.SuspendLayout();
    pnlPrincipal.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
    ((System.ComponentModel.ISupportInitialize)bsCompanyRow).BeginInit();
    SuspendLayout();
    // 
    // tsButtonBar
    // 
    tsButtonBar.Size = new System.Drawing.Size(779, 43);
    // 
    // ecCle0
    // 
    ecCle0.Champ = "Name";
    ecCle0.ChampCle = "CutCheckingZone_Id";
    ecCle0.ModeRequete = true;
    ecCle0.Table = "CutCheckingZone";
    ecCle0.Titre = "Titre";
    // 
    // lblCle0
    // 
    lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
    lblCle0.Text = "Titre";
    // 
    // lblCle1
    // 
    lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
    // 
    // bsCompanyRow
    // 
    bsCompanyRow.DataSource = typeof(Company_Row);
    // 
    // cutCheckingZoneEditorList
    // 
    cutCheckingZoneEditorList.Dock = System.Windows.Forms.DockStyle.Fill;
    cutCheckingZoneEditorList.Location = new System.Drawing.Point(20, 20);
    cutCheckingZoneEditorList.Name = "cutCheckingZoneEditorList";
    cutCheckingZoneEditorList.Size = new System.Drawing.Size(739, 599);
    cutCheckingZoneEditorList.TabIndex = 1;
    // 
    // pnlRecherche
    // 
    pnlRecherche.Size = new System.Drawing.Size(779, 30);
    pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
    pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
    pnlRecherche.Style.Border = eBorderType.SingleLine;
    pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
    pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                | DevComponents.DotNetBar.eBorderSide.Bottom)));
    pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
    pnlRecherche.Style.GradientAngle = 90;
    // 
    // pnlPrincipal
    // 
    pnlPrincipal.Controls.Add(cutCheckingZoneEditorList);
    pnlPrincipal.Size = new System.Drawing.Size(779, 639);
    pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
    pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
    pnlPrincipal.Style.Border = eBorderType.SingleLine;
    pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
    pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                | DevComponents.DotNetBar.eBorderSide.Bottom)));
    pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
    pnlPrincipal.Style.GradientAngle = 90;
    pnlPrincipal.Padding = new System.Windows.Forms.Padding(20);
    // 
    // toolBarDockSiteRight
    // 
    toolBarDockSiteRight.Size = new System.Drawing.Size(0, 712);
    // 
    // toolBarDockSiteLeft
    // 
    toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 712);
    // 
    // dockSiteRight
    // 
    dockSiteRight.Location = new System.Drawing.Point(779, 0);
    dockSiteRight.Size = new System.Drawing.Size(0, 712);
    // 
    // toolBarDockSiteRight
    // 
    toolBarDockSiteRight.Location = new System.Drawing.Point(779, 0);
    // 
    // dockSiteLeft
    // 
    dockSiteLeft.Size = new System.Drawing.Size(0, 712);
    // 
    // dockSiteTop
    // 
    dockSiteTop.Size = new System.Drawing.Size(779, 0);
    // 
    // dockSiteBottom
    // 
    dockSiteBottom.Location = new System.Drawing.Point(0, 712);
    dockSiteBottom.Size = new System.Drawing.Size(779, 0);
    // 
    // toolBarDockSiteTop
    // 
    toolBarDockSiteTop.Size = new System.Drawing.Size(779, 0);
    // 
    // toolBarDockSiteBottom
    // 
    toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 712);
    toolBarDockSiteBottom.Size = new System.Drawing.Size(779, 0);
    // 
    // FormCuttingZoneCompanyOptions
    // 
    ActiveKey2 = false;
    HelpId = 175;
    LabelKey1 = "Titre";
    Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
    MinimumSize = new System.Drawing.Size(779, 548);
    Name = "FormCuttingZoneCompanyOptions";
    Size = new System.Drawing.Size(779, 712);
    Titre = "Company's cutting zone";
    Controls.SetChildIndex(toolBarDockSiteBottom, 0);
    Controls.SetChildIndex(toolBarDockSiteTop, 0);
    Controls.SetChildIndex(toolBarDockSiteRight, 0);
    Controls.SetChildIndex(toolBarDockSiteLeft, 0);
    Controls.SetChildIndex(dockSiteRight, 0);
    Controls.SetChildIndex(dockSiteLeft, 0);
    Controls.SetChildIndex(dockSiteBottom, 0);
    Controls.SetChildIndex(dockSiteTop, 0);
    Controls.SetChildIndex(tsButtonBar, 0);
    Controls.SetChildIndex(pnlRecherche, 0);
    Controls.SetChildIndex(pnlPrincipal, 0);
    ((System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
    pnlRecherche.ResumeLayout(false);
    pnlPrincipal.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
    ((System.ComponentModel.ISupportInitialize)bsCompanyRow).EndInit();
    ResumeLayout(false);
  }

  internal System.Windows.Forms.BindingSource bsCompanyRow;
  internal ElnoRa.Data.Alridex.CutCheckingZone.CutCheckingZoneEditorList cutCheckingZoneEditorList;
  private System.ComponentModel.IContainer components;
}
