/*
 * Shows a dialog that asks for an output file name, with a manager class that wires up its buttons
 * and keys. Enter and Escape fire the OK and Cancel clicks. OK requires Form.Validate() to
 * succeed, appends the configured extension when it is missing, and raises CheckFileName. It then
 * closes the dialog with OK unless a handler cleared Valid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Dalsanix.NestingExport
{
    public class FormAskFileName : FormBaseDialog
	{
		/// <summary>
		/// Holds the error provider so that Dispose releases it with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal ButtonItem btnOk;
		internal ButtonItem btnCancel;
		private LabelX lblFile;
		internal ElnoRa.SPTextBox tbFileName;
		private DevComponents.DotNetBar.Validator.SuperValidator superValidator1;
		private ErrorProvider errorProvider1;
		private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
		private DevComponents.DotNetBar.Validator.RequiredFieldValidator requiredFieldValidator1;
		
		public FormAskFileName()
		{
			InitializeComponent();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAskFileName));
			this.btnOk = new DevComponents.DotNetBar.ButtonItem();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
			this.tbFileName = new ElnoRa.SPTextBox();
			this.lblFile = new DevComponents.DotNetBar.LabelX();
			this.superValidator1 = new DevComponents.DotNetBar.Validator.SuperValidator();
			this.requiredFieldValidator1 = new DevComponents.DotNetBar.Validator.RequiredFieldValidator("tbFileName");
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// stateBar
			// 
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
						this.btnOk,
						this.btnCancel});
			this.stateBar.Location = new System.Drawing.Point(0, 73);
			this.stateBar.Size = new System.Drawing.Size(329, 42);
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.Controls.Add(this.lblFile);
			this.pnlPrincipal.Controls.Add(this.tbFileName);
			this.pnlPrincipal.Size = new System.Drawing.Size(329, 73);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "Valider";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Annuler";
			// 
			// tbFileName
			// 
			this.tbFileName.Border.Class = "TextBoxBorder";
			this.tbFileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tbFileName.Location = new System.Drawing.Point(93, 25);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.Size = new System.Drawing.Size(211, 20);
			this.tbFileName.TabIndex = 0;
			this.superValidator1.SetValidator1(this.tbFileName, this.requiredFieldValidator1);
			// 
			// lblFile
			// 
			this.lblFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblFile.Location = new System.Drawing.Point(16, 22);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(75, 23);
			this.lblFile.TabIndex = 1;
			this.lblFile.Text = "Nom du fichier";
			// 
			// superValidator1
			// 
			this.superValidator1.ContainerControl = this;
			this.superValidator1.ErrorProvider = this.errorProvider1;
			this.superValidator1.Highlighter = this.highlighter1;
			this.superValidator1.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			this.superValidator1.ValidationType = DevComponents.DotNetBar.Validator.eValidationType.Manual;
			// 
			// requiredFieldValidator1
			// 
			this.requiredFieldValidator1.ErrorMessage = "tbFileName";
			this.requiredFieldValidator1.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// highlighter1
			// 
			this.highlighter1.ContainerControl = this;
			this.highlighter1.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			// 
			// FormAskFileName
			// 
			this.ClientSize = new System.Drawing.Size(329, 115);
			this.DoubleBuffered = true;
			this.HelpId = 155;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormAskFileName";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Nom du fichier de sortie";
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
		}
    }
	
	public class FormAskFileNameManager : FormManager<FormAskFileName>
	{
		private string fileExtension = string.Empty;

		public event CheckFileNameEventHandler CheckFileName;

		public string SelectedFileName {
			get { return Form.tbFileName.Text; }
			set { Form.tbFileName.Text = value; }
		}
		
		/// <summary>
		/// Blank or null gives an empty string; otherwise the value gets a leading dot, so "dxf"
		/// becomes ".dxf".
		/// </summary>
		public string FileExtension {
			get { return fileExtension; }
			set {
				string eVal = string.Empty;
				if (!string.IsNullOrWhiteSpace(value)) {
					if (!value.StartsWith(".")) {
						eVal = string.Format(".{0}", value.Trim());
					} else {
						eVal = value.Trim();
					}
				}
				fileExtension = eVal;
			}
		}
		
		public FormAskFileNameManager()
		{
		}

		protected override void Trad()
		{
			base.Trad();
			Form.Text = Traduction.TradWord(Form.Text);
		}
		
		protected override void HandleEvents()
		{
			base.HandleEvents();
			Form.KeyDown += FormKeyDown;
			Form.btnCancel.Click += BtnCancelClick;
			Form.btnOk.Click += BtnOkClick;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			Form.btnOk.Click -= BtnOkClick;
			Form.btnCancel.Click -= BtnCancelClick;
			Form.KeyDown -= FormKeyDown;
		}

		protected virtual void OnCheckFileName(CheckFileNameEventArgs e)
		{
			if (CheckFileName != null) {
				CheckFileName(this, e);
			}
		}
		
		private void BtnOkClick(object sender, EventArgs e)
		{
			if (Form.Validate()) {
				if (Form.btnOk.Enabled) {
					// The extension check ignores case. With ".dxf", "plate" becomes "plate.dxf"
					// and "plate.DXF" is kept. An empty extension always matches, so nothing is
					// appended.
					if (!Form.tbFileName.Text.Trim().ToUpper().EndsWith(fileExtension.ToUpper())) {
						Form.tbFileName.Text = string.Concat(Form.tbFileName.Text.Trim(), fileExtension);
					}
					CheckFileNameEventArgs args = new CheckFileNameEventArgs(Form.tbFileName.Text);
					OnCheckFileName(args);
					// Valid starts true, so with no subscribers the dialog closes with OK.
					if (args.Valid) {
						Form.DialogResult = DialogResult.OK;
					}
				}
			}
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			if (Form.Validate()) {
				if (Form.btnCancel.Enabled) {
					Form.DialogResult = DialogResult.Cancel;
				}
			}
		}

		private void FormKeyDown(object sender, KeyEventArgs e)
		{
			// KeyData includes modifiers, so Shift+Enter or Ctrl+Escape match neither branch.
			if (e.KeyData == Keys.Escape) {
				Form.btnCancel.RaiseClick();
			} else if (e.KeyData == Keys.Enter) {
				Form.btnOk.RaiseClick();
			}
		}
	}
	
	public class CheckFileNameEventArgs : EventArgs
	{
		private string fileName = string.Empty;
		/// <summary>
		/// Defaults to true so that handlers only need to veto a name.
		/// </summary>
		private bool valid = true;

		public string FileName {
		    get { return fileName; }
		}

		public bool Valid {
		    get { return valid; }
		    set { valid = value; }
		}

		public CheckFileNameEventArgs(string fileName)
		{
			this.fileName = fileName;
		}
	}
}
