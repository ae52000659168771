/*
 * Defines a form, derived from FormStandard, that shows three read-only full-row-select grids side
 * by side, each in a rounded group panel with a status bar docked under it. The constructor builds
 * every control, along with three binding sources typed to LockSummary.LockSummary_Row, and places
 * refresh and clean-up buttons in the first group's bar. No grid is given a data source and no
 * click handler is wired here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Forms.Data;
using LockSummary = NormeLin.Base.LockSummary;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Hides the form from designer toolboxes.
    /// </summary>
    [DesignTimeVisible(false)]
    public sealed class FormLock : FormStandard
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;
        private GroupPanel grpLock;
        private GroupPanel grpLockLicence;
        private GroupPanel grpLockSummary;
        internal BindingSource lockSummaryTableBindingSource;
        internal Bar bar2;
        internal Bar bar1;
        internal Bar stateBar;
        internal ButtonItem biRefresh;
        internal ButtonItem biCleanUp;
        internal DataGridView dgvLockSummary;
        internal DataGridView dgvLock;
        internal DataGridView dgvLockLic;
        internal BindingSource lockLicenceTableBindingSource;
        internal BindingSource lockTableBindingSource;
        private PanelEx pnlLock;
        private PanelEx pnlLockLicence;
        private PanelEx pnlLockSummary;

        /// <summary>
        /// Every control field stays null until InitializeComponent runs.
        /// </summary>
        public FormLock()
        {
            InitializeComponent();
        }

        #region Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases so the base form still frees its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLock));
            grpLockSummary = new GroupPanel();
            pnlLockSummary = new PanelEx();
            dgvLockSummary = new DataGridView();
            stateBar = new Bar();
            biRefresh = new ButtonItem();
            biCleanUp = new ButtonItem();
            lockSummaryTableBindingSource = new BindingSource(components);
            grpLockLicence = new GroupPanel();
            pnlLockLicence = new PanelEx();
            dgvLockLic = new DataGridView();
            bar1 = new Bar();
            grpLock = new GroupPanel();
            pnlLock = new PanelEx();
            dgvLock = new DataGridView();
            bar2 = new Bar();
            lockLicenceTableBindingSource = new BindingSource(components);
            lockTableBindingSource = new BindingSource(components);
            ((ISupportInitialize)tsButtonBar).BeginInit();
            pnlRecherche.SuspendLayout();
            pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)errorProviderForm).BeginInit();
            grpLockSummary.SuspendLayout();
            pnlLockSummary.SuspendLayout();
            ((ISupportInitialize)dgvLockSummary).BeginInit();
            ((ISupportInitialize)stateBar).BeginInit();
            ((ISupportInitialize)lockSummaryTableBindingSource).BeginInit();
            grpLockLicence.SuspendLayout();
            pnlLockLicence.SuspendLayout();
            ((ISupportInitialize)dgvLockLic).BeginInit();
            ((ISupportInitialize)bar1).BeginInit();
            grpLock.SuspendLayout();
            pnlLock.SuspendLayout();
            ((ISupportInitialize)dgvLock).BeginInit();
            ((ISupportInitialize)bar2).BeginInit();
            ((ISupportInitialize)lockLicenceTableBindingSource).BeginInit();
            ((ISupportInitialize)lockTableBindingSource).BeginInit();
            SuspendLayout();
            // 
            // tsButtonBar
            // 
            tsButtonBar.Size = new Size(1000, 41);
            // 
            // tsBtnNew
            // 
            tsBtnNew.Enabled = false;
            // 
            // pnlRecherche
            // 
            pnlRecherche.Size = new Size(881, 30);
            pnlRecherche.Style.Alignment = StringAlignment.Center;
            pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlRecherche.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlRecherche.Style.Border = eBorderType.SingleLine;
            pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(grpLock);
            pnlPrincipal.Controls.Add(grpLockLicence);
            pnlPrincipal.Controls.Add(grpLockSummary);
            pnlPrincipal.Location = new Point(0, 41);
            pnlPrincipal.Padding = new Padding(6);
            pnlPrincipal.Size = new Size(1000, 542);
            pnlPrincipal.Style.Alignment = StringAlignment.Center;
            pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlPrincipal.Style.Border = eBorderType.SingleLine;
            pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            lblCle0.Text = global::StringTable.Get(15729);
            // 
            // lblCle1
            // 
            lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            // 
            // dock sites
            // 
            dockSiteTop.Size = new Size(1000, 0);
            dockSiteBottom.Location = new Point(0, 583);
            dockSiteBottom.Size = new Size(1000, 0);
            dockSiteLeft.Size = new Size(0, 583);
            dockSiteRight.Location = new Point(1000, 0);
            dockSiteRight.Size = new Size(0, 583);
            toolBarDockSiteLeft.Size = new Size(0, 583);
            toolBarDockSiteRight.Location = new Point(1000, 0);
            toolBarDockSiteRight.Size = new Size(0, 583);
            toolBarDockSiteTop.Size = new Size(1000, 0);
            toolBarDockSiteBottom.Location = new Point(0, 583);
            toolBarDockSiteBottom.Size = new Size(1000, 0);
            // 
            // ecCle0
            // 
            ecCle0.Champ = global::StringTable.Get(340);
            ecCle0.ChampCle = global::StringTable.Get(348);
            ecCle0.ModeRequete = true;
            ecCle0.Table = global::StringTable.Get(347);
            // 
            // grpLockSummary
            // 
            grpLockSummary.AutoScroll = true;
            grpLockSummary.CanvasColor = SystemColors.Control;
            grpLockSummary.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            grpLockSummary.Controls.Add(pnlLockSummary);
            grpLockSummary.Controls.Add(stateBar);
            grpLockSummary.Dock = DockStyle.Left;
            grpLockSummary.Location = new Point(6, 6);
            grpLockSummary.Name = global::StringTable.Get(323);
            grpLockSummary.Padding = new Padding(1);
            grpLockSummary.Size = new Size(330, 530);
            grpLockSummary.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            grpLockSummary.Style.BackColorGradientAngle = 90;
            grpLockSummary.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            grpLockSummary.Style.BorderBottom = eStyleBorderType.Solid;
            grpLockSummary.Style.BorderBottomWidth = 1;
            grpLockSummary.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            grpLockSummary.Style.BorderLeft = eStyleBorderType.Solid;
            grpLockSummary.Style.BorderLeftWidth = 1;
            grpLockSummary.Style.BorderRight = eStyleBorderType.Solid;
            grpLockSummary.Style.BorderRightWidth = 1;
            grpLockSummary.Style.BorderTop = eStyleBorderType.Solid;
            grpLockSummary.Style.BorderTopWidth = 1;
            grpLockSummary.Style.CornerDiameter = 4;
            grpLockSummary.Style.CornerType = eCornerType.Rounded;
            grpLockSummary.Style.TextAlignment = eStyleTextAlignment.Center;
            grpLockSummary.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            grpLockSummary.Style.TextLineAlignment = eStyleTextAlignment.Near;
            grpLockSummary.StyleMouseDown.CornerType = eCornerType.Square;
            grpLockSummary.StyleMouseOver.CornerType = eCornerType.Square;
            grpLockSummary.TabIndex = 1;
            grpLockSummary.Text = global::StringTable.Get(15801);
            // 
            // pnlLockSummary
            // 
            pnlLockSummary.CanvasColor = SystemColors.Control;
            pnlLockSummary.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlLockSummary.Controls.Add(dgvLockSummary);
            pnlLockSummary.Dock = DockStyle.Fill;
            pnlLockSummary.Location = new Point(1, 1);
            pnlLockSummary.Name = global::StringTable.Get(15769);
            pnlLockSummary.Padding = new Padding(1);
            pnlLockSummary.Size = new Size(322, 465);
            pnlLockSummary.Style.Alignment = StringAlignment.Center;
            pnlLockSummary.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlLockSummary.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlLockSummary.Style.Border = eBorderType.SingleLine;
            pnlLockSummary.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlLockSummary.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlLockSummary.Style.GradientAngle = 90;
            pnlLockSummary.TabIndex = 2;
            pnlLockSummary.Text = global::StringTable.Get(16099);
            // 
            // dgvLockSummary
            // 
            dgvLockSummary.AllowUserToAddRows = false;
            dgvLockSummary.AllowUserToDeleteRows = false;
            dgvLockSummary.AllowUserToResizeRows = false;
            dgvLockSummary.BackgroundColor = Color.White;
            dgvLockSummary.BorderStyle = BorderStyle.None;
            dgvLockSummary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLockSummary.Dock = DockStyle.Fill;
            dgvLockSummary.Location = new Point(1, 1);
            dgvLockSummary.Name = global::StringTable.Get(15857);
            dgvLockSummary.ReadOnly = true;
            dgvLockSummary.RowHeadersVisible = false;
            dgvLockSummary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLockSummary.Size = new Size(320, 463);
            dgvLockSummary.TabIndex = 0;
            // 
            // stateBar
            // 
            stateBar.AntiAlias = true;
            stateBar.BarType = eBarType.StatusBar;
            stateBar.Dock = DockStyle.Bottom;
            stateBar.DockSide = eDockSide.Document;
            stateBar.Font = new Font(global::StringTable.Get(15619), 9f);
            stateBar.Items.AddRange(new BaseItem[] { biRefresh, biCleanUp });
            stateBar.Location = new Point(1, 466);
            stateBar.MaximumSize = new Size(0, 42);
            stateBar.MinimumSize = new Size(0, 42);
            stateBar.Name = global::StringTable.Get(15398);
            stateBar.RoundCorners = false;
            stateBar.Size = new Size(322, 42);
            stateBar.Stretch = true;
            stateBar.Style = eDotNetBarStyle.StyleManagerControlled;
            stateBar.TabIndex = 1;
            stateBar.TabStop = false;
            stateBar.Text = global::StringTable.Get(15732);
            // 
            // biRefresh
            // 
            biRefresh.ButtonStyle = eButtonStyle.ImageAndText;
            biRefresh.Icon = (Icon)resources.GetObject(global::StringTable.Get(15403));
            biRefresh.Name = global::StringTable.Get(15362);
            biRefresh.Text = global::StringTable.Get(15474);
            // 
            // biCleanUp
            // 
            biCleanUp.ButtonStyle = eButtonStyle.ImageAndText;
            biCleanUp.Icon = (Icon)resources.GetObject(global::StringTable.Get(263));
            biCleanUp.ItemAlignment = eItemAlignment.Far;
            biCleanUp.Name = global::StringTable.Get(374);
            biCleanUp.Text = global::StringTable.Get(376);
            // 
            // lockSummaryTableBindingSource
            // 
            lockSummaryTableBindingSource.DataSource = typeof(LockSummary.LockSummary_Row);
            // 
            // grpLockLicence
            // 
            grpLockLicence.CanvasColor = SystemColors.Control;
            grpLockLicence.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            grpLockLicence.Controls.Add(pnlLockLicence);
            grpLockLicence.Controls.Add(bar1);
            grpLockLicence.Dock = DockStyle.Left;
            grpLockLicence.Location = new Point(336, 6);
            grpLockLicence.Name = global::StringTable.Get(353);
            grpLockLicence.Padding = new Padding(1);
            grpLockLicence.Size = new Size(329, 530);
            grpLockLicence.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            grpLockLicence.Style.BackColorGradientAngle = 90;
            grpLockLicence.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            grpLockLicence.Style.BorderBottom = eStyleBorderType.Solid;
            grpLockLicence.Style.BorderBottomWidth = 1;
            grpLockLicence.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            grpLockLicence.Style.BorderLeft = eStyleBorderType.Solid;
            grpLockLicence.Style.BorderLeftWidth = 1;
            grpLockLicence.Style.BorderRight = eStyleBorderType.Solid;
            grpLockLicence.Style.BorderRightWidth = 1;
            grpLockLicence.Style.BorderTop = eStyleBorderType.Solid;
            grpLockLicence.Style.BorderTopWidth = 1;
            grpLockLicence.Style.CornerDiameter = 4;
            grpLockLicence.Style.CornerType = eCornerType.Rounded;
            grpLockLicence.Style.TextAlignment = eStyleTextAlignment.Center;
            grpLockLicence.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            grpLockLicence.Style.TextLineAlignment = eStyleTextAlignment.Near;
            grpLockLicence.StyleMouseDown.CornerType = eCornerType.Square;
            grpLockLicence.StyleMouseOver.CornerType = eCornerType.Square;
            grpLockLicence.TabIndex = 2;
            grpLockLicence.Text = global::StringTable.Get(15737);
            // 
            // pnlLockLicence
            // 
            pnlLockLicence.CanvasColor = SystemColors.Control;
            pnlLockLicence.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlLockLicence.Controls.Add(dgvLockLic);
            pnlLockLicence.Dock = DockStyle.Fill;
            pnlLockLicence.Location = new Point(1, 1);
            pnlLockLicence.Name = global::StringTable.Get(15722);
            pnlLockLicence.Padding = new Padding(1);
            pnlLockLicence.Size = new Size(321, 465);
            pnlLockLicence.Style.Alignment = StringAlignment.Center;
            pnlLockLicence.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlLockLicence.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlLockLicence.Style.Border = eBorderType.SingleLine;
            pnlLockLicence.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlLockLicence.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlLockLicence.Style.GradientAngle = 90;
            pnlLockLicence.TabIndex = 4;
            pnlLockLicence.Text = global::StringTable.Get(286);
            // 
            // dgvLockLic
            // 
            dgvLockLic.AllowUserToAddRows = false;
            dgvLockLic.AllowUserToDeleteRows = false;
            dgvLockLic.AllowUserToResizeRows = false;
            dgvLockLic.BackgroundColor = Color.White;
            dgvLockLic.BorderStyle = BorderStyle.None;
            dgvLockLic.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLockLic.Dock = DockStyle.Fill;
            dgvLockLic.Location = new Point(1, 1);
            dgvLockLic.Name = global::StringTable.Get(15640);
            dgvLockLic.ReadOnly = true;
            dgvLockLic.RowHeadersVisible = false;
            dgvLockLic.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLockLic.Size = new Size(319, 463);
            dgvLockLic.TabIndex = 3;
            // 
            // bar1
            // 
            bar1.AntiAlias = true;
            bar1.BarType = eBarType.StatusBar;
            bar1.Dock = DockStyle.Bottom;
            bar1.DockSide = eDockSide.Document;
            bar1.Font = new Font(global::StringTable.Get(15619), 9f);
            bar1.Location = new Point(1, 466);
            bar1.MaximumSize = new Size(0, 42);
            bar1.MinimumSize = new Size(0, 42);
            bar1.Name = global::StringTable.Get(15732);
            bar1.RoundCorners = false;
            bar1.Size = new Size(321, 42);
            bar1.Stretch = true;
            bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            bar1.TabIndex = 2;
            bar1.TabStop = false;
            bar1.Text = global::StringTable.Get(15732);
            // 
            // grpLock
            // 
            grpLock.CanvasColor = SystemColors.Control;
            grpLock.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            grpLock.Controls.Add(pnlLock);
            grpLock.Controls.Add(bar2);
            grpLock.Dock = DockStyle.Left;
            grpLock.Location = new Point(665, 6);
            grpLock.Name = global::StringTable.Get(15707);
            grpLock.Padding = new Padding(1);
            grpLock.Size = new Size(329, 530);
            grpLock.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            grpLock.Style.BackColorGradientAngle = 90;
            grpLock.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            grpLock.Style.BorderBottom = eStyleBorderType.Solid;
            grpLock.Style.BorderBottomWidth = 1;
            grpLock.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            grpLock.Style.BorderLeft = eStyleBorderType.Solid;
            grpLock.Style.BorderLeftWidth = 1;
            grpLock.Style.BorderRight = eStyleBorderType.Solid;
            grpLock.Style.BorderRightWidth = 1;
            grpLock.Style.BorderTop = eStyleBorderType.Solid;
            grpLock.Style.BorderTopWidth = 1;
            grpLock.Style.CornerDiameter = 4;
            grpLock.Style.CornerType = eCornerType.Rounded;
            grpLock.Style.TextAlignment = eStyleTextAlignment.Center;
            grpLock.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            grpLock.Style.TextLineAlignment = eStyleTextAlignment.Near;
            grpLock.StyleMouseDown.CornerType = eCornerType.Square;
            grpLock.StyleMouseOver.CornerType = eCornerType.Square;
            grpLock.TabIndex = 3;
            grpLock.Text = global::StringTable.Get(15439);
            // 
            // pnlLock
            // 
            pnlLock.CanvasColor = SystemColors.Control;
            pnlLock.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            pnlLock.Controls.Add(dgvLock);
            pnlLock.Dock = DockStyle.Fill;
            pnlLock.Location = new Point(1, 1);
            pnlLock.Name = global::StringTable.Get(15521);
            pnlLock.Padding = new Padding(1);
            pnlLock.Size = new Size(321, 465);
            pnlLock.Style.Alignment = StringAlignment.Center;
            pnlLock.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            pnlLock.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            pnlLock.Style.Border = eBorderType.SingleLine;
            pnlLock.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            pnlLock.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            pnlLock.Style.GradientAngle = 90;
            pnlLock.TabIndex = 4;
            pnlLock.Text = global::StringTable.Get(15818);
            // 
            // dgvLock
            // 
            dgvLock.AllowUserToAddRows = false;
            dgvLock.AllowUserToDeleteRows = false;
            dgvLock.AllowUserToResizeRows = false;
            dgvLock.BackgroundColor = Color.White;
            dgvLock.BorderStyle = BorderStyle.None;
            dgvLock.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvLock.Dock = DockStyle.Fill;
            dgvLock.Location = new Point(1, 1);
            dgvLock.Name = global::StringTable.Get(15689);
            dgvLock.ReadOnly = true;
            dgvLock.RowHeadersVisible = false;
            dgvLock.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLock.Size = new Size(319, 463);
            dgvLock.TabIndex = 3;
            // 
            // bar2
            // 
            bar2.AntiAlias = true;
            bar2.BarType = eBarType.StatusBar;
            bar2.Dock = DockStyle.Bottom;
            bar2.DockSide = eDockSide.Document;
            bar2.Font = new Font(global::StringTable.Get(15619), 9f);
            bar2.Location = new Point(1, 466);
            bar2.MaximumSize = new Size(0, 42);
            bar2.MinimumSize = new Size(0, 42);
            bar2.Name = global::StringTable.Get(15469);
            bar2.RoundCorners = false;
            bar2.Size = new Size(321, 42);
            bar2.Stretch = true;
            bar2.Style = eDotNetBarStyle.StyleManagerControlled;
            bar2.TabIndex = 2;
            bar2.TabStop = false;
            bar2.Text = global::StringTable.Get(15732);
            // 
            // lockLicenceTableBindingSource
            // 
            lockLicenceTableBindingSource.DataSource = typeof(LockSummary.LockSummary_Row);
            // 
            // lockTableBindingSource
            // 
            lockTableBindingSource.DataSource = typeof(LockSummary.LockSummary_Row);
            // 
            // FormLock
            // 
            ActiveKey2 = false;
            HelpId = 89;
            Icon = (Icon)resources.GetObject(global::StringTable.Get(15466));
            LabelKey1 = global::StringTable.Get(15729);
            Name = global::StringTable.Get(15854);
            PnlRechercheVisible = PnlRechercheStatus.Masque;
            Size = new Size(1000, 583);
            Titre = global::StringTable.Get(15839);
            ((ISupportInitialize)tsButtonBar).EndInit();
            pnlRecherche.ResumeLayout(false);
            pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)errorProviderForm).EndInit();
            grpLockSummary.ResumeLayout(false);
            pnlLockSummary.ResumeLayout(false);
            ((ISupportInitialize)dgvLockSummary).EndInit();
            ((ISupportInitialize)stateBar).EndInit();
            ((ISupportInitialize)lockSummaryTableBindingSource).EndInit();
            grpLockLicence.ResumeLayout(false);
            pnlLockLicence.ResumeLayout(false);
            ((ISupportInitialize)dgvLockLic).EndInit();
            ((ISupportInitialize)bar1).EndInit();
            grpLock.ResumeLayout(false);
            pnlLock.ResumeLayout(false);
            ((ISupportInitialize)dgvLock).EndInit();
            ((ISupportInitialize)bar2).EndInit();
            ((ISupportInitialize)lockLicenceTableBindingSource).EndInit();
            ((ISupportInitialize)lockTableBindingSource).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
