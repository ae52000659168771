/*
 * A small options dialog. A text box and a check box are bound through bsOptions to the Machine
 * and DalvezoPostProcessor properties, and they sit on pnlPrincipal above stateBar, both from the
 * base form. The caller puts the real options object into bsOptions, so edits go straight into it.
 * Dispose releases the components container that owns bsOptions.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using ElnoRa.Data;
using System.Data.SqlClient;
using ValvoNia.Cad;

namespace Jalvavel.Interfaces.Feedback.Mivifen;
/// <summary>
/// Options dialog for the machine name and the dalvezo conversion switch.
/// </summary>
public class FormImportOptions : FormBaseImportOptions
{
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// This is internal so FormImportOptionsManager can replace the design-time type with the live
	/// ImportOptions instance.
	/// </summary>
	internal System.Windows.Forms.BindingSource bsOptions;
	internal DevComponents.DotNetBar.LabelX lblUserName;
	private ElnoRa.SPTextBox tblMachine;
	internal DevComponents.DotNetBar.Controls.CheckBoxX chDalvezo;

	public FormImportOptions() : base()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
				components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// The binding source is typed to ImportOptions so the bindings resolve the Machine and
	/// DalvezoPostProcessor properties at design time.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		this.lblUserName = new DevComponents.DotNetBar.LabelX();
		this.tblMachine = new ElnoRa.SPTextBox();
		this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
		this.chDalvezo = new DevComponents.DotNetBar.Controls.CheckBoxX();
		((System.ComponentModel.ISupportInitialize)stateBar).BeginInit();
		pnlPrincipal.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)bsOptions).BeginInit();
		SuspendLayout();
		// 
		// stateBar
		// 
		stateBar.Location = new System.Drawing.Point(0, 93);
		stateBar.Size = new System.Drawing.Size(393, 42);
		// 
		// pnlPrincipal
		// 
		pnlPrincipal.Controls.Add(chDalvezo);
		pnlPrincipal.Controls.Add(lblUserName);
		pnlPrincipal.Controls.Add(tblMachine);
		pnlPrincipal.Size = new System.Drawing.Size(393, 93);
		pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
		pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
		pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		pnlPrincipal.Style.GradientAngle = 90;
		// 
		// lblUserName
		// 
		this.lblUserName.BackColor = System.Drawing.Color.Transparent;
		// 
		// 
		// 
		this.lblUserName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.lblUserName.Name = "lblUserName";
		this.lblUserName.Size = new System.Drawing.Size(100, 18);
		this.lblUserName.TabIndex = 16;
		lblUserName.Location = new System.Drawing.Point(27, 24);
		lblUserName.Text = "Machine";
		// 
		// tblMachine
		// 
		this.tblMachine.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Machine", true));
		// 
		// 
		// 
		this.tblMachine.Border.Class = "TextBoxBorder";
		this.tblMachine.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tblMachine.DisabledBackColor = System.Drawing.Color.White;
		this.tblMachine.FocusHighlightColor = System.Drawing.SystemColors.Window;
		this.tblMachine.FocusHighlightEnabled = true;
		this.tblMachine.Location = new System.Drawing.Point(133, 22);
		this.tblMachine.MaxLength = 15;
		this.tblMachine.Name = "tblMachine";
		this.tblMachine.Size = new System.Drawing.Size(227, 20);
		this.tblMachine.TabIndex = 15;
		this.tblMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		// 
		// bsOptions
		// 
		this.bsOptions.DataSource = typeof(ImportOptions);
		// 
		// chDalvezo
		// 
		this.chDalvezo.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bsOptions, "DalvezoPostProcessor", true));
		// 
		// 
		// 
		this.chDalvezo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.chDalvezo.Location = new System.Drawing.Point(27, 48);
		this.chDalvezo.Name = "chDalvezo";
		this.chDalvezo.Size = new System.Drawing.Size(333, 23);
		this.chDalvezo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.chDalvezo.TabIndex = 17;
		this.chDalvezo.Text = "Convert dalvezo";
		// 
		// FormImportOptions
		// 
		this.ClientSize = new System.Drawing.Size(393, 135);
		this.HelpId = 149;
		this.Name = "FormImportOptions";
		this.ShowInTaskbar = false;
		this.Controls.SetChildIndex(stateBar, 0);
		this.Controls.SetChildIndex(pnlPrincipal, 0);
		((System.ComponentModel.ISupportInitialize)stateBar).EndInit();
		pnlPrincipal.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)bsOptions).EndInit();
		ResumeLayout(false);
	}
}
