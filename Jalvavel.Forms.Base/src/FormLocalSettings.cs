/*
 * Lays out a settings form that fills the inherited main panel with a non-reorderable tab control,
 * hides the search panel, disables the New button and sets the title, help id and sizes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base;

[DesignTimeVisible(false)]
public sealed class FormLocalSettings : FormStandard
{
    private IContainer components;

    internal SuperTabControl TabCtrl;

    public FormLocalSettings()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout and initialization are suspended first and resumed in the closing lines, so every
    /// property below takes effect in a single layout pass.
    /// </summary>
    private void InitializeComponent()
    {
        TabCtrl = new SuperTabControl();
        ((ISupportInitialize)tsButtonBar).BeginInit();
        ((Control)pnlRecherche).SuspendLayout();
        ((Control)pnlPrincipal).SuspendLayout();
        ((ISupportInitialize)errorProviderForm).BeginInit();
        ((ISupportInitialize)TabCtrl).BeginInit();
        SuspendLayout();
        tsButtonBar.Size = new Size(939, 41);
        ((BaseItem)tsBtnNew).Enabled = false;
        pnlRecherche.Style.Alignment = StringAlignment.Center;
        pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        pnlRecherche.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        pnlRecherche.Style.Border = eBorderType.SingleLine;
        pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        pnlRecherche.Style.GradientAngle = 90;
        pnlPrincipal.CanvasColor = Color.White;
        ((Control)pnlPrincipal).Controls.Add((Control)TabCtrl);
        ((Control)pnlPrincipal).Location = new Point(0, 41);
        ((Control)pnlPrincipal).Size = new Size(939, 359);
        pnlPrincipal.Style.Alignment = StringAlignment.Center;
        pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        pnlPrincipal.Style.Border = eBorderType.SingleLine;
        pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        pnlPrincipal.Style.GradientAngle = 90;
        ((BaseItemControl)lblCle0).BackgroundStyle.CornerType = eCornerType.Square;
        ((Control)lblCle0).Text = global::bl.bfi(11834);
        ((BaseItemControl)lblCle1).BackgroundStyle.CornerType = eCornerType.Square;
        ((Control)dockSiteTop).Size = new Size(939, 0);
        ((Control)dockSiteBottom).Location = new Point(0, 400);
        ((Control)dockSiteBottom).Size = new Size(939, 0);
        ((Control)dockSiteLeft).Size = new Size(0, 400);
        ((Control)dockSiteRight).Location = new Point(939, 0);
        ((Control)dockSiteRight).Size = new Size(0, 400);
        ((Control)toolBarDockSiteLeft).Size = new Size(0, 400);
        ((Control)toolBarDockSiteRight).Location = new Point(939, 0);
        ((Control)toolBarDockSiteRight).Size = new Size(0, 400);
        ((Control)toolBarDockSiteTop).Size = new Size(939, 0);
        ((Control)toolBarDockSiteBottom).Location = new Point(0, 400);
        ((Control)toolBarDockSiteBottom).Size = new Size(939, 0);
        TabCtrl.ControlBox.CloseBox.Name = "";
        ((BaseItem)TabCtrl.ControlBox.MenuBox).Name = "";
        ((BaseItem)TabCtrl.ControlBox).Name = "";
        ((BaseItem)TabCtrl.ControlBox).SubItems.AddRange(new BaseItem[2]
        {
            TabCtrl.ControlBox.MenuBox,
            TabCtrl.ControlBox.CloseBox
        });
        ((Control)TabCtrl).Dock = DockStyle.Fill;
        ((Control)TabCtrl).Location = new Point(0, 0);
        ((Control)TabCtrl).Name = global::bl.bfi(11884);
        TabCtrl.ReorderTabsEnabled = false;
        TabCtrl.SelectedTabFont = new Font(global::bl.bfi(11778), 9f, FontStyle.Bold);
        TabCtrl.SelectedTabIndex = 0;
        ((Control)TabCtrl).Size = new Size(939, 359);
        TabCtrl.TabFont = new Font(global::bl.bfi(11778), 9f);
        ((Control)TabCtrl).TabIndex = 1;
        base.ActiveKey2 = false;
        base.HelpId = 81;
        base.LabelKey1 = global::bl.bfi(11834);
        base.Name = global::bl.bfi(12249);
        base.PnlRechercheVisible = PnlRechercheStatus.Hide;
        base.Size = new Size(939, 400);
        Titre = global::bl.bfi(11834);
        ((ISupportInitialize)tsButtonBar).EndInit();
        ((Control)pnlRecherche).ResumeLayout(false);
        ((Control)pnlPrincipal).ResumeLayout(false);
        ((ISupportInitialize)errorProviderForm).EndInit();
        ((ISupportInitialize)TabCtrl).EndInit();
        ResumeLayout(false);
    }
}
