/*
 * Options dialog for an ImportOptions object: the file-name separator and the file-name elements
 * to keep. bsOptions holds the options, and bsElements is chained to its Elements member, so the
 * element selector follows whatever object bsOptions holds. The separator text box writes
 * Separator on each keystroke.
 */
using DevC = DevComponents.DotNetBar.Controls;
using DevDP = DevComponents.DotNetBar;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using Jalvavel.Forms;
using ValvoNia.Services.Cad;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Fnc;
using SX = System.Xml;
using ElnoRa;
using NormeLin.Base.Project;

namespace Jalvavel.Interfaces.Plm.Ged
{
	public class FormImportOptions : FormBaseImportOptions
	{
		// Methods
		public FormImportOptions()
		{
            this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			FilePartElementControl filePartElementControl1 = new FilePartElementControl();
            this.bsOptions = new BindingSource(this.components);
			this.bsElements = new BindingSource(this.components);
			this.filePartElementControl = filePartElementControl1;
			this.lblSeparator = new LabelX();
			this.lblElements = new LabelX();
			this.txtSeparator = new SPTextBox();
			((ISupportInitialize)base.stateBar).BeginInit();
			((Control)base.pnlPrincipal).SuspendLayout();
            ((ISupportInitialize)this.bsOptions).BeginInit();
			((ISupportInitialize)this.bsElements).BeginInit();
			((Control)this).SuspendLayout();

            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Ged.ImportOptions);
			this.bsElements.DataMember = "Elements";
			this.bsElements.DataSource = this.bsOptions;

            ((Control)base.pnlPrincipal).Controls.Add(this.txtSeparator);
			((Control)base.pnlPrincipal).Controls.Add(this.filePartElementControl);
			((Control)base.pnlPrincipal).Controls.Add(this.lblSeparator);
			((Control)base.pnlPrincipal).Controls.Add(this.lblElements);
			((Control)base.pnlPrincipal).Size = new Size(0x2ca, 0xe5);
			((Control)this).Name = "FormImportOptions";
			base.ShowInTaskbar = false;
			((Form)this).ClientSize = new Size(0x2ca, 0x10f);
			base.stateBar.Location = new Point(0, 0xe5);
			base.stateBar.Size = new Size(0x2ca, 0x2a);
			((Control)this).Controls.SetChildIndex(base.stateBar, 0);
			((Control)this).Controls.SetChildIndex(base.pnlPrincipal, 0);
			((ISupportInitialize)base.stateBar).EndInit();
			base.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			base.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			base.pnlPrincipal.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			base.pnlPrincipal.Style.Border = eBorderType.SingleLine;
			base.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			base.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
			base.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			base.pnlPrincipal.Style.GradientAngle = 90;
            ((Control)filePartElementControl).BackColor = Color.Transparent;
            this.filePartElementControl.DataSource = this.bsElements;
            ((Control)filePartElementControl).Location = new Point(0x2c, 0x4f);
			((Control)filePartElementControl).Name = "filePartElementControl";
			((Control)filePartElementControl).Size = new Size(0x288, 0x86);
			((Control)filePartElementControl).TabIndex = 0;
			this.lblSeparator.BackgroundStyle.CornerType = eCornerType.Square;
			((Control)lblSeparator).Location = new Point(0x16, 0x15);
			((Control)lblSeparator).Name = "lblSeparator";
			((Control)lblSeparator).Size = new Size(0x64, 0x17);
			((Control)lblSeparator).TabIndex = 0x2d;
			((Control)lblSeparator).Text = "Séparateur du nom de fichier";
			this.lblElements.BackgroundStyle.CornerType = eCornerType.Square;
			((Control)this.lblElements).Location = new Point(0x16, 0x32);
			((Control)this.lblElements).Name = "label1";
			((Control)this.lblElements).Size = new Size(100, 0x17);
			((Control)this.lblElements).TabIndex = 0x2e;
			((Control)this.lblElements).Text = "Eléments à conserver";
			((Control)this.txtSeparator).Location = new Point(0x80, 0x18);
			((Control)this.txtSeparator).Name = "txtSeparator";
			((Control)this.txtSeparator).Size = new Size(70, 20);
			((Control)this.txtSeparator).TabIndex = 0x2c;
			this.txtSeparator.Border.Class = "TextBoxBorder";
			this.txtSeparator.Border.CornerType = eCornerType.Square;
			((Control)this.txtSeparator).DataBindings.Add(new Binding("Text", this.bsOptions, "Separator", true, DataSourceUpdateMode.OnPropertyChanged));
			((Control)base.pnlPrincipal).ResumeLayout(false);
			((ISupportInitialize)this.bsOptions).EndInit();
			((ISupportInitialize)this.bsElements).EndInit();

			((Control)this).ResumeLayout(false);
		}

		// Fields
		private IContainer components;
        /// <summary>
        /// Internal so a manager in this assembly can replace the DataSource with the options being
        /// edited.
        /// </summary>
        internal BindingSource bsOptions;
		private FilePartElementControl filePartElementControl;
		private LabelX lblElements;
		private LabelX lblSeparator;
		private SPTextBox txtSeparator;
        /// <summary>
        /// Chained to bsOptions through DataMember "Elements", so it rebinds whenever the options
        /// instance changes.
        /// </summary>
        private BindingSource bsElements;
    }
}
