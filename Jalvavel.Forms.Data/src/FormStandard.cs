/*
 * Builds a reusable data-entry base control: a DotNetBar toolbar with keyboard shortcuts, a search
 * panel holding two key text boxes and an info label, four dock sites and four toolbar dock sites
 * tied to barManager, and three background workers. Most designer properties forward to a child
 * control's Visible or Text and then call Invalidate so the surface repaints. Construction runs in
 * a fixed order: shared style setup in design mode, then the help manager, then
 * InitializeComponent, then one barManager setting that needs the manager to exist. Dispose takes
 * apart barManager's bars, items and dock-site links before releasing the components container.
 */
using global::System;
using global::System.Windows.Forms;
using ValvoNia.Base.Enums;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using DevComponents.DotNetBar;
using System.Drawing;
using System.ComponentModel;
using Variables = ValvoNia.UI.Variables;

namespace Jalvavel.Forms.Data;

/// <summary>
/// Base data-entry screen: a toolbar, a search panel with one or two key fields, dock sites managed
/// by barManager, and background workers for loading, saving and cancelling.
/// </summary>
[DesignTimeVisible(false)]
public partial class FormStandard : SpUserControl, IConfigSavingContainer
{
    /// <summary>
    /// HelpId reads and writes its id directly with no null check, so this must be assigned before
    /// HelpId is touched.
    /// </summary>
    internal HelpFileManager helpFileManager;
    internal string m_Titre;
    internal Icon m_Icon;
    protected internal bool m_bFermetureSurAutreSaisie;
    internal PnlRechercheStatus m_PnlRechercheStatus;
    internal SpFormRibbonDroitManager formribbondroitmanager;
    internal SpDockingExtender dockingExtender;
    internal SpDockingExtenderManager dockingExtenderManager;
    private IContainer components;
    /// <summary>
    /// Items appear in this order: New, Save, Cancel, Undo, Redo, Delete, Print, NextDbInput,
    /// Message, Quit, Tools, then Help and the lock label aligned to the far end.
    /// </summary>
    public Bar tsButtonBar;
    public ButtonItem tsBtnNew;
    public ButtonItem tsBtnSave;
    public ButtonItem tsBtnCancel;
    public ButtonItem tsBtnDelete;
    public ButtonItem tsBtnPrint;
    public ButtonItem tsBtnQuit;
    public ButtonItem tsBtnNextDbInput;
    public PanelEx pnlRecherche;
    public PanelEx pnlPrincipal;
    /// <summary>
    /// First key's caption, set through LabelKey1 rather than LabelKey0.
    /// </summary>
    protected internal LabelX lblCle0;
    public ButtonItem tsBtnTools;
    public ButtonItem tsBtnCopy;
    public ButtonItem tsBtnCut;
    public ButtonItem tsBtnPaste;
    public ButtonItem tsBtnRename;
    public ButtonItem tsBtnEdit;
    public ButtonItem tsBtnFind;
    protected internal LabelX lblCle1;
    /// <summary>
    /// Second key box; the ActiveKey2 setter hides it together with lblCle1.
    /// </summary>
    public DBSearchTextBox ecCle1;
    protected internal ElnoRa.ErrorProvider errorProviderForm;
    public DockSite dockSiteTop;
    public DockSite dockSiteBottom;
    public DockSite dockSiteLeft;
    public DockSite dockSiteRight;
    public DotNetBarManager barManager;
    public DockSite toolBarDockSiteLeft;
    public DockSite toolBarDockSiteRight;
    public DockSite toolBarDockSiteTop;
    public DockSite toolBarDockSiteBottom;
    public DBSearchTextBox ecCle0;
    internal LabelX lblInfos;
    /// <summary>
    /// The three workers are created with components as their container, so disposing components
    /// releases them; only bgwfSave turns on WorkerSupportsCancellation.
    /// </summary>
    internal BackGroundWorkerForm bgwfSave;
    public BackGroundWorkerForm bgwfCancel;
    internal BackGroundWorkerForm bgwfLoad;
    internal ButtonItem btnHelp;
    /// <summary>
    /// Far-aligned toolbar label that starts a new group; it is given only an icon here.
    /// </summary>
    internal LabelItem pbLock;
    public ButtonItem tsBtnUndo;
    public ButtonItem tsBtnRedo;
    public ButtonItem tsBtnMessage;

