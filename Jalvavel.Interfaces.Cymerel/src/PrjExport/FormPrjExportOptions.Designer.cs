using Core = ValvoNia;

namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    partial class FormPrjExportOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpPnl1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblPcName = new DevComponents.DotNetBar.LabelX();
            this.tbCstMat = new ValvoNia.UI.SpTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbCstHol = new ValvoNia.UI.SpTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbCstSlt = new ValvoNia.UI.SpTextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbCstCut = new ValvoNia.UI.SpTextBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbCstRob = new ValvoNia.UI.SpTextBox();
            this.prjExportOptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.grpPnl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prjExportOptionsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 185);
            this.stateBar.Size = new System.Drawing.Size(225, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpPnl1);
            this.pnlPrincipal.Size = new System.Drawing.Size(225, 185);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // grpPnl1
            // 
            this.grpPnl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpPnl1.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpPnl1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpPnl1.Controls.Add(this.labelX3);
            this.grpPnl1.Controls.Add(this.tbCstCut);
            this.grpPnl1.Controls.Add(this.labelX4);
            this.grpPnl1.Controls.Add(this.tbCstRob);
            this.grpPnl1.Controls.Add(this.labelX2);
            this.grpPnl1.Controls.Add(this.tbCstSlt);
            this.grpPnl1.Controls.Add(this.labelX1);
            this.grpPnl1.Controls.Add(this.tbCstHol);
            this.grpPnl1.Controls.Add(this.lblPcName);
            this.grpPnl1.Controls.Add(this.tbCstMat);
            this.grpPnl1.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpPnl1.Location = new System.Drawing.Point(12, 12);
            this.grpPnl1.Name = "grpPnl1";
            this.grpPnl1.Size = new System.Drawing.Size(204, 162);
            // 
            // 
            // 
            this.grpPnl1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpPnl1.Style.BackColorGradientAngle = 90;
            this.grpPnl1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpPnl1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderBottomWidth = 1;
            this.grpPnl1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpPnl1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderLeftWidth = 1;
            this.grpPnl1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderRightWidth = 1;
            this.grpPnl1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpPnl1.Style.BorderTopWidth = 1;
            this.grpPnl1.Style.CornerDiameter = 4;
            this.grpPnl1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpPnl1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpPnl1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpPnl1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpPnl1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpPnl1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpPnl1.TabIndex = 16;
            this.grpPnl1.Text = "Ore e Minuti Operazioni";
            // 
            // lblPcName
            // 
            this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPcName.Location = new System.Drawing.Point(3, 3);
            this.lblPcName.Name = "lblPcName";
            this.lblPcName.Size = new System.Drawing.Size(75, 23);
            this.lblPcName.TabIndex = 6;
            this.lblPcName.Text = "Materiale";
            // 
            // tbCstMat
            // 
            this.tbCstMat.Border.Class = "TextBoxBorder";
            this.tbCstMat.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstMat.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.prjExportOptionsBindingSource, "Materiale", true));
            this.tbCstMat.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstMat.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstMat.FocusHighlightEnabled = true;
            this.tbCstMat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstMat.Location = new System.Drawing.Point(91, 6);
            this.tbCstMat.Name = "tbCstMat";
            this.tbCstMat.PreventEnterBeep = true;
            this.tbCstMat.Size = new System.Drawing.Size(100, 20);
            this.tbCstMat.TabIndex = 7;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 29);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 8;
            this.labelX1.Text = "Fori";
            // 
            // tbCstHol
            // 
            this.tbCstHol.Border.Class = "TextBoxBorder";
            this.tbCstHol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstHol.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.prjExportOptionsBindingSource, "Fori", true));
            this.tbCstHol.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstHol.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstHol.FocusHighlightEnabled = true;
            this.tbCstHol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstHol.Location = new System.Drawing.Point(91, 32);
            this.tbCstHol.Name = "tbCstHol";
            this.tbCstHol.PreventEnterBeep = true;
            this.tbCstHol.Size = new System.Drawing.Size(100, 20);
            this.tbCstHol.TabIndex = 9;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 55);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 10;
            this.labelX2.Text = "Slot";
            // 
            // tbCstSlt
            // 
            this.tbCstSlt.Border.Class = "TextBoxBorder";
            this.tbCstSlt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstSlt.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.prjExportOptionsBindingSource, "Slot", true));
            this.tbCstSlt.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstSlt.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstSlt.FocusHighlightEnabled = true;
            this.tbCstSlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstSlt.Location = new System.Drawing.Point(91, 58);
            this.tbCstSlt.Name = "tbCstSlt";
            this.tbCstSlt.PreventEnterBeep = true;
            this.tbCstSlt.Size = new System.Drawing.Size(100, 20);
            this.tbCstSlt.TabIndex = 11;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(3, 109);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 14;
            this.labelX3.Text = "Taglio EWC";
            // 
            // tbCstCut
            // 
            this.tbCstCut.Border.Class = "TextBoxBorder";
            this.tbCstCut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstCut.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.prjExportOptionsBindingSource, "TaglioEWC", true));
            this.tbCstCut.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstCut.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstCut.FocusHighlightEnabled = true;
            this.tbCstCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstCut.Location = new System.Drawing.Point(91, 112);
            this.tbCstCut.Name = "tbCstCut";
            this.tbCstCut.PreventEnterBeep = true;
            this.tbCstCut.Size = new System.Drawing.Size(100, 20);
            this.tbCstCut.TabIndex = 15;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(3, 83);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 12;
            this.labelX4.Text = "Robot";
            // 
            // tbCstRob
            // 
            this.tbCstRob.Border.Class = "TextBoxBorder";
            this.tbCstRob.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstRob.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.prjExportOptionsBindingSource, "Robot", true));
            this.tbCstRob.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstRob.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstRob.FocusHighlightEnabled = true;
            this.tbCstRob.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstRob.Location = new System.Drawing.Point(91, 86);
            this.tbCstRob.Name = "tbCstRob";
            this.tbCstRob.PreventEnterBeep = true;
            this.tbCstRob.Size = new System.Drawing.Size(100, 20);
            this.tbCstRob.TabIndex = 13;
            // 
            // prjExportOptionsBindingSource
            // 
            this.prjExportOptionsBindingSource.DataSource = typeof(Jalvavel.Interfaces.Cymerel.PrjExport.PrjExportOptions);
            // 
            // FormPrjExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(225, 227);
            this.Name = "FormPrjExportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.grpPnl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prjExportOptionsBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel grpPnl1;
        internal DevComponents.DotNetBar.LabelX lblPcName;
        internal Core.UI.SpTextBox tbCstMat;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal Core.UI.SpTextBox tbCstCut;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal Core.UI.SpTextBox tbCstRob;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal Core.UI.SpTextBox tbCstSlt;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal Core.UI.SpTextBox tbCstHol;
        internal System.Windows.Forms.BindingSource prjExportOptionsBindingSource;
    }
}
