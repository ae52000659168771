/*
 * Builds an import dialog. A file selector fills two nested panels above a bottom status bar, and
 * the bar holds a delete-files check box with its label plus OK, Cancel and Options buttons. The
 * constructor only builds the layout through InitializeComponent, and no button handlers are
 * attached in this class. The controls are internal so other code in the assembly can reach them.
 * Alt+B opens the file selector's path dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.UI;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Data.Link {
	#region Form
	/// <summary>
	/// Import data frm.
	/// </summary>
	public class FormImport: SpOffice2007Form {
		#region Fields
		/// <summary>
		/// Holds designer components. Dispose releases it only when it is not null.
		/// </summary>
		private IContainer components;
		internal PanelEx pnlPrincipal;
		internal PanelEx pnlSecond;
		internal Bar bar1;
		internal DevComponents.DotNetBar.ButtonItem btnOk;
		internal DevComponents.DotNetBar.ButtonItem btnCancel;
		internal ButtonItem btnOptions;
		/// <summary>
		/// Fills pnlSecond. DefaultCheck is on, SingleFile is off, and PathList and
		/// IncludeBaseFileNames start as null.
		/// </summary>
		internal ElnoRa.FileSelectorControl fileSelector;
		/// <summary>
		/// icDeleteFiles wraps icDeleteFileInner, which groups chbDeleteFiles with lblDeleteFiles
		/// so the check box and its label sit on bar1 as one item.
		/// </summary>
		internal ItemContainer icDeleteFiles;
		internal ItemContainer icDeleteFileInner;
		internal CheckBoxItem chbDeleteFiles;
		internal LabelItem lblDeleteFiles;
		#endregion Fields

		#region Constructors

		public FormImport () {
			InitializeComponent();
		}
		#endregion Constructors

		#region Methods
		protected override void OnKeyDown (KeyEventArgs e) {
			// The base call runs first, so KeyDown subscribers see the key before the dialog
			// opens.
			base.OnKeyDown (e);
			// Alt is tested before the key code, so B alone or Ctrl+B does nothing; only the Alt+B
			// chord opens the dialog.
			if (e.Alt) {
				if (e.KeyCode == Keys.B) {
					this.fileSelector.OpenPathTextBoxDialog ();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing) {
			// Components are released only on an explicit Dispose call (disposing true), not
			// during finalization. base.Dispose runs in both cases to release the form itself.
			if (disposing) {
				if (components != null) {
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}
		#endregion Methods

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent () {
			// Reads the icons for btnOk, btnCancel, btnOptions and the form from this form's
			// resources by the keys used below.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImport));
			this.pnlPrincipal = new DevComponents.DotNetBar.PanelEx ();
			this.pnlSecond = new DevComponents.DotNetBar.PanelEx ();
			this.fileSelector = new ElnoRa.FileSelectorControl ();
			this.bar1 = new DevComponents.DotNetBar.Bar ();
			this.icDeleteFiles = new DevComponents.DotNetBar.ItemContainer ();
			this.icDeleteFileInner = new DevComponents.DotNetBar.ItemContainer ();
			this.chbDeleteFiles = new DevComponents.DotNetBar.CheckBoxItem ();
			this.lblDeleteFiles = new DevComponents.DotNetBar.LabelItem ();
			this.btnOk = new DevComponents.DotNetBar.ButtonItem ();
			this.btnCancel = new DevComponents.DotNetBar.ButtonItem ();
			this.btnOptions = new DevComponents.DotNetBar.ButtonItem ();
			// Layout is suspended on both panels and the form, and bar1 enters batch
			// initialization, so the many property changes below do not each trigger a layout. The
			// matching ResumeLayout and EndInit calls at the end must stay paired with these.
			this.pnlPrincipal.SuspendLayout();
			this.pnlSecond.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPrincipal
			// 
			this.pnlPrincipal.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlPrincipal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// The nesting is pnlPrincipal, then pnlSecond, then fileSelector, each docked Fill, so
			// the selector takes all the space that bar1 leaves.
			this.pnlPrincipal.Controls.Add (this.pnlSecond);
			this.pnlPrincipal.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPrincipal.Location = new System.Drawing.Point(0, 0);
			this.pnlPrincipal.Name = "pnlPrincipal";
			this.pnlPrincipal.Size = new System.Drawing.Size(678, 366);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			this.pnlPrincipal.TabIndex = 9;
			// 
			// pnlSecond
			// 
			this.pnlSecond.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSecond.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlSecond.Controls.Add (this.fileSelector);
			this.pnlSecond.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSecond.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSecond.Location = new System.Drawing.Point(0, 0);
			this.pnlSecond.Margin = new System.Windows.Forms.Padding(0);
			this.pnlSecond.Name = "pnlSecond";
			this.pnlSecond.Size = new System.Drawing.Size(678, 366);
			this.pnlSecond.Style.Alignment = System.Drawing.StringAlignment.Center;
			// Both background colors are transparent with alpha 0, so pnlPrincipal's gradient
			// shows through pnlSecond.
			this.pnlSecond.Style.BackColor1.Alpha = ((byte)(0));
			this.pnlSecond.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.pnlSecond.Style.BackColor2.Alpha = ((byte)(0));
			this.pnlSecond.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.pnlSecond.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSecond.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSecond.Style.GradientAngle = 90;
			this.pnlSecond.TabIndex = 2;
			// 
			// fileSelector
			// 
			this.fileSelector.BackColor = System.Drawing.Color.Transparent;
			this.fileSelector.DefaultCheck = true;
			this.fileSelector.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileSelector.IncludeBaseFileNames = null;
			this.fileSelector.Location = new System.Drawing.Point(0, 0);
			this.fileSelector.Name = "fileSelector";
			this.fileSelector.PathList = null;
			this.fileSelector.SingleFile = false;
			this.fileSelector.Size = new System.Drawing.Size(678, 366);
			this.fileSelector.TabIndex = 0;
			// 
			// bar1
			// 
			this.bar1.AntiAlias = true;
			this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.bar1.IsMaximized = false;
			// The order of this array sets the order on the bar: the delete-files container first,
			// then OK, Cancel and Options.
			this.bar1.Items.AddRange (new DevComponents.DotNetBar.BaseItem[] {
            this.icDeleteFiles,
            this.btnOk,
            this.btnCancel,
            this.btnOptions});
			// bar1 starts at y 366, the panel height, and is 42 tall. That gives the 408 client
			// height set for the form (366 + 42 = 408).
			this.bar1.Location = new System.Drawing.Point(0, 366);
			this.bar1.Name = "bar1";
			this.bar1.RoundCorners = false;
			this.bar1.Size = new System.Drawing.Size(678, 42);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bar1.TabIndex = 10;
			this.bar1.TabStop = false;
			this.bar1.Text = "bar1";
			// 
			// icDeleteFiles
			// 
			this.icDeleteFiles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icDeleteFiles.Name = "icDeleteFiles";
			this.icDeleteFiles.SubItems.AddRange (new DevComponents.DotNetBar.BaseItem[] {
            this.icDeleteFileInner});
			this.icDeleteFiles.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icDeleteFiles.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icDeleteFiles.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// icDeleteFileInner
			// 
			this.icDeleteFileInner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icDeleteFileInner.Name = "icDeleteFileInner";
			this.icDeleteFileInner.SubItems.AddRange (new DevComponents.DotNetBar.BaseItem[] {
            this.chbDeleteFiles,
            this.lblDeleteFiles});
			this.icDeleteFileInner.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icDeleteFileInner.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// chbDeleteFiles
			// 
			this.chbDeleteFiles.Name = "chbDeleteFiles";
			// 
			// lblDeleteFiles
			// 
			this.lblDeleteFiles.Name = "lblDeleteFiles";
			this.lblDeleteFiles.Text = "GenericDeletingFiles";
			// 
			// btnOk
			// 
			this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
			// Far alignment pushes OK and Cancel to the far end of the bar, while btnOptions keeps
			// the default alignment and stays with the delete-files item.
			this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = "ButtonText";
			// 
			// btnCancel
			// 
			this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
			this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "ButtonText";
			// 
			// btnOptions
			// 
			this.btnOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOptions.Icon")));
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Text = "buttonItem1";
			// 
			// FormImport
			// 
			this.ClientSize = new System.Drawing.Size(678, 408);
			// pnlPrincipal is added before bar1. WinForms docks controls from the end of the
			// collection backwards, so bar1 takes its bottom strip first and the Fill panel gets
			// the rest. Swapping these two lines would let the panel claim the whole area first.
			this.Controls.Add (this.pnlPrincipal);
			this.Controls.Add (this.bar1);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			// With KeyPreview on, the form's OnKeyDown receives Alt+B even while fileSelector or
			// another child control has focus.
			this.KeyPreview = true;
			this.MinimizeBox = false;
			// The window cannot shrink below 380 by 250, even though the client area starts at 678
			// by 408.
			this.MinimumSize = new System.Drawing.Size(380, 250);
			this.Name = "FormImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import";
			// ResumeLayout(false) ends the suspension without running layout at once. Layout
			// happens later, when the form is shown or resized.
			this.pnlPrincipal.ResumeLayout(false);
			this.pnlSecond.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