    /// <summary>
    /// Starts true, and only the ActiveKey2 setter changes it along with the visibility of ecCle1
    /// and lblCle1.
    /// </summary>
    internal bool m_ActiveKey2 = true;
    /// <summary>
    /// Null until the second key is first hidden, then it keeps that first position for good.
    /// Example: lblInfos at (10,40), lblCle1 at (80,28); hiding moves lblInfos to (80,28) and saves
    /// (10,40); showing restores (10,40); hiding again does not overwrite the saved point.
    /// </summary>
    private Point? m_LblInfosLocation;

    /// <summary>
    /// Redeclared get-only and hidden from the designer, so designer code cannot set a scale mode
    /// through this type, while the base value stays readable.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AutoScaleMode AutoScaleMode
    {
        get { return base.AutoScaleMode; }
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(-1)]
    [Description("Id du fichier CHM lié à ce formulaire.")]
    public int HelpId
    {
        get { return helpFileManager.HelpId; }
        set
        {
            // Acts only on a real change. The help button is enabled only for an id above zero, so
            // the default of -1 leaves F1 help disabled.
            if (helpFileManager.HelpId != value)
            {
                helpFileManager.HelpId = value;
                btnHelp.Enabled = helpFileManager.HelpId > 0;
                Invalidate();
            }
        }
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(false)]
    [Description("Activer le menu Outils")]
    public bool UseToolsMenu
    {
        // Tools menu visibility is the button's own Visible flag. Its sub-items start hidden and
        // each needs showing on its own.
        get { return tsBtnTools.Visible; }
        set { tsBtnTools.Visible = value; }
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Activer le bouton Message")]
    public bool UseMessageButton
    {
        get { return tsBtnMessage.Visible; }
        set { tsBtnMessage.Visible = value; }
    }

    /// <summary>
    /// Titre and Icon only store their values; setting them neither repaints nor touches any child
    /// control.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Titre du user controle")]
    public string Titre
    {
        get { return m_Titre; }
        set { m_Titre = value; }
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Icon du user controle")]
    public Icon Icon
    {
        get { return m_Icon; }
        set { m_Icon = value; }
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Active la recherche avec une 2eme clé")]
    public bool ActiveKey2
    {
        get { return m_ActiveKey2; }
        set
        {
            m_ActiveKey2 = value;
            ecCle1.Visible = value;
            lblCle1.Visible = value;
            // With the second key hidden, the info label takes the second key label's position so
            // no empty row is left.
            if (!m_ActiveKey2)
            {
                if (m_LblInfosLocation == null)
                {
                    m_LblInfosLocation = lblInfos.Location;
                }
                lblInfos.Location = new Point(lblCle1.Location.X, lblCle1.Location.Y);
            }
            else if (m_LblInfosLocation.HasValue)
            {
                lblInfos.Location = m_LblInfosLocation.Value;
            }
            // Runs on both branches, so any change of the flag repaints even when no label moved.
            Invalidate();
        }
    }

    /// <summary>
    /// LabelKey1 drives lblCle0 and LabelKey2 drives lblCle1: the property numbering starts at one,
    /// the control names at zero.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Label de la clé 1")]
    public string LabelKey1
    {
        get { return lblCle0.Text; }
        set
        {
            lblCle0.Text = value;
            Invalidate();
        }
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Label de la clé 2")]
    public string LabelKey2
    {
        get { return lblCle1.Text; }
        set
        {
            lblCle1.Text = value;
            Invalidate();
        }
    }

    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Montre ou cache le panel de recherche")]
    public PnlRechercheStatus PnlRechercheVisible
    {
        get { return m_PnlRechercheStatus; }
        set
        {
            m_PnlRechercheStatus = value;
            // Any status other than Visible hides the search panel.
            if (m_PnlRechercheStatus == PnlRechercheStatus.Visible)
            {
                pnlRecherche.Visible = true;
            }
            else
            {
                pnlRecherche.Visible = false;
            }
            Invalidate();
        }
    }

    /// <summary>
    /// Plain flag; derived classes can also read m_bFermetureSurAutreSaisie directly.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Permet de définir si on ferme le formulaire sur l'appui du bouton autre saisie.")]
    public bool FermetureSurAutreSaisie
    {
        get { return m_bFermetureSurAutreSaisie; }
        set { m_bFermetureSurAutreSaisie = value; }
    }

    /// <summary>
    /// Holds a reference only; setting it does not configure any panel.
    /// </summary>
    [Category("SelbeRel")]
    [Browsable(true)]
    [Description("Référence à un SpDockingExtender éventuellement disposé sur la form pour paramétrer le dockage automatique de panneaux.")]
    public SpDockingExtender DockingExtender
    {
        get { return dockingExtender; }
        set { dockingExtender = value; }
    }

    /// <summary>
    /// Hidden from the designer and not serialized, so it can only be assigned in code.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SpFormRibbonDroitManager FormRibbonDroitManager
    {
        get { return formribbondroitmanager; }
        set { formribbondroitmanager = value; }
    }

    /// <summary>
    /// Configuration saving is keyed on the control's Name.
    /// </summary>
    string IConfigSavingContainer.Name
    {
        get { return base.Name; }
    }

    public FormStandard()
    {
        // DesignMode is still false inside a constructor, so LicenseManager is checked too. This
        // lets the designer surface get the shared style.
        if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
        {
            Variables.InitStyle();
        }
        // Given this control as owner; nothing inside InitializeComponent sets HelpId, so the
        // manager's default id stays until a caller sets it.
        helpFileManager = new HelpFileManager(this);
        InitializeComponent();
        // Must follow InitializeComponent, which is where barManager is created.
        barManager.IncludeDockDocumentsInDefinition = false;
    }

    protected override void Dispose(bool disposing)
    {
        // Key fields stop raising validation so focus moving during teardown does not run their
        // Validating logic on a form that is going away.
        if (disposing)
        {
            ecCle0.CausesValidation = false;
            ecCle1.CausesValidation = false;
        }
        // This cleanup runs only when disposing is true. Bars are disposed before items, each
        // collection is cleared after its loop, then every dock site and parent reference is
        // dropped.
        if (disposing && barManager != null)
        {
            if (barManager.Bars != null)
            {
                foreach (Bar bar in barManager.Bars)
                {
                    if (bar != null)
                    {
                        bar.Dispose();
                    }
                }
                barManager.Bars.Clear();
            }
            if (barManager.Items != null)
            {
                foreach (BaseItem item in barManager.Items)
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }
                }
                barManager.Items.Clear();
            }
            if (barManager.AutoDispatchShortcuts != null)
            {
                barManager.AutoDispatchShortcuts.Clear();
            }
            barManager.Images = null;
            barManager.LeftDockSite = null;
            barManager.RightDockSite = null;
            barManager.TopDockSite = null;
            barManager.BottomDockSite = null;
            barManager.ToolbarBottomDockSite = null;
            barManager.ToolbarLeftDockSite = null;
            barManager.ToolbarTopDockSite = null;
            barManager.ToolbarRightDockSite = null;
            barManager.FillDockSite = null;
            barManager.ParentUserControl = null;
            barManager.ParentForm = null;
        }
        // components owns barManager, errorProviderForm and the three workers, so they are
        // released only on an explicit Dispose.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        // Called last on every path, including disposing false, where all the managed cleanup
        // above is skipped.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every object first, then wraps configuration in BeginInit and SuspendLayout and
    /// closes with EndInit and ResumeLayout(false) so layout does not run halfway through. Undo,
    /// Redo and the six Tools sub-items start hidden, and btnHelp starts disabled to match HelpId's
    /// default of -1. barManager, errorProviderForm and the workers receive components as their
    /// container, which is what lets Dispose release them together.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FormStandard));
        tsButtonBar = new Bar();
        tsBtnNew = new ButtonItem();
        tsBtnSave = new ButtonItem();
        tsBtnCancel = new ButtonItem();
        tsBtnUndo = new ButtonItem();
        tsBtnRedo = new ButtonItem();
        tsBtnDelete = new ButtonItem();
        tsBtnPrint = new ButtonItem();
        tsBtnNextDbInput = new ButtonItem();
        tsBtnMessage = new ButtonItem();
        tsBtnQuit = new ButtonItem();
        tsBtnTools = new ButtonItem();
        tsBtnCopy = new ButtonItem();
        tsBtnCut = new ButtonItem();
        tsBtnPaste = new ButtonItem();
        tsBtnRename = new ButtonItem();
        tsBtnEdit = new ButtonItem();
        tsBtnFind = new ButtonItem();
        btnHelp = new ButtonItem();
        pbLock = new LabelItem();
        pnlRecherche = new PanelEx();
        lblInfos = new LabelX();
        lblCle1 = new LabelX();
        ecCle1 = new DBSearchTextBox();
        lblCle0 = new LabelX();
        ecCle0 = new DBSearchTextBox();
        pnlPrincipal = new PanelEx();
        barManager = new DotNetBarManager(components);
        dockSiteBottom = new DockSite();
        dockSiteLeft = new DockSite();
        dockSiteRight = new DockSite();
        toolBarDockSiteBottom = new DockSite();
        toolBarDockSiteLeft = new DockSite();
        toolBarDockSiteRight = new DockSite();
        toolBarDockSiteTop = new DockSite();
        dockSiteTop = new DockSite();
        errorProviderForm = new ElnoRa.ErrorProvider(components);
        bgwfSave = new BackGroundWorkerForm(components);
        bgwfCancel = new BackGroundWorkerForm(components);
        bgwfLoad = new BackGroundWorkerForm(components);
        ((ISupportInitialize)tsButtonBar).BeginInit();
        pnlRecherche.SuspendLayout();
        ((ISupportInitialize)errorProviderForm).BeginInit();
        SuspendLayout();
        // 
        // tsButtonBar
        // 
        resources.ApplyResources(tsButtonBar, "tsButtonBar");
        tsButtonBar.AccessibleRole = AccessibleRole.ToolBar;
        tsButtonBar.BarType = eBarType.MenuBar;
        tsButtonBar.ImageSize = eBarImageSize.Large;
        tsButtonBar.IsMaximized = false;
        tsButtonBar.Items.AddRange(new BaseItem[] { tsBtnNew, tsBtnSave, tsBtnCancel, tsBtnUndo, tsBtnRedo, tsBtnDelete, tsBtnPrint, tsBtnNextDbInput, tsBtnMessage, tsBtnQuit, tsBtnTools, btnHelp, pbLock });
        tsButtonBar.Name = "tsButtonBar";
        tsButtonBar.RoundCorners = false;
        tsButtonBar.Stretch = true;
        tsButtonBar.Style = eDotNetBarStyle.StyleManagerControlled;
        tsButtonBar.TabStop = false;
        // 
        // tsBtnNew
        // 
        tsBtnNew.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnNew.Icon = (Icon)resources.GetObject("tsBtnNew.Icon");
        tsBtnNew.Name = "tsBtnNew";
        tsBtnNew.Shortcuts.Add(eShortcut.CtrlN);
        resources.ApplyResources(tsBtnNew, "tsBtnNew");
        // 
        // tsBtnSave
        // 
        tsBtnSave.BeginGroup = true;
        tsBtnSave.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnSave.Icon = (Icon)resources.GetObject("tsBtnSave.Icon");
        tsBtnSave.Name = "tsBtnSave";
        tsBtnSave.Shortcuts.Add(eShortcut.CtrlS);
        resources.ApplyResources(tsBtnSave, "tsBtnSave");
        // 
        // tsBtnCancel
        // 
        tsBtnCancel.BeginGroup = true;
        tsBtnCancel.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnCancel.Icon = (Icon)resources.GetObject("tsBtnCancel.Icon");
        tsBtnCancel.Name = "tsBtnCancel";
        tsBtnCancel.Shortcuts.Add(eShortcut.CtrlR);
        resources.ApplyResources(tsBtnCancel, "tsBtnCancel");
        // 
        // tsBtnUndo
        // 
        tsBtnUndo.BeginGroup = true;
        tsBtnUndo.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnUndo.Icon = (Icon)resources.GetObject("tsBtnUndo.Icon");
        tsBtnUndo.Name = "tsBtnUndo";
        tsBtnUndo.Shortcuts.Add(eShortcut.CtrlZ);
        resources.ApplyResources(tsBtnUndo, "tsBtnUndo");
        tsBtnUndo.Visible = false;
        // 
        // tsBtnRedo
        // 
        tsBtnRedo.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnRedo.Icon = (Icon)resources.GetObject("tsBtnRedo.Icon");
        tsBtnRedo.Name = "tsBtnRedo";
        tsBtnRedo.Shortcuts.Add(eShortcut.CtrlY);
        resources.ApplyResources(tsBtnRedo, "tsBtnRedo");
        tsBtnRedo.Visible = false;
        // 
        // tsBtnDelete
        // 
        tsBtnDelete.BeginGroup = true;
        tsBtnDelete.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnDelete.Icon = (Icon)resources.GetObject("tsBtnDelete.Icon");
        tsBtnDelete.Name = "tsBtnDelete";
        tsBtnDelete.Shortcuts.Add(eShortcut.CtrlD);
        resources.ApplyResources(tsBtnDelete, "tsBtnDelete");
        // 
        // tsBtnPrint
        // 
        tsBtnPrint.BeginGroup = true;
        tsBtnPrint.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnPrint.Icon = (Icon)resources.GetObject("tsBtnPrint.Icon");
        tsBtnPrint.Name = "tsBtnPrint";
        tsBtnPrint.Shortcuts.Add(eShortcut.CtrlP);
        resources.ApplyResources(tsBtnPrint, "tsBtnPrint");
        // 
        // tsBtnNextDbInput
        // 
        tsBtnNextDbInput.BeginGroup = true;
        tsBtnNextDbInput.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnNextDbInput.Icon = (Icon)resources.GetObject("tsBtnNextDbInput.Icon");
        tsBtnNextDbInput.Name = "tsBtnNextDbInput";
        tsBtnNextDbInput.Shortcuts.Add(eShortcut.CtrlO);
        resources.ApplyResources(tsBtnNextDbInput, "tsBtnNextDbInput");
        // 
        // tsBtnMessage
        // 
        tsBtnMessage.BeginGroup = true;
        tsBtnMessage.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnMessage.Icon = (Icon)resources.GetObject("tsBtnMessage.Icon");
        tsBtnMessage.Name = "tsBtnMessage";
        tsBtnMessage.Shortcuts.Add(eShortcut.CtrlM);
        resources.ApplyResources(tsBtnMessage, "tsBtnMessage");
        // 
        // tsBtnQuit
        // 
        tsBtnQuit.BeginGroup = true;
        tsBtnQuit.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnQuit.Icon = (Icon)resources.GetObject("tsBtnQuit.Icon");
        tsBtnQuit.Name = "tsBtnQuit";
        tsBtnQuit.Shortcuts.Add(eShortcut.CtrlQ);
        resources.ApplyResources(tsBtnQuit, "tsBtnQuit");
        // 
        // tsBtnTools
        // 
        tsBtnTools.AutoExpandOnClick = true;
        tsBtnTools.BeginGroup = true;
        tsBtnTools.ButtonStyle = eButtonStyle.ImageAndText;
        tsBtnTools.Icon = (Icon)resources.GetObject("tsBtnTools.Icon");
        tsBtnTools.Name = "tsBtnTools";
        tsBtnTools.Shortcuts.Add(eShortcut.CtrlT);
        tsBtnTools.SubItems.AddRange(new BaseItem[] { tsBtnCopy, tsBtnCut, tsBtnPaste, tsBtnRename, tsBtnEdit, tsBtnFind });
        resources.ApplyResources(tsBtnTools, "tsBtnTools");
        // 
        // tsBtnCopy
        // 
        tsBtnCopy.Icon = (Icon)resources.GetObject("tsBtnCopy.Icon");
        tsBtnCopy.Name = "tsBtnCopy";
        tsBtnCopy.Shortcuts.Add(eShortcut.CtrlC);
        resources.ApplyResources(tsBtnCopy, "tsBtnCopy");
        tsBtnCopy.Visible = false;
        // 
        // tsBtnCut
        // 
        tsBtnCut.Icon = (Icon)resources.GetObject("tsBtnCut.Icon");
        tsBtnCut.Name = "tsBtnCut";
        tsBtnCut.Shortcuts.Add(eShortcut.CtrlX);
        resources.ApplyResources(tsBtnCut, "tsBtnCut");
        tsBtnCut.Visible = false;
        // 
        // tsBtnPaste
        // 
        tsBtnPaste.Icon = (Icon)resources.GetObject("tsBtnPaste.Icon");
        tsBtnPaste.Name = "tsBtnPaste";
        tsBtnPaste.Shortcuts.Add(eShortcut.CtrlV);
        resources.ApplyResources(tsBtnPaste, "tsBtnPaste");
        tsBtnPaste.Visible = false;
        // 
        // tsBtnRename
        // 
        tsBtnRename.Icon = (Icon)resources.GetObject("tsBtnRename.Icon");
        tsBtnRename.Name = "tsBtnRename";
        tsBtnRename.Shortcuts.Add(eShortcut.F2);
        resources.ApplyResources(tsBtnRename, "tsBtnRename");
        tsBtnRename.Visible = false;
        // 
        // tsBtnEdit
        // 
        tsBtnEdit.Icon = (Icon)resources.GetObject("tsBtnEdit.Icon");
        tsBtnEdit.Name = "tsBtnEdit";
        resources.ApplyResources(tsBtnEdit, "tsBtnEdit");
        tsBtnEdit.Visible = false;
        // 
        // tsBtnFind
        // 
        tsBtnFind.Icon = (Icon)resources.GetObject("tsBtnFind.Icon");
        tsBtnFind.Name = "tsBtnFind";
        tsBtnFind.Shortcuts.Add(eShortcut.CtrlF);
        resources.ApplyResources(tsBtnFind, "tsBtnFind");
        tsBtnFind.Visible = false;
        // 
        // btnHelp
        // 
        btnHelp.Enabled = false;
        btnHelp.Icon = (Icon)resources.GetObject("btnHelp.Icon");
        btnHelp.ItemAlignment = eItemAlignment.Far;
        btnHelp.Name = "btnHelp";
        btnHelp.Shortcuts.Add(eShortcut.F1);
        resources.ApplyResources(btnHelp, "btnHelp");
        // 
        // pbLock
        // 
        pbLock.BeginGroup = true;
        pbLock.Icon = (Icon)resources.GetObject("pbLock.Icon");
        pbLock.ItemAlignment = eItemAlignment.Far;
        pbLock.Name = "pbLock";
        // 
        // pnlRecherche
        // 
        pnlRecherche.CanvasColor = SystemColors.Control;
        pnlRecherche.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        pnlRecherche.Controls.Add(lblInfos);
        pnlRecherche.Controls.Add(lblCle1);
        pnlRecherche.Controls.Add(ecCle1);
        pnlRecherche.Controls.Add(lblCle0);
        pnlRecherche.Controls.Add(ecCle0);
        pnlRecherche.DisabledBackColor = Color.Empty;
        resources.ApplyResources(pnlRecherche, "pnlRecherche");
        pnlRecherche.Name = "pnlRecherche";
        pnlRecherche.Style.Alignment = StringAlignment.Center;
        pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        pnlRecherche.Style.Border = eBorderType.SingleLine;
        pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
        pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        pnlRecherche.Style.GradientAngle = 90;
        // 
        // lblInfos
        // 
        lblInfos.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(lblInfos, "lblInfos");
        lblInfos.Name = "lblInfos";
        // 
        // lblCle1
        // 
        lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(lblCle1, "lblCle1");
        lblCle1.Name = "lblCle1";
        lblCle1.PaddingRight = 2;
        lblCle1.TextAlignment = StringAlignment.Far;
        // 
        // ecCle1
        // 
        ecCle1.AffichageIcone = true;
        ecCle1.AllowDBNull = true;
        ecCle1.AllowManualBackColor = false;
        ecCle1.AutoCreation = false;
        ecCle1.bConfirmeCreation = true;
        ecCle1.Champ = null;
        ecCle1.ChampCle = null;
        ecCle1.ChampDefaultSort = null;
        resources.ApplyResources(ecCle1, "ecCle1");
        ecCle1.ForbiddenChar = null;
        ecCle1.HasEmptyRow = false;
        ecCle1.MandatoryField = false;
        ecCle1.MaxLength = 32767;
        ecCle1.ModeRequete = false;
        ecCle1.Name = "ecCle1";
        ecCle1.ReadOnly = false;
        ecCle1.Requete = null;
        ecCle1.SelectionLength = 0;
        ecCle1.SelectionStart = 0;
        ecCle1.SelectProfileAuto = false;
        ecCle1.Table = null;
        ecCle1.Titre = null;
        // 
        // lblCle0
        // 
        lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(lblCle0, "lblCle0");
        lblCle0.Name = "lblCle0";
        lblCle0.PaddingRight = 2;
        lblCle0.TextAlignment = StringAlignment.Far;
        // 
        // ecCle0
        // 
        ecCle0.AffichageIcone = true;
        ecCle0.AllowDBNull = true;
        ecCle0.AllowManualBackColor = false;
        ecCle0.AutoCreation = false;
        ecCle0.bConfirmeCreation = true;
        ecCle0.Champ = null;
        ecCle0.ChampCle = null;
        ecCle0.ChampDefaultSort = null;
        ecCle0.ForbiddenChar = null;
        ecCle0.HasEmptyRow = false;
        resources.ApplyResources(ecCle0, "ecCle0");
        ecCle0.MandatoryField = false;
        ecCle0.MaxLength = 32767;
        ecCle0.ModeRequete = false;
        ecCle0.Name = "ecCle0";
        ecCle0.ReadOnly = false;
        ecCle0.Requete = null;
        ecCle0.SelectionLength = 0;
        ecCle0.SelectionStart = 0;
        ecCle0.SelectProfileAuto = false;
        ecCle0.Table = null;
        ecCle0.Titre = null;
        // 
        // pnlPrincipal
        // 
        resources.ApplyResources(pnlPrincipal, "pnlPrincipal");
        pnlPrincipal.CanvasColor = SystemColors.Control;
        pnlPrincipal.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        pnlPrincipal.DisabledBackColor = Color.Empty;
        pnlPrincipal.Name = "pnlPrincipal";
        pnlPrincipal.Style.Alignment = StringAlignment.Center;
        pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        pnlPrincipal.Style.Border = eBorderType.SingleLine;
        pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
        pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        pnlPrincipal.Style.GradientAngle = 90;
        // 
        // barManager
        // 
        barManager.AllowUserBarCustomize = false;
        barManager.AutoDispatchShortcuts.Add(eShortcut.F1);
        barManager.AutoDispatchShortcuts.Add(eShortcut.CtrlC);
        barManager.AutoDispatchShortcuts.Add(eShortcut.CtrlA);
        barManager.AutoDispatchShortcuts.Add(eShortcut.CtrlV);
        barManager.AutoDispatchShortcuts.Add(eShortcut.CtrlX);
        barManager.AutoDispatchShortcuts.Add(eShortcut.CtrlZ);
        barManager.AutoDispatchShortcuts.Add(eShortcut.CtrlY);
        barManager.AutoDispatchShortcuts.Add(eShortcut.Del);
        barManager.AutoDispatchShortcuts.Add(eShortcut.Ins);
        barManager.BottomDockSite = dockSiteBottom;
        barManager.LeftDockSite = dockSiteLeft;
        barManager.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
        barManager.ParentForm = null;
        barManager.RightDockSite = dockSiteRight;
        barManager.Style = eDotNetBarStyle.StyleManagerControlled;
        barManager.ToolbarBottomDockSite = toolBarDockSiteBottom;
        barManager.ToolbarLeftDockSite = toolBarDockSiteLeft;
        barManager.ToolbarRightDockSite = toolBarDockSiteRight;
        barManager.ToolbarTopDockSite = toolBarDockSiteTop;
        barManager.TopDockSite = dockSiteTop;
        barManager.UseGlobalColorScheme = true;
        // 
        // dockSiteBottom
        // 
        dockSiteBottom.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(dockSiteBottom, "dockSiteBottom");
        dockSiteBottom.DocumentDockContainer = new DocumentDockContainer();
        dockSiteBottom.Name = "dockSiteBottom";
        dockSiteBottom.TabStop = false;
        // 
        // dockSiteLeft
        // 
        dockSiteLeft.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(dockSiteLeft, "dockSiteLeft");
        dockSiteLeft.DocumentDockContainer = new DocumentDockContainer();
        dockSiteLeft.Name = "dockSiteLeft";
        dockSiteLeft.TabStop = false;
        // 
        // dockSiteRight
        // 
        dockSiteRight.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(dockSiteRight, "dockSiteRight");
        dockSiteRight.DocumentDockContainer = new DocumentDockContainer();
        dockSiteRight.Name = "dockSiteRight";
        dockSiteRight.TabStop = false;
        // 
        // toolBarDockSiteBottom
        // 
        toolBarDockSiteBottom.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(toolBarDockSiteBottom, "toolBarDockSiteBottom");
        toolBarDockSiteBottom.Name = "toolBarDockSiteBottom";
        toolBarDockSiteBottom.TabStop = false;
        // 
        // toolBarDockSiteLeft
        // 
        toolBarDockSiteLeft.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(toolBarDockSiteLeft, "toolBarDockSiteLeft");
        toolBarDockSiteLeft.Name = "toolBarDockSiteLeft";
        toolBarDockSiteLeft.TabStop = false;
        // 
        // toolBarDockSiteRight
        // 
        toolBarDockSiteRight.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(toolBarDockSiteRight, "toolBarDockSiteRight");
        toolBarDockSiteRight.Name = "toolBarDockSiteRight";
        toolBarDockSiteRight.TabStop = false;
        // 
        // toolBarDockSiteTop
        // 
        toolBarDockSiteTop.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(toolBarDockSiteTop, "toolBarDockSiteTop");
        toolBarDockSiteTop.Name = "toolBarDockSiteTop";
        toolBarDockSiteTop.TabStop = false;
        // 
        // dockSiteTop
        // 
        dockSiteTop.AccessibleRole = AccessibleRole.Window;
        resources.ApplyResources(dockSiteTop, "dockSiteTop");
        dockSiteTop.DocumentDockContainer = new DocumentDockContainer();
        dockSiteTop.Name = "dockSiteTop";
        dockSiteTop.TabStop = false;
        // 
        // errorProviderForm
        // 
        errorProviderForm.ContainerControl = this;
        // 
        // bgwfSave
        // 
        bgwfSave.ButtomCustomIcon = (Icon)resources.GetObject("bgwfSave.ButtomCustomIcon");
        bgwfSave.LogEnabled = false;
        bgwfSave.LogFilePath = null;
        bgwfSave.LogModeAutoClose = true;
        bgwfSave.Text = "Enregistrement en cours...";
        bgwfSave.TradStatusText = true;
        bgwfSave.TradText = true;
        bgwfSave.WaitingTime = 50;
        bgwfSave.WorkerReportsProgress = true;
        bgwfSave.WorkerSupportsCancellation = true;
        // 
        // bgwfCancel
        // 
        bgwfCancel.ButtomCustomIcon = (Icon)resources.GetObject("bgwfCancel.ButtomCustomIcon");
        bgwfCancel.LogEnabled = false;
        bgwfCancel.LogFilePath = null;
        bgwfCancel.LogModeAutoClose = true;
        bgwfCancel.Text = "Annulation en cours...";
        bgwfCancel.TradStatusText = true;
        bgwfCancel.TradText = true;
        bgwfCancel.WaitingTime = 50;
        bgwfCancel.WorkerReportsProgress = true;
        // 
        // bgwfLoad
        // 
        bgwfLoad.ButtomCustomIcon = (Icon)resources.GetObject("bgwfLoad.ButtomCustomIcon");
        bgwfLoad.LogEnabled = false;
        bgwfLoad.LogFilePath = null;
        bgwfLoad.LogModeAutoClose = true;
        bgwfLoad.Text = "Chargement en cours...";
        bgwfLoad.TradStatusText = true;
        bgwfLoad.TradText = true;
        bgwfLoad.WaitingTime = 50;
        bgwfLoad.WorkerReportsProgress = true;
        // 
        // FormStandard
        // 
        BackColor = Color.White;
        Controls.Add(pnlPrincipal);
        Controls.Add(pnlRecherche);
        Controls.Add(tsButtonBar);
        Controls.Add(dockSiteTop);
        Controls.Add(dockSiteBottom);
        Controls.Add(dockSiteLeft);
        Controls.Add(dockSiteRight);
        Controls.Add(toolBarDockSiteLeft);
        Controls.Add(toolBarDockSiteRight);
        Controls.Add(toolBarDockSiteTop);
        Controls.Add(toolBarDockSiteBottom);
        resources.ApplyResources(this, "$this");
        Name = "FormStandard";
        ((ISupportInitialize)tsButtonBar).EndInit();
        pnlRecherche.ResumeLayout(false);
        ((ISupportInitialize)errorProviderForm).EndInit();
        ResumeLayout(false);
    }
}
