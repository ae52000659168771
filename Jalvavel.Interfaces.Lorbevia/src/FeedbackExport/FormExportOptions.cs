/*
 * Builds an options dialog on top of FormBaseOptions. It adds a group panel holding a label, an
 * integer input for the last ID that starts disabled, and an Edit button beside it.
 */
using Jalvavel.Forms;
using Jalvavel.Interfaces.Lorbevia.ImportStock;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Lorbevia.FeedbackExport
{
    public class FormExportOptions : FormBaseOptions
    {
        #region Controles
        internal DevComponents.DotNetBar.Controls.GroupPanel gpnID;
        /// <summary>
        /// Public so that FormExportOptionsManager can hide the button and attach its click
        /// handler.
        /// </summary>
        public DevComponents.DotNetBar.ButtonX btnEditLastId;
        internal ElnoRa.SpIntegerInput iiLastId;
        private DevComponents.DotNetBar.LabelX labelX1;
        #endregion

        public FormExportOptions()
        {

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.gpnID = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnEditLastId = new DevComponents.DotNetBar.ButtonX();
            this.iiLastId = new ElnoRa.SpIntegerInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.gpnID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).BeginInit();
            this.SuspendLayout();
            // 
            // bsOptions
            // 
            this.bsOptions.DataSource = typeof(ImportOptions);
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 342);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.gpnID);
            this.pnlPrincipal.Size = new System.Drawing.Size(425, 342);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.SetChildIndex(this.gpnID, 0);
            // 
            // gpnID
            // 
            this.gpnID.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpnID.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpnID.Controls.Add(this.btnEditLastId);
            this.gpnID.Controls.Add(this.iiLastId);
            this.gpnID.Controls.Add(this.labelX1);
            this.gpnID.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpnID.Location = new System.Drawing.Point(12, 218);
            this.gpnID.Name = "gpnID";
            this.gpnID.Size = new System.Drawing.Size(400, 113);
            this.gpnID.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpnID.Style.BackColorGradientAngle = 90;
            this.gpnID.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpnID.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnID.Style.BorderBottomWidth = 1;
            this.gpnID.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpnID.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnID.Style.BorderLeftWidth = 1;
            this.gpnID.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnID.Style.BorderRightWidth = 1;
            this.gpnID.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpnID.Style.BorderTopWidth = 1;
            this.gpnID.Style.CornerDiameter = 4;
            this.gpnID.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnID.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpnID.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpnID.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpnID.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnID.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpnID.TabIndex = 1;
            this.gpnID.Text = "ID Oficial";
            // 
            // btnEditLastId
            // 
            this.btnEditLastId.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEditLastId.AutoCheckOnClick = true;
            this.btnEditLastId.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnEditLastId.Location = new System.Drawing.Point(297, 16);
            this.btnEditLastId.Name = "btnEditLastId";
            this.btnEditLastId.Size = new System.Drawing.Size(75, 23);
            this.btnEditLastId.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.btnEditLastId.TabIndex = 2;
            this.btnEditLastId.Text = "Editar";
            // 
            // iiLastId
            // 
            this.iiLastId.BackgroundStyle.Class = "";
            this.iiLastId.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLastId.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLastId.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "Print", true));
            this.iiLastId.Location = new System.Drawing.Point(149, 17);
            this.iiLastId.Name = "iiLastId";
            this.iiLastId.ShowUpDown = true;
            this.iiLastId.Size = new System.Drawing.Size(104, 20);
            this.iiLastId.TabIndex = 1;
            this.iiLastId.Enabled = false;
            this.iiLastId.LockUpdateCheckedObject = true;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(15, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 15);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Último ID :";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(425, 384);
            this.DoubleBuffered = true;
            this.Name = "FormExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.gpnID.ResumeLayout(false);
            this.gpnID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiLastId)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
