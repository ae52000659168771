/*
 * Lays out a project viewer form. InitializeComponent builds a preview control, a tree view
 * control, a part-info control and a menu of checkable tool buttons, and places them in
 * pnlPrincipal. The tree and part-info panels are registered with dockingExtender on the left
 * side, vertical and shared. The constructor then lets the preview take the remaining space, and
 * Dispose releases components before the base form.
 */
using ElnoRa;
using ElnoRa.Data.Cad;
using ElnoRa.Data.Alridex.PartInfo;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// Keeps this form out of the designer toolbox.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormProjectViewer : FormStandard
    {

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public FormProjectViewer()
        {
            // Every field below is null until this call creates it, so any code that touches these
            // controls must come after it.
            InitializeComponent();
            // Runs after InitializeComponent because pnlPreview is created there. The designer
            // gives it only a fixed location and size. Fill makes it take the space the
            // left-docked tree and part-info panels leave inside pnlPrincipal.
            pnlPreview.Dock = DockStyle.Fill;
        }

        #endregion

        #region Méthodes

        #region Dispose (désallocation des ressources)
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True only when Dispose is called directly; from a finalizer it is false, and managed
            // components must not be touched then.
            if (disposing)
            {
                // The shown code never assigns components, so this check keeps Dispose from
                // failing when it is null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called in every case, disposing or not, so the base form releases its child controls
            // and docking state.
            base.Dispose(disposing);
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProjectViewer));
            this.previewControl = new ElnoRa.Graphics.Preview.PreviewControl();
            this.btnToolings = new DevComponents.DotNetBar.ButtonItem();
            this.btnHoles = new DevComponents.DotNetBar.ButtonItem();
            this.btnMarking = new DevComponents.DotNetBar.ButtonItem();
            this.btnScribing = new DevComponents.DotNetBar.ButtonItem();
            this.btnLeadcut = new DevComponents.DotNetBar.ButtonItem();
            this.btnMilling = new DevComponents.DotNetBar.ButtonItem();
            this.btnFold = new DevComponents.DotNetBar.ButtonItem();
            this.chkToggle1 = new DevComponents.DotNetBar.CheckBoxItem();
            this.chkToggle2 = new DevComponents.DotNetBar.CheckBoxItem();
            this.dockingExtender = new ElnoRa.SpDockingExtender();
            this.pnlPreview = new DevComponents.DotNetBar.PanelEx();
            this.pnlCam3DTree = new DevComponents.DotNetBar.PanelEx();
            this.sptvCam3D = new ElnoRa.Data.Cad.Cam3DTreeviewControl();
            this.pnlPartInfo = new DevComponents.DotNetBar.PanelEx();
            this.partInfoControl = new ElnoRa.Data.Alridex.PartInfo.PartInfoControl();
            this.btnFeedback = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.pnlPreview.SuspendLayout();
            this.pnlCam3DTree.SuspendLayout();
            this.pnlPartInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pnlPartInfo);
            this.pnlPrincipal.Controls.Add(this.pnlCam3DTree);
            this.pnlPrincipal.Controls.Add(this.pnlPreview);
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 43);
            this.pnlPrincipal.Size = new System.Drawing.Size(1143, 345);
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnToolings,
            this.btnFeedback});
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.dockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteLeft
            // 
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.dockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            // 
            // previewControl
            // 
            this.previewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControl.Location = new System.Drawing.Point(0, 0);
            this.previewControl.Margin = new System.Windows.Forms.Padding(0);
            this.previewControl.Name = "";
            this.previewControl.Size = new System.Drawing.Size(275, 149);
            this.dockingExtender.GetSpDockProperties(this.previewControl).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.previewControl).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.previewControl).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.previewControl).StateButton = null;
            this.previewControl.TabIndex = 0;
            // 
            // btnToolings
            // 
            this.btnToolings.AutoCheckOnClick = true;
            this.btnToolings.AutoCollapseOnClick = false;
            this.btnToolings.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnToolings.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.btnToolings.Name = "";
            this.btnToolings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnHoles,
            this.btnMarking,
            this.btnScribing,
            this.btnLeadcut,
            this.btnMilling,
            this.btnFold});
            this.btnToolings.Text = "";
            // 
            // btnHoles
            // 
            this.btnHoles.AutoCheckOnClick = true;
            this.btnHoles.AutoCollapseOnClick = false;
            this.btnHoles.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnHoles.Name = "";
            this.btnHoles.Text = "";
            // 
            // btnMarking
            // 
            this.btnMarking.AutoCheckOnClick = true;
            this.btnMarking.AutoCollapseOnClick = false;
            this.btnMarking.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnMarking.Name = "";
            this.btnMarking.Text = "";
            // 
            // btnScribing
            // 
            this.btnScribing.AutoCheckOnClick = true;
            this.btnScribing.AutoCollapseOnClick = false;
            this.btnScribing.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnScribing.Name = "";
            this.btnScribing.Text = "";
            // 
            // btnLeadcut
            // 
            this.btnLeadcut.AutoCheckOnClick = true;
            this.btnLeadcut.AutoCollapseOnClick = false;
            this.btnLeadcut.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnLeadcut.Name = "";
            this.btnLeadcut.Text = "";
            // 
            // btnMilling
            // 
            this.btnMilling.AutoCheckOnClick = true;
            this.btnMilling.AutoCollapseOnClick = false;
            this.btnMilling.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnMilling.Name = "";
            this.btnMilling.Text = "";
            // 
            // btnFold
            // 
            this.btnFold.AutoCheckOnClick = true;
            this.btnFold.AutoCollapseOnClick = false;
            this.btnFold.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFold.Name = "";
            this.btnFold.Text = "";
            // 
            // chkToggle1
            // 
            this.chkToggle1.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("")));
            this.chkToggle1.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("")));
            this.chkToggle1.Name = "";
            this.chkToggle1.Text = "";
            // 
            // chkToggle2
            // 
            this.chkToggle2.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("")));
            this.chkToggle2.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("")));
            this.chkToggle2.Name = "";
            this.chkToggle2.Text = "";
            // 
            // dockingExtender
            // 
            this.dockingExtender.FormDockingMode = ElnoRa.DockingMode.None;
            // 
            // pnlPreview
            // 
            this.pnlPreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPreview.Controls.Add(this.previewControl);
            this.pnlPreview.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPreview.Location = new System.Drawing.Point(418, 57);
            this.pnlPreview.Name = "";
            this.pnlPreview.Size = new System.Drawing.Size(275, 149);
            this.dockingExtender.GetSpDockProperties(this.pnlPreview).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlPreview).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlPreview).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlPreview).StateButton = null;
            this.pnlPreview.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPreview.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPreview.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPreview.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPreview.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPreview.Style.GradientAngle = 90;
            this.pnlPreview.TabIndex = 1;
            // 
            // pnlCam3DTree
            // 
            this.pnlCam3DTree.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCam3DTree.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCam3DTree.Controls.Add(this.sptvCam3D);
            this.pnlCam3DTree.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCam3DTree.Location = new System.Drawing.Point(80, 57);
            this.pnlCam3DTree.Name = "";
            this.pnlCam3DTree.Size = new System.Drawing.Size(200, 100);
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.pnlCam3DTree).Title = "";
            this.pnlCam3DTree.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCam3DTree.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCam3DTree.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCam3DTree.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCam3DTree.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCam3DTree.Style.GradientAngle = 90;
            this.pnlCam3DTree.TabIndex = 5;
            // 
            // sptvCam3D
            // 
            this.sptvCam3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptvCam3D.Location = new System.Drawing.Point(0, 0);
            this.sptvCam3D.Name = "";
            this.sptvCam3D.Size = new System.Drawing.Size(200, 100);
            this.dockingExtender.GetSpDockProperties(this.sptvCam3D).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.sptvCam3D).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.sptvCam3D).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.sptvCam3D).StateButton = null;
            this.sptvCam3D.TabIndex = 0;
            // 
            // pnlPartInfo
            // 
            this.pnlPartInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlPartInfo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPartInfo.Controls.Add(this.partInfoControl);
            this.pnlPartInfo.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPartInfo.Location = new System.Drawing.Point(100, 202);
            this.pnlPartInfo.Name = "";
            this.pnlPartInfo.Size = new System.Drawing.Size(200, 100);
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).Orientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).ShareMode = ElnoRa.AutoDocShareMode.Shared;
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.pnlPartInfo).Title = "";
            this.pnlPartInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPartInfo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPartInfo.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPartInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPartInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPartInfo.Style.GradientAngle = 90;
            this.pnlPartInfo.TabIndex = 9;
            // 
            // partInfoControl
            // 
            this.partInfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.partInfoControl.Location = new System.Drawing.Point(0, 0);
            this.partInfoControl.Name = "";
            this.partInfoControl.Part = null;
            this.partInfoControl.Size = new System.Drawing.Size(200, 100);
            this.dockingExtender.GetSpDockProperties(this.partInfoControl).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.partInfoControl).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.partInfoControl).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.partInfoControl).StateButton = null;
            this.partInfoControl.TabIndex = 0;
            // 
            // btnFeedback
            // 
            this.btnFeedback.AutoCheckOnClick = true;
            this.btnFeedback.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFeedback.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.btnFeedback.Name = "";
            this.btnFeedback.Text = "";
            // 
            // ProjectViewer
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.dockingExtender;
            this.Name = "ProjectViewer";
            this.PnlRechercheVisible = ValvoNia.Base.Enums.PnlRechercheStatus.Masque;
            this.dockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.pnlPreview.ResumeLayout(false);
            this.pnlCam3DTree.ResumeLayout(false);
            this.pnlPartInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        #region Objets

        #region Controles
        /// <summary>
        /// These controls are internal rather than private, so other code in the assembly can reach
        /// the preview, tree, part panel and tool buttons.
        /// </summary>
        internal ElnoRa.Graphics.Preview.PreviewControl previewControl;
        /// <summary>
        /// The six operation buttons are sub-items of btnToolings. Each has AutoCheckOnClick true
        /// and AutoCollapseOnClick false, so a click toggles its checked state and leaves the menu
        /// open for further toggles.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnToolings;
        internal DevComponents.DotNetBar.ButtonItem btnHoles;
        internal DevComponents.DotNetBar.ButtonItem btnScribing;
        internal DevComponents.DotNetBar.ButtonItem btnMarking;
        internal DevComponents.DotNetBar.ButtonItem btnMilling;
        internal DevComponents.DotNetBar.ButtonItem btnLeadcut;
        internal DevComponents.DotNetBar.ButtonItem btnFold;
        private DevComponents.DotNetBar.CheckBoxItem chkToggle1;
        private DevComponents.DotNetBar.CheckBoxItem chkToggle2;
        /// <summary>
        /// Assigned to the form's DockingExtender property, with FormDockingMode None; it stores
        /// per-control dock settings.
        /// </summary>
        private SpDockingExtender dockingExtender;
        private DevComponents.DotNetBar.PanelEx pnlPartInfo;
        private DevComponents.DotNetBar.PanelEx pnlPreview;
        internal Cam3DTreeviewControl sptvCam3D;
        internal DevComponents.DotNetBar.PanelEx pnlCam3DTree;
        /// <summary>
        /// Starts with Part null and fills pnlPartInfo.
        /// </summary>
        internal PartInfoControl partInfoControl;
        /// <summary>
        /// Added to tsBtnTools beside btnToolings. It toggles on click but keeps the default
        /// AutoCollapseOnClick.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnFeedback;
        #endregion

        #region Conteneurs
        private System.ComponentModel.IContainer components;

        #endregion

        #endregion
    }
}
