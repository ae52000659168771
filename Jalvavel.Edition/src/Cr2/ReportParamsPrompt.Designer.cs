using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using Jalvavel.Forms;

namespace Jalvavel.Edition.Cr2
{
    public class ReportParamsPrompt : FormBaseDialog
    {
        private System.ComponentModel.IContainer _components;

        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private NodeConnector _nodesConnector;
        private ElementStyle _nodesStyle;
        internal SpTreeView paramsTree;
        private DevComponents.AdvTree.ColumnHeader _paramsColumn;
        private DevComponents.AdvTree.ColumnHeader _paramsValue;

        public ReportParamsPrompt()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_components != null)
                    _components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportParamsPrompt));
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.paramsTree = new ElnoRa.SpTreeView();
            this._paramsColumn = new DevComponents.AdvTree.ColumnHeader();
            this._paramsValue = new DevComponents.AdvTree.ColumnHeader();
            this._nodesConnector = new DevComponents.AdvTree.NodeConnector();
            this._nodesStyle = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramsTree)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Size = new System.Drawing.Size(441, 271);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.paramsTree);
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 271);
            this.stateBar.Size = new System.Drawing.Size(441, 42);
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&Ok";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Annuler";
            // 
            // paramsTree
            // 
            this.paramsTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.paramsTree.AllowDrop = false;
            this.paramsTree.AllowExternalDrop = false;
            this.paramsTree.BackColor = System.Drawing.SystemColors.Window;
            this.paramsTree.BackgroundStyle.Class = "TreeBorderKey";
            this.paramsTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.paramsTree.CellEdit = true;
            this.paramsTree.Columns.Add(this._paramsColumn);
            this.paramsTree.Columns.Add(this._paramsValue);
            this.paramsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramsTree.DragDropEnabled = false;
            this.paramsTree.DragDropNodeCopyEnabled = false;
            this.paramsTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.paramsTree.Location = new System.Drawing.Point(0, 0);
            this.paramsTree.Name = "paramsTree";
            this.paramsTree.NodesConnector = this._nodesConnector;
            this.paramsTree.NodeStyle = this._nodesStyle;
            this.paramsTree.PathSeparator = ";";
            this.paramsTree.Size = new System.Drawing.Size(441, 271);
            this.paramsTree.Styles.Add(this._nodesStyle);
            this.paramsTree.TabIndex = 1;
            // 
            // _paramsColumn
            // 
            this._paramsColumn.Editable = false;
            this._paramsColumn.Name = "_paramsColumn";
            this._paramsColumn.Text = "Paramètres";
            this._paramsColumn.Width.Absolute = 150;
            // 
            // _paramsValue
            // 
            this._paramsValue.Name = "_paramsValue";
            this._paramsValue.Text = "Valeurs";
            this._paramsValue.Width.Absolute = 150;
            // 
            // _nodesConnector
            // 
            this._nodesConnector.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // _nodesStyle
            // 
            this._nodesStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._nodesStyle.Name = "_nodesStyle";
            this._nodesStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // ReportParamsPrompt
            // 
			this.ClientSize = new System.Drawing.Size(441, 313);
            this.DoubleBuffered = true;
            this.Name = "ReportParamsPrompt";
            this.Text = "Jalvavel.Edition - Paramètres du rapport";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paramsTree)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
