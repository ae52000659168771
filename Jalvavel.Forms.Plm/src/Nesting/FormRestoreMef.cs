/*
 * Lays out a fixed-size dialog: a padded panel holding a label, a ZIP file box and a progress bar,
 * above a button bar with OK and Cancel. The constructor runs the layout once, and the error
 * provider is registered with the components container so that disposing the container also
 * releases it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Base;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Dialog with a ZIP file picker and a progress bar; it adds no behaviour of its own beyond the
    /// layout.
    /// </summary>
    public class FormRestoreMef : FormBaseDialog
    {
        public FormRestoreMef()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposed to the assembly and subclasses so callers can flag input errors on this form.
        /// </summary>
        protected internal ElnoRa.ErrorProvider errorProviderForm;

        /// <summary>
        /// Disposes the designer container, which owns the error provider created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and init are suspended before any property is set and resumed at the end, so
        /// sizes and docking apply once; the 42-high bar sits at y 110 under the 110-high panel,
        /// filling the 152-high client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Jalvavel.Forms.Plm.Nesting.FormRestoreMef));
            this.btnOk = new global::DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new global::DevComponents.DotNetBar.ButtonItem();
            this.pbAction = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.ptbZipFile = new global::ElnoRa.FileTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).BeginInit();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new global::DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new global::System.Drawing.Point(0, 110);
            this.stateBar.Size = new global::System.Drawing.Size(355, 42);
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.pbAction);
            this.pnlPrincipal.Controls.Add(this.ptbZipFile);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Padding = new global::System.Windows.Forms.Padding(10);
            this.pnlPrincipal.Size = new global::System.Drawing.Size(355, 110);
            this.pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.BackColor2.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = ((global::DevComponents.DotNetBar.eBorderSide)(((global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right) 
            | global::DevComponents.DotNetBar.eBorderSide.Top)));
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = global::DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = global::DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((global::System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "&Abbrechen";
            // 
            // pbAction
            // 
            // 
            // 
            // 
            this.pbAction.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.pbAction.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.pbAction.FocusCuesEnabled = false;
            this.pbAction.Location = new global::System.Drawing.Point(10, 78);
            this.pbAction.Margin = new global::System.Windows.Forms.Padding(0);
            this.pbAction.Name = "pbAction";
            this.pbAction.Size = new global::System.Drawing.Size(335, 22);
            this.pbAction.TabIndex = 2;
            this.pbAction.TabStop = false;
            this.pbAction.Text = "-";
            this.pbAction.TextVisible = true;
            // 
            // ptbZipFile
            // 
            // 
            // 
            // 
            this.ptbZipFile.Border.Class = "TextBoxBorder";
            this.ptbZipFile.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.ptbZipFile.DirectoryErrorString = "Directory not found. Please create this directory.";
            this.ptbZipFile.FillMode = global::ElnoRa.FileTextBoxFillMode.Both;
            this.ptbZipFile.Filter = "Zip (*.zip)|*.zip|All files (*.*)|*.*";
            this.ptbZipFile.InitialDirectory = "";
            this.ptbZipFile.Location = new global::System.Drawing.Point(20, 35);
            this.ptbZipFile.Name = "ptbZipFile";
            this.ptbZipFile.Size = new global::System.Drawing.Size(310, 20);
            this.ptbZipFile.TabIndex = 1;
            this.ptbZipFile.ValidateOnValidPath = false;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new global::System.Drawing.Point(20, 10);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new global::System.Drawing.Size(200, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "ZIP file";
            // 
            // errorProviderForm
            // 
            this.errorProviderForm.ContainerControl = this;
            // 
            // FormRestoreMef
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.ButtonCloseEnabled = false;
            this.ClientSize = new global::System.Drawing.Size(355, 152);
            this.DoubleBuffered = true;
            this.HelpId = 217;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormRestoreMef";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormRestoreMef";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProviderForm)).EndInit();
            this.ResumeLayout(false);
        }

        internal global::DevComponents.DotNetBar.ButtonItem btnOk;
        internal global::DevComponents.DotNetBar.ButtonItem btnCancel;
        /// <summary>
        /// Docked to the bottom, it spans the panel's inner width: 355 minus 10 padding on each
        /// side gives 335.
        /// </summary>
        internal global::DevComponents.DotNetBar.Controls.ProgressBarX pbAction;
        internal global::ElnoRa.FileTextBox ptbZipFile;
        internal DevComponents.DotNetBar.LabelX labelX1;

        private global::System.ComponentModel.IContainer components;
    }
}
