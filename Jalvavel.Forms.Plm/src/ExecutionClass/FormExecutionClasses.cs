/*
 * Defines a Windows Forms screen, built on FormStandard, that shows execution classes in a tree
 * with visible name and type columns and hidden order and color columns. Above the tree sits a
 * panel with a name box, which uppercases input and caps it at 31 characters, and a color picker.
 * The constructor only builds this layout.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;

namespace Jalvavel.Forms.Plm.ExecutionClass
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public sealed class FormExecutionClasses : Jalvavel.Forms.Data.FormStandard
    {
        #region InitializeComponent
        // ============================================================
        //            Auto generated code for Windows Form Designer
        // ============================================================
        private System.ComponentModel.IContainer components;
        internal DevComponents.AdvTree.ColumnHeader chOrder;
        internal DevComponents.AdvTree.ColumnHeader chName;
        internal DevComponents.AdvTree.ColumnHeader chColor;
        internal DevComponents.DotNetBar.ElementStyle elementStyleFar;
        /// <summary>
        /// Root node added to the tree in InitializeComponent. It uses the group style, hides its
        /// expand button and carries the cLibe cell showing "1".
        /// </summary>
        internal DevComponents.AdvTree.Node nodeGroup;
        private DevComponents.AdvTree.Cell cLibe;
        internal ElnoRa.SpTreeView tvExecutionClasses;
        internal DevComponents.DotNetBar.ElementStyle elementStyleGroupNode;
        internal DevComponents.DotNetBar.ElementStyle elementStyleStd;
        internal DevComponents.DotNetBar.PanelEx pnlNewButtons;
        private DevComponents.DotNetBar.LabelX lblNom;
        internal ElnoRa.SPTextBox tbNom;
        internal DevComponents.AdvTree.ColumnHeader chType;
        internal DevComponents.DotNetBar.LabelX lblCouleur;
        internal DevComponents.DotNetBar.ColorPickerButton cpbColor;

        public FormExecutionClasses()
            : base()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout is suspended on the inherited panels, the tree and the new panel before any
        /// setting, then resumed in matching order at the end, so layout runs once after all sizes
        /// and docking are set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExecutionClasses));
            this.tvExecutionClasses = new ElnoRa.SpTreeView();
            this.chOrder = new DevComponents.AdvTree.ColumnHeader();
            this.chName = new DevComponents.AdvTree.ColumnHeader();
            this.chType = new DevComponents.AdvTree.ColumnHeader();
            this.chColor = new DevComponents.AdvTree.ColumnHeader();
            this.nodeGroup = new DevComponents.AdvTree.Node();
            this.cLibe = new DevComponents.AdvTree.Cell();
            this.elementStyleGroupNode = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleStd = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleFar = new DevComponents.DotNetBar.ElementStyle();
            this.pnlNewButtons = new DevComponents.DotNetBar.PanelEx();
            this.cpbColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.lblCouleur = new DevComponents.DotNetBar.LabelX();
            this.lblNom = new DevComponents.DotNetBar.LabelX();
            this.tbNom = new ElnoRa.SPTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvExecutionClasses)).BeginInit();
            this.pnlNewButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new System.Drawing.Size(839, 41);
            // 
            // pnlRecherche
            // 
            this.pnlRecherche.Size = new System.Drawing.Size(839, 30);
            this.pnlRecherche.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRecherche.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.tvExecutionClasses);
            this.pnlPrincipal.Controls.Add(this.pnlNewButtons);
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(3);
            this.pnlPrincipal.Size = new System.Drawing.Size(839, 320);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCle0.Text = "Title";
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new System.Drawing.Size(839, 0);
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new System.Drawing.Point(0, 391);
            this.dockSiteBottom.Size = new System.Drawing.Size(839, 0);
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new System.Drawing.Size(0, 391);
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new System.Drawing.Point(839, 0);
            this.dockSiteRight.Size = new System.Drawing.Size(0, 391);
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 391);
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new System.Drawing.Point(839, 0);
            this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 391);
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new System.Drawing.Size(839, 0);
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 391);
            this.toolBarDockSiteBottom.Size = new System.Drawing.Size(839, 0);
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "";
            this.ecCle0.ChampCle = "";
            this.ecCle0.ModeRequete = true;
            this.ecCle0.Table = "";
            this.ecCle0.Titre = "Title";
            // 
            // tvExecutionClasses
            // 
            this.tvExecutionClasses.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvExecutionClasses.AllowDrop = true;
            this.tvExecutionClasses.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.tvExecutionClasses.BackgroundStyle.Class = "TreeBorderKey";
            this.tvExecutionClasses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvExecutionClasses.Columns.Add(this.chOrder);
            this.tvExecutionClasses.Columns.Add(this.chName);
            this.tvExecutionClasses.Columns.Add(this.chType);
            this.tvExecutionClasses.Columns.Add(this.chColor);
            this.tvExecutionClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvExecutionClasses.DragDropEnabled = false;
            this.tvExecutionClasses.DragDropNodeCopyEnabled = false;
            this.tvExecutionClasses.DropAsChildOffset = 100000;
            this.tvExecutionClasses.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Plus;
            this.tvExecutionClasses.Indent = 3;
            this.tvExecutionClasses.LicenseKey = "YOUR-ADVTREE-LICENSE-KEY";
            this.tvExecutionClasses.Location = new System.Drawing.Point(3, 34);
            this.tvExecutionClasses.Name = "tvExecutionClasses";
            this.tvExecutionClasses.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeGroup});
            this.tvExecutionClasses.NodeSpacing = 10;
            this.tvExecutionClasses.NodeStyle = this.elementStyleStd;
            this.tvExecutionClasses.PathSeparator = ";";
            this.tvExecutionClasses.Size = new System.Drawing.Size(833, 283);
            this.tvExecutionClasses.Styles.Add(this.elementStyleStd);
            this.tvExecutionClasses.Styles.Add(this.elementStyleGroupNode);
            this.tvExecutionClasses.Styles.Add(this.elementStyleFar);
            this.tvExecutionClasses.TabIndex = 1;
            // 
            // chOrder
            // 
            this.chOrder.Name = "chOrder";
            this.chOrder.SortingEnabled = false;
            this.chOrder.Text = "Order";
            this.chOrder.Visible = false;
            this.chOrder.Width.Absolute = 120;
            // 
            // chName
            // 
            this.chName.Name = "chName";
            this.chName.SortingEnabled = false;
            this.chName.Text = "Name";
            this.chName.Width.Absolute = 450;
            // 
            // chType
            // 
            this.chType.Name = "chType";
            this.chType.SortingEnabled = false;
            this.chType.Text = "Type";
            this.chType.Width.Absolute = 150;
            // 
            // chColor
            // 
            this.chColor.Name = "chColor";
            this.chColor.SortingEnabled = false;
            this.chColor.Text = "Color";
            this.chColor.Visible = false;
            this.chColor.Width.Absolute = 150;
            // 
            // nodeGroup
            // 
            this.nodeGroup.Cells.Add(this.cLibe);
            this.nodeGroup.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            this.nodeGroup.FullRowBackground = true;
            this.nodeGroup.Name = "nodeGroup";
            this.nodeGroup.Style = this.elementStyleGroupNode;
            this.nodeGroup.Text = "Classes";
            // 
            // cLibe
            // 
            this.cLibe.Name = "cLibe";
            this.cLibe.StyleMouseOver = null;
            this.cLibe.Text = "1";
            // 
            // elementStyleGroupNode
            // 
            this.elementStyleGroupNode.BackColor = System.Drawing.Color.White;
            this.elementStyleGroupNode.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(240)))));
            this.elementStyleGroupNode.BackColorGradientAngle = 90;
            this.elementStyleGroupNode.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyleGroupNode.BorderBottomWidth = 1;
            this.elementStyleGroupNode.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyleGroupNode.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyleGroupNode.BorderLeftWidth = 1;
            this.elementStyleGroupNode.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyleGroupNode.BorderRightWidth = 1;
            this.elementStyleGroupNode.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyleGroupNode.BorderTopWidth = 1;
            this.elementStyleGroupNode.CornerDiameter = 4;
            this.elementStyleGroupNode.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleGroupNode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elementStyleGroupNode.Name = "elementStyleGroupNode";
            this.elementStyleGroupNode.PaddingBottom = 3;
            this.elementStyleGroupNode.PaddingTop = 1;
            this.elementStyleGroupNode.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleStd
            // 
            this.elementStyleStd.CornerDiameter = 4;
            this.elementStyleStd.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleStd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elementStyleStd.Name = "elementStyleStd";
            this.elementStyleStd.PaddingBottom = 2;
            this.elementStyleStd.PaddingTop = 1;
            this.elementStyleStd.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleFar
            // 
            this.elementStyleFar.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleFar.Name = "elementStyleFar";
            this.elementStyleFar.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Far;
            // 
            // pnlNewButtons
            // 
            this.pnlNewButtons.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlNewButtons.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlNewButtons.Controls.Add(this.cpbColor);
            this.pnlNewButtons.Controls.Add(this.lblCouleur);
            this.pnlNewButtons.Controls.Add(this.lblNom);
            this.pnlNewButtons.Controls.Add(this.tbNom);
            this.pnlNewButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewButtons.Location = new System.Drawing.Point(3, 3);
            this.pnlNewButtons.Name = "pnlNewButtons";
            this.pnlNewButtons.Size = new System.Drawing.Size(833, 31);
            this.pnlNewButtons.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNewButtons.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNewButtons.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNewButtons.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNewButtons.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNewButtons.Style.GradientAngle = 90;
            this.pnlNewButtons.TabIndex = 3;
            // 
            // cpbColor
            // 
            this.cpbColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbColor.Image = ((System.Drawing.Image)(resources.GetObject("cpbColor.Image")));
            this.cpbColor.Location = new System.Drawing.Point(400, 2);
            this.cpbColor.Name = "cpbColor";
            this.cpbColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbColor.Size = new System.Drawing.Size(50, 26);
            this.cpbColor.TabIndex = 5;
            // 
            // lblCouleur
            // 
            this.lblCouleur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCouleur.Location = new System.Drawing.Point(322, 3);
            this.lblCouleur.Name = "lblCouleur";
            this.lblCouleur.Size = new System.Drawing.Size(70, 23);
            this.lblCouleur.TabIndex = 4;
            this.lblCouleur.Text = "Color";
            this.lblCouleur.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblNom
            // 
            this.lblNom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNom.Location = new System.Drawing.Point(3, 3);
            this.lblNom.Name = "lblNom";
            this.lblNom.Size = new System.Drawing.Size(99, 23);
            this.lblNom.TabIndex = 0;
            this.lblNom.Text = "Name";
            this.lblNom.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // tbNom
            // 
            // 
            // 
            // 
            this.tbNom.Border.Class = "TextBoxBorder";
            this.tbNom.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNom.Location = new System.Drawing.Point(108, 3);
            this.tbNom.MaxLength = 31;
            this.tbNom.Name = "tbNom";
            this.tbNom.Size = new System.Drawing.Size(208, 22);
            this.tbNom.TabIndex = 1;
            // 
            // FormExecutionClasses
            // 
            this.ActiveKey2 = false;
            this.HelpId = 131;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Title";
            this.MinimumSize = new System.Drawing.Size(730, 391);
            this.Name = "FormExecutionClasses";
            this.Size = new System.Drawing.Size(839, 391);
            this.Titre = "Execution class";
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvExecutionClasses)).EndInit();
            this.pnlNewButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion InitializeComponent
    }
}
