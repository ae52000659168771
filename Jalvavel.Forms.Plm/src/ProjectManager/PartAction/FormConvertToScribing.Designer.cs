namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    /// <summary>
    /// Représente une fenêtre qui permet de sélectionner les règles en tenant compte dans la conversion en scribing.
    /// </summary>
    public class FormConvertToScribing : FormBaseDialog
    {
        #region Fields
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Fléchages vers le bouton standard OK.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnOk;

        /// <summary>
        /// Fléchages vers le bouton standard Annuler.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnCancel;

        /// <summary>
        /// Fléchages vers le texteBox contenant l'angle de coupe de l'aile à partir des paramètres.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbxMinFlangeCutAngle;

        /// <summary>
        /// Fléchages vers le texteBox contenant l'angle de coupe de l'âme à partir des paramètres.
        /// </summary>
        internal ElnoRa.TexteBoxMesure tbxMinWebCutAngle;

        /// <summary>
        /// Permettre le groupement en sous liste du choix.
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader columnHeader1;

        /// <summary>
        /// Permettre la division en deux colonne.
        /// </summary>
        private DevComponents.AdvTree.ColumnHeader columnHeader2;

        /// <summary>
        /// Permettre qu'une série d'enregistrements apparaisse pour chaque branche de noeud.
        /// </summary>
        private DevComponents.AdvTree.Cell cell1;

        /// <summary>
        /// Permettre qu'une série d'enregistrements apparaisse pour chaque branche de noeud.
        /// </summary>
        private DevComponents.AdvTree.Cell cell2;

        /// <summary>
        /// Permettre de représenter une liste d'élément .
        /// </summary>
        private DevComponents.AdvTree.Node macroSubNode;

        /// <summary>
        /// Permettre de utiliser des connecteurs de type TreeLines.
        /// </summary>
        private DevComponents.AdvTree.NodeConnector nodeConnector1;

        /// <summary>
        /// Permettre le stilage d'un Element.
        /// </summary>
        private DevComponents.DotNetBar.ElementStyle elementStyle1;

        /// <summary>
        /// Fléchages vers le noeud de coupe de l'âme.
        /// </summary>
        internal DevComponents.AdvTree.Node webCutNode;

        /// <summary>
        /// Fléchages vers le noeud de coupe de l'aile.
        /// </summary>
        internal DevComponents.AdvTree.Node flangeCutNode;

        /// <summary>
        /// Fléchages vers le noeud de coupe doubles.
        /// </summary>
        internal DevComponents.AdvTree.Node doubleCutNode;

        /// <summary>
        /// Fléchages vers le noeud de coupe sur macro.
        /// </summary>
        internal DevComponents.AdvTree.Node macroNode;

        /// <summary>
        /// Fléchages vers le noeud de coupe sur lead.
        /// </summary>
        internal DevComponents.AdvTree.Node leadCutNode;

        /// <summary>
        /// Fléchages vers le noeud de pliage.
        /// </summary>
        internal DevComponents.AdvTree.Node bendingNode;

        /// <summary>
        /// Fléchages vers le noeud de chanfrein.
        /// </summary>
        internal DevComponents.AdvTree.Node chamferNode;

        /// <summary>
        /// Fléchages vers le noeud de data.
        /// </summary>
        internal DevComponents.AdvTree.AdvTree tvData;

        /// <summary>
        /// Fléchages vers le noeud minwebCutAngle.
        /// </summary>
        internal DevComponents.AdvTree.Node minWebCutAngleNode;

        /// <summary>
        /// Fléchages vers le noeud minFlangeCutAngle.
        /// </summary>
        internal DevComponents.AdvTree.Node minFlangeCutAngleNode;

        /// <summary>
        /// Fléchages vers le noeud cut.
        /// </summary>
        internal DevComponents.AdvTree.Node cutNode;
        #endregion

        #region Constructeurs
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FormConvertToScribing"/>.
        /// </summary>
        public FormConvertToScribing()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Libère les ressources utilisées par <see cref="FormConvertToScribing"/>.
        /// </summary>
        /// <param name="disposing">
        /// true pour libérer les ressources managées et non managées ; false pour libérer
        /// seulement les ressources non managées.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Conception de fenêtre
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(FormConvertToScribing));
            this.btnOk = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new global::DevComponents.DotNetBar.ButtonItem();
            this.tbxMinFlangeCutAngle = new global::ElnoRa.TexteBoxMesure();
            this.tbxMinWebCutAngle = new global::ElnoRa.TexteBoxMesure();
            this.tvData = new global::DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new global::DevComponents.AdvTree.ColumnHeader();
            this.columnHeader2 = new global::DevComponents.AdvTree.ColumnHeader();
            this.cutNode = new global::DevComponents.AdvTree.Node();
            this.webCutNode = new global::DevComponents.AdvTree.Node();
            this.flangeCutNode = new global::DevComponents.AdvTree.Node();
            this.doubleCutNode = new global::DevComponents.AdvTree.Node();
            this.minWebCutAngleNode = new global::DevComponents.AdvTree.Node();
            this.cell1 = new global::DevComponents.AdvTree.Cell();
            this.minFlangeCutAngleNode = new global::DevComponents.AdvTree.Node();
            this.cell2 = new global::DevComponents.AdvTree.Cell();
            this.macroNode = new global::DevComponents.AdvTree.Node();
            this.macroSubNode = new global::DevComponents.AdvTree.Node();
            this.leadCutNode = new global::DevComponents.AdvTree.Node();
            this.bendingNode = new global::DevComponents.AdvTree.Node();
            this.chamferNode = new global::DevComponents.AdvTree.Node();
            this.nodeConnector1 = new global::DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new global::DevComponents.DotNetBar.ElementStyle();
            ((global::System.ComponentModel.ISupportInitialize)this.stateBar).BeginInit();
            ((global::System.Windows.Forms.Control)this.pnlPrincipal).SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)this.tvData).BeginInit();
            ((global::System.Windows.Forms.Control)this.tvData).SuspendLayout();
            ((global::System.Windows.Forms.Control)this).SuspendLayout();
            this.stateBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[]
            {
                this.btnOk,
                this.btnCancel
            });
            this.stateBar.Location = new global::System.Drawing.Point(0, 280);
            this.stateBar.Size = new global::System.Drawing.Size(438, 42);
            ((global::System.Windows.Forms.Control)this.pnlPrincipal).Controls.Add(this.tvData);
            ((global::System.Windows.Forms.Control)this.pnlPrincipal).Padding = new global::System.Windows.Forms.Padding(10);
            ((global::System.Windows.Forms.Control)this.pnlPrincipal).Size = new global::System.Drawing.Size(438, 280);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = (global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Top);
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            ((global::System.Windows.Forms.Control)this.pnlPrincipal).TabIndex = 0;
            this.btnOk.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(343527));
            ((global::DevComponents.DotNetBar.BaseItem)this.btnOk).ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            ((global::DevComponents.DotNetBar.BaseItem)this.btnOk).Name = global::aps.aicm(343080);
            ((global::DevComponents.DotNetBar.BaseItem)this.btnOk).Text = global::aps.aicm(343086);
            this.btnCancel.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(343096));
            ((global::DevComponents.DotNetBar.BaseItem)this.btnCancel).ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            ((global::DevComponents.DotNetBar.BaseItem)this.btnCancel).Name = global::aps.aicm(343167);
            ((global::DevComponents.DotNetBar.BaseItem)this.btnCancel).Text = global::aps.aicm(343113);
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).BackColor = global::System.Drawing.Color.Transparent;
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).Location = new global::System.Drawing.Point(255, 90);
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).Margin = new global::System.Windows.Forms.Padding(0);
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).MaximumSize = new global::System.Drawing.Size(1000, 20);
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).MinimumSize = new global::System.Drawing.Size(60, 20);
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).Name = global::aps.aicm(343189);
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).Size = new global::System.Drawing.Size(148, 20);
            this.tbxMinFlangeCutAngle.SP_Type = global::ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbxMinFlangeCutAngle.SP_Type_Int = 13;
            ((global::System.Windows.Forms.Control)this.tbxMinFlangeCutAngle).TabIndex = 3;
            this.tbxMinFlangeCutAngle.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
            this.tbxMinFlangeCutAngle.TextBoxForeColor = global::System.Drawing.Color.Black;
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).BackColor = global::System.Drawing.Color.Transparent;
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).Location = new global::System.Drawing.Point(255, 67);
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).Margin = new global::System.Windows.Forms.Padding(0);
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).MaximumSize = new global::System.Drawing.Size(1000, 20);
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).MinimumSize = new global::System.Drawing.Size(60, 20);
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).Name = global::aps.aicm(342892);
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).Size = new global::System.Drawing.Size(148, 20);
            this.tbxMinWebCutAngle.SP_Type = global::ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbxMinWebCutAngle.SP_Type_Int = 13;
            ((global::System.Windows.Forms.Control)this.tbxMinWebCutAngle).TabIndex = 1;
            this.tbxMinWebCutAngle.TextBoxBackColor = global::System.Drawing.SystemColors.Window;
            this.tbxMinWebCutAngle.TextBoxForeColor = global::System.Drawing.Color.Black;
            ((global::System.Windows.Forms.Control)this.tvData).AccessibleRole = global::System.Windows.Forms.AccessibleRole.Outline;
            ((global::System.Windows.Forms.Control)this.tvData).AllowDrop = false;
            this.tvData.AllowExternalDrop = false;
            ((global::System.Windows.Forms.Control)this.tvData).BackColor = global::System.Drawing.SystemColors.Window;
            this.tvData.BackgroundStyle.Class = global::aps.aicm(343259);
            this.tvData.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.tvData.Columns.Add(this.columnHeader1);
            this.tvData.Columns.Add(this.columnHeader2);
            this.tvData.ColumnsVisible = false;
            ((global::System.Windows.Forms.Control)this.tvData).Controls.Add(this.tbxMinWebCutAngle);
            ((global::System.Windows.Forms.Control)this.tvData).Controls.Add(this.tbxMinFlangeCutAngle);
            ((global::System.Windows.Forms.Control)this.tvData).Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tvData.DragDropEnabled = false;
            this.tvData.DragDropNodeCopyEnabled = false;
            this.tvData.GridColumnLines = false;
            this.tvData.LicenseKey = global::aps.aicm(343066);
            ((global::System.Windows.Forms.Control)this.tvData).Location = new global::System.Drawing.Point(10, 10);
            ((global::System.Windows.Forms.Control)this.tvData).Name = global::aps.aicm(343047);
            this.tvData.Nodes.AddRange(new global::DevComponents.AdvTree.Node[]
            {
                this.cutNode,
                this.macroNode,
                this.leadCutNode,
                this.bendingNode,
                this.chamferNode
            });
            this.tvData.NodesConnector = this.nodeConnector1;
            this.tvData.NodeStyle = this.elementStyle1;
            this.tvData.PathSeparator = global::aps.aicm(343054);
            ((global::System.Windows.Forms.Control)this.tvData).Size = new global::System.Drawing.Size(418, 260);
            this.tvData.Styles.Add(this.elementStyle1);
            ((global::System.Windows.Forms.Control)this.tvData).TabIndex = 2;
            this.columnHeader1.Name = global::aps.aicm(342975);
            this.columnHeader1.Width.Absolute = 250;
            this.columnHeader2.Name = global::aps.aicm(342922);
            this.columnHeader2.Width.Absolute = 150;
            this.cutNode.Expanded = true;
            this.cutNode.Name = global::aps.aicm(342876);
            this.cutNode.Nodes.AddRange(new global::DevComponents.AdvTree.Node[]
            {
                this.webCutNode,
                this.flangeCutNode,
                this.doubleCutNode,
                this.minWebCutAngleNode,
                this.minFlangeCutAngleNode
            });
            this.cutNode.Text = global::aps.aicm(342958);
            this.webCutNode.CheckBoxVisible = true;
            this.webCutNode.Expanded = true;
            this.webCutNode.Name = global::aps.aicm(342964);
            this.webCutNode.Text = global::aps.aicm(342948);
            this.flangeCutNode.CheckBoxVisible = true;
            this.flangeCutNode.Expanded = true;
            this.flangeCutNode.Name = global::aps.aicm(342511);
            this.flangeCutNode.Text = global::aps.aicm(342472);
            this.doubleCutNode.CheckBoxVisible = true;
            this.doubleCutNode.Expanded = true;
            this.doubleCutNode.Name = global::aps.aicm(378531);
            this.doubleCutNode.Text = global::aps.aicm(342834);
            this.minWebCutAngleNode.Cells.Add(this.cell1);
            this.minWebCutAngleNode.Expanded = true;
            this.minWebCutAngleNode.Name = global::aps.aicm(342847);
            this.minWebCutAngleNode.Text = global::aps.aicm(342802);
            this.cell1.HostedControl = this.tbxMinWebCutAngle;
            this.cell1.Name = global::aps.aicm(342886);
            this.cell1.StyleMouseOver = null;
            this.minFlangeCutAngleNode.Cells.Add(this.cell2);
            this.minFlangeCutAngleNode.Expanded = true;
            this.minFlangeCutAngleNode.Name = global::aps.aicm(377929);
            this.minFlangeCutAngleNode.Text = global::aps.aicm(342802);
            this.cell2.HostedControl = this.tbxMinFlangeCutAngle;
            this.cell2.Name = global::aps.aicm(377951);
            this.cell2.StyleMouseOver = null;
            this.macroNode.CheckBoxVisible = true;
            this.macroNode.Name = global::aps.aicm(342910);
            this.macroNode.Nodes.AddRange(new global::DevComponents.AdvTree.Node[]
            {
                this.macroSubNode
            });
            this.macroNode.Text = global::aps.aicm(342856);
            this.macroSubNode.CheckBoxVisible = true;
            this.macroSubNode.Expanded = true;
            this.macroSubNode.Name = global::aps.aicm(377872);
            this.macroSubNode.Text = global::aps.aicm(377957);
            this.leadCutNode.CheckBoxVisible = true;
            this.leadCutNode.Expanded = true;
            this.leadCutNode.Name = global::aps.aicm(377973);
            this.leadCutNode.Text = global::aps.aicm(377921);
            this.bendingNode.CheckBoxVisible = true;
            this.bendingNode.Expanded = true;
            this.bendingNode.Name = global::aps.aicm(343274);
            this.bendingNode.Text = global::aps.aicm(343286);
            this.chamferNode.CheckBoxVisible = true;
            this.chamferNode.Expanded = true;
            this.chamferNode.Name = global::aps.aicm(343293);
            this.chamferNode.Text = global::aps.aicm(343241);
            this.nodeConnector1.LineColor = global::System.Drawing.SystemColors.ControlText;
            this.elementStyle1.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = global::aps.aicm(342862);
            this.elementStyle1.TextColor = global::System.Drawing.SystemColors.ControlText;
            ((global::System.Windows.Forms.Form)this).ClientSize = new global::System.Drawing.Size(438, 322);
            this.DoubleBuffered = true;
            this.HelpId = 207;
            this.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject(global::aps.aicm(343200));
            ((global::System.Windows.Forms.Control)this).Name = global::aps.aicm(343211);
            ((global::System.Windows.Forms.Form)this).StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            ((global::System.Windows.Forms.Control)this).Text = global::aps.aicm(343169);
            ((global::System.Windows.Forms.Control)this).Controls.SetChildIndex(this.stateBar, 0);
            ((global::System.Windows.Forms.Control)this).Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)this.stateBar).EndInit();
            ((global::System.Windows.Forms.Control)this.pnlPrincipal).ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)this.tvData).EndInit();
            ((global::System.Windows.Forms.Control)this.tvData).ResumeLayout(false);
            ((global::System.Windows.Forms.Control)this).ResumeLayout(false);
        }
        #endregion
    }
}
