/*
 * Windows Forms dialog that shows import options on a single tab whose panel holds a length-unit
 * picker and a DSTV options control. The picker's SP_UniteObject is two-way bound through
 * bsOptions to OutputUnit and writes back on each property change. bsOptions is only typed to
 * ImportOptions here, so an options object must be assigned as its DataSource before binding shows
 * real values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Cad;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Plm.Sds2.Import;

public class FormImportOptions : FormBaseImportOptions
{
    #region "  - Variables gérées par le Concepteur Windows Form -"
    private IContainer components;
    /// <summary>
    /// Internal so the options manager can swap the DataSource for the ImportOptions instance being
    /// edited.
    /// </summary>
    internal BindingSource bsOptions;
    internal TabStrip tsOptions;
    private PanelEx pnlDstv;
    internal TabItem tiOptions;

    #endregion

    #region "  - Code généré par le Concepteur Windows Form -"

    internal DstvOptionsControl dstvOptionsControl;
    /// <summary>
    /// Internal so the manager can enable or disable it; its bound value starts at 0 until a real
    /// data source is set.
    /// </summary>
    internal UnitPicker upImportUnit;


    #endregion

    public FormImportOptions()
    {

        #region "  - Fonction requise pour la prise en charge du Concepteur Windows Form -"

        InitializeComponent();

        #endregion
    }

    /// <summary>
    /// Nettoyage des ressources utilisées.
    /// </summary>
    /// <remarks>
    /// True : Supprime toutes les ressources managées.
    /// </remarks>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Null-conditional because components is only created inside InitializeComponent.
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
    /// le contenu de cette méthode avec l'éditeur de code.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        bsOptions = new BindingSource(components);
        tsOptions = new TabStrip();
        tiOptions = new TabItem(components);
        pnlDstv = new PanelEx();
        upImportUnit = new UnitPicker();
        dstvOptionsControl = new DstvOptionsControl();
        ((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
        pnlPrincipal.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)bsOptions).BeginInit();
        pnlDstv.SuspendLayout();
        SuspendLayout();
        stateBar.Location = new System.Drawing.Point(0, 368);
        stateBar.Size = new System.Drawing.Size(502, 42);
        pnlPrincipal.Controls.Add(pnlDstv);
        pnlPrincipal.Controls.Add(tsOptions);
        pnlPrincipal.Size = new System.Drawing.Size(502, 368);
        pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
        pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        pnlPrincipal.Style.Border = eBorderType.SingleLine;
        pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
        pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        pnlPrincipal.Style.GradientAngle = 90;
        //
        // tsOptions
        //
        tsOptions.AutoSelectAttachedControl = true;
        tsOptions.CanReorderTabs = false;
        tsOptions.CloseButtonVisible = false;
        tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
        tsOptions.Location = new System.Drawing.Point(0, 0);
        tsOptions.Name = "tsOptions";
        tsOptions.SelectedTab = tiOptions;
        tsOptions.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        tsOptions.Size = new System.Drawing.Size(502, 27);
        tsOptions.Style = eTabStripStyle.Office2007Dock;
        tsOptions.TabAlignment = eTabStripAlignment.Left;
        tsOptions.TabIndex = 12;
        tsOptions.TabLayoutType = eTabLayoutType.FixedWithNavigationBox;
        tsOptions.Tabs.Add(tiOptions);
        tsOptions.Text = "tabStrip1";
        //
        // tiOptions
        //
        tiOptions.AttachedControl = pnlDstv;
        tiOptions.Name = "tiOptions";
        tiOptions.Text = "tabItem1";
        //
        // pnlDstv
        //
        pnlDstv.CanvasColor = System.Drawing.SystemColors.Control;
        pnlDstv.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        pnlDstv.Controls.Add(upImportUnit);
        pnlDstv.Controls.Add(dstvOptionsControl);
        pnlDstv.DisabledBackColor = System.Drawing.Color.Empty;
        pnlDstv.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlDstv.Location = new System.Drawing.Point(0, 27);
        pnlDstv.Name = "pnlDstv";
        pnlDstv.Size = new System.Drawing.Size(502, 341);
        pnlDstv.Style.Alignment = System.Drawing.StringAlignment.Center;
        pnlDstv.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        pnlDstv.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        pnlDstv.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        pnlDstv.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        pnlDstv.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        pnlDstv.Style.GradientAngle = 90;
        pnlDstv.TabIndex = 17;

        // upImportUnit
        //
        upImportUnit.DataBindings.Add(new System.Windows.Forms.Binding("SP_UniteObject", bsOptions, "OutputUnit", true, DataSourceUpdateMode.OnPropertyChanged));
        upImportUnit.Location = new System.Drawing.Point(249, 6);
        upImportUnit.MaximumSize = new System.Drawing.Size(250, 20);
        upImportUnit.MinimumSize = new System.Drawing.Size(250, 20);
        upImportUnit.Name = "upImportUnit";
        upImportUnit.Size = new System.Drawing.Size(250, 20);
        upImportUnit.SP_Type = MeasurementType.Lenght;
        upImportUnit.SP_Unite = Unite.Millimetre;
        upImportUnit.SP_UniteObject = 0;
        upImportUnit.TabIndex = 1;

        //
        // dstvOptionsControl
        //
        dstvOptionsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dstvOptionsControl.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
        dstvOptionsControl.IsTransparent = true;
        dstvOptionsControl.Location = new System.Drawing.Point(0, 44);
        dstvOptionsControl.MinimumSize = new System.Drawing.Size(270, 70);
        dstvOptionsControl.Name = "dstvOptionsControl";
        dstvOptionsControl.Size = new System.Drawing.Size(502, 297);
        dstvOptionsControl.TabIndex = 0;
        //
        // bsOptions
        //
        bsOptions.DataSource = typeof(ImportOptions);
        //
        // FormImportOptions
        //

        ClientSize = new System.Drawing.Size(502, 410);
        HelpId = 164;
        Name = "FormImportOptions";
        ShowInTaskbar = false;
        Controls.SetChildIndex(stateBar, 0);
        Controls.SetChildIndex(pnlPrincipal, 0);
        ((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
        pnlPrincipal.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)bsOptions).EndInit();
        pnlDstv.ResumeLayout(false);
        ResumeLayout(false);
    }

}
