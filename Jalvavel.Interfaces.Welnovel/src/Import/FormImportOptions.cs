/*
 * Lays out an options dialog whose four inputs bind through bsSource to the XlsStart, XlsAssNam,
 * XlsPceNam and XlsPceQty properties of ImportOptions. The designer binds to the ImportOptions
 * type only, so a caller must set bsSource.DataSource to an instance before any values appear. The
 * first-row input rejects values below zero and cannot be left empty.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using Jalvavel.Forms.Data.Link;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace Jalvavel.Interfaces.Welnovel.Import
{
    public class FormImportOptions : FormBaseImportOptions
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.GroupPanel grpOpt;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbPceQty;
        private DevComponents.DotNetBar.LabelX lbPceQty;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbPceNam;
        private DevComponents.DotNetBar.LabelX lbPceNam;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbAssNam;
        private DevComponents.DotNetBar.LabelX lbAssNam;
        private SpIntegerInput iiLine;
        private LabelX lblfirstRowIndex;
        /// <summary>
        /// Internal so the options manager can replace the design-time type with a live
        /// ImportOptions instance.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsSource;

        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing this container also disposes bsSource, which was created inside it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpOpt = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbPceQty = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.bsSource = new System.Windows.Forms.BindingSource(this.components);
            this.lbPceQty = new DevComponents.DotNetBar.LabelX();
            this.tbPceNam = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lbPceNam = new DevComponents.DotNetBar.LabelX();
            this.tbAssNam = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lbAssNam = new DevComponents.DotNetBar.LabelX();
            this.iiLine = new ElnoRa.SpIntegerInput();
            this.lblfirstRowIndex = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.grpOpt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLine)).BeginInit();
            this.SuspendLayout();
            // 
            // grpOpt
            // 
            this.grpOpt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.grpOpt.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpOpt.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpOpt.Controls.Add(this.tbPceQty);
            this.grpOpt.Controls.Add(this.lbPceQty);
            this.grpOpt.Controls.Add(this.tbPceNam);
            this.grpOpt.Controls.Add(this.lbPceNam);
            this.grpOpt.Controls.Add(this.tbAssNam);
            this.grpOpt.Controls.Add(this.lbAssNam);
            this.grpOpt.Controls.Add(this.iiLine);
            this.grpOpt.Controls.Add(this.lblfirstRowIndex);
            this.grpOpt.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpOpt.Location = new System.Drawing.Point(12, 12);
            this.grpOpt.Name = "grpOpt";
            this.grpOpt.Size = new System.Drawing.Size(147, 136);
            // 
            // 
            // 
            this.grpOpt.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpOpt.Style.BackColorGradientAngle = 90;
            this.grpOpt.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpOpt.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOpt.Style.BorderBottomWidth = 1;
            this.grpOpt.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpOpt.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOpt.Style.BorderLeftWidth = 1;
            this.grpOpt.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOpt.Style.BorderRightWidth = 1;
            this.grpOpt.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpOpt.Style.BorderTopWidth = 1;
            this.grpOpt.Style.CornerDiameter = 4;
            this.grpOpt.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpOpt.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpOpt.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpOpt.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpOpt.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpOpt.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpOpt.TabIndex = 24;
            this.grpOpt.Text = "Import options";
            // 
            // tbPceQty
            // 
            this.tbPceQty.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbPceQty.Border.Class = "TextBoxBorder";
            this.tbPceQty.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPceQty.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSource, "XlsPceQty", true));
            this.tbPceQty.DisabledBackColor = System.Drawing.Color.White;
            this.tbPceQty.ForeColor = System.Drawing.Color.Black;
            this.tbPceQty.Location = new System.Drawing.Point(87, 84);
            this.tbPceQty.Name = "tbPceQty";
            this.tbPceQty.PreventEnterBeep = true;
            this.tbPceQty.Size = new System.Drawing.Size(44, 20);
            this.tbPceQty.TabIndex = 38;
            // 
            // bsSource
            // 
            this.bsSource.DataSource = typeof(Jalvavel.Interfaces.Welnovel.Import.ImportOptions);
            // 
            // lbPceQty
            // 
            // 
            // 
            // 
            this.lbPceQty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbPceQty.Location = new System.Drawing.Point(3, 84);
            this.lbPceQty.Name = "lbPceQty";
            this.lbPceQty.Size = new System.Drawing.Size(78, 23);
            this.lbPceQty.TabIndex = 37;
            this.lbPceQty.Text = "Min part pces:";
            // 
            // tbPceNam
            // 
            this.tbPceNam.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbPceNam.Border.Class = "TextBoxBorder";
            this.tbPceNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPceNam.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSource, "XlsPceNam", true));
            this.tbPceNam.DisabledBackColor = System.Drawing.Color.White;
            this.tbPceNam.ForeColor = System.Drawing.Color.Black;
            this.tbPceNam.Location = new System.Drawing.Point(87, 58);
            this.tbPceNam.Name = "tbPceNam";
            this.tbPceNam.PreventEnterBeep = true;
            this.tbPceNam.Size = new System.Drawing.Size(44, 20);
            this.tbPceNam.TabIndex = 34;
            // 
            // lbPceNam
            // 
            // 
            // 
            // 
            this.lbPceNam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbPceNam.Location = new System.Drawing.Point(3, 58);
            this.lbPceNam.Name = "lbPceNam";
            this.lbPceNam.Size = new System.Drawing.Size(78, 23);
            this.lbPceNam.TabIndex = 33;
            this.lbPceNam.Text = "By part name:";
            // 
            // tbAssNam
            // 
            this.tbAssNam.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.tbAssNam.Border.Class = "TextBoxBorder";
            this.tbAssNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbAssNam.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsSource, "XlsAssNam", true));
            this.tbAssNam.DisabledBackColor = System.Drawing.Color.White;
            this.tbAssNam.ForeColor = System.Drawing.Color.Black;
            this.tbAssNam.Location = new System.Drawing.Point(87, 32);
            this.tbAssNam.Name = "tbAssNam";
            this.tbAssNam.PreventEnterBeep = true;
            this.tbAssNam.Size = new System.Drawing.Size(44, 20);
            this.tbAssNam.TabIndex = 30;
            // 
            // lbAssNam
            // 
            // 
            // 
            // 
            this.lbAssNam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbAssNam.Location = new System.Drawing.Point(3, 32);
            this.lbAssNam.Name = "lbAssNam";
            this.lbAssNam.Size = new System.Drawing.Size(78, 23);
            this.lbAssNam.TabIndex = 29;
            this.lbAssNam.Text = "By assembly name:";
            // 
            // iiLine
            // 
            this.iiLine.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiLine.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiLine.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiLine.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsSource, "XlsStart", true));
            this.iiLine.Location = new System.Drawing.Point(87, 6);
            this.iiLine.LockUpdateCheckedObject = true;
            this.iiLine.MinValue = 0;
            this.iiLine.Name = "iiLine";
            this.iiLine.ShowUpDown = true;
            this.iiLine.Size = new System.Drawing.Size(44, 20);
            this.iiLine.TabIndex = 21;
            // 
            // lblfirstRowIndex
            // 
            // 
            // 
            // 
            this.lblfirstRowIndex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblfirstRowIndex.Location = new System.Drawing.Point(3, 3);
            this.lblfirstRowIndex.Name = "lblfirstRowIndex";
            this.lblfirstRowIndex.Size = new System.Drawing.Size(65, 23);
            this.lblfirstRowIndex.TabIndex = 22;
            this.lblfirstRowIndex.Text = "First row:";
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.grpOpt);
            this.pnlPrincipal.Size = new System.Drawing.Size(171, 161);
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 161);
            this.stateBar.Size = new System.Drawing.Size(171, 42);
            // 
            // FormImportOptions
            // 
            this.ClientSize = new System.Drawing.Size(171, 203);
            this.Name = "FormImportOptions";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            this.grpOpt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iiLine)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
