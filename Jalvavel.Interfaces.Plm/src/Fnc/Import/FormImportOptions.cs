/*
 * Builds the import options window: four drop-down lists, each beside a label, sit on a panel
 * attached to a single tab. Each list's SelectedValue is bound through bsOptions to one
 * ImportOptions property and writes back as soon as the selection changes. The lists display each
 * item's "Text" and store its "Value", so whatever fills them must expose both members.
 */
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using ElnoRa;

namespace Jalvavel.Interfaces.Plm.Fnc.Import
{
	public class FormImportOptions : FormBaseImportOptions
	{
		public FormImportOptions()
		{
			InitializeComponent();
		}

		//Form remplace Dispose pour nettoyer la liste des composants.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose; the finalizer path skips
			// managed objects.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// REMARQUE : la procédure suivante est requise par le Concepteur Windows Form
		// Il peut être modifié en utilisant le Concepteur Windows Form.  
		// Ne la modifiez pas en utilisant l'éditeur de code.
        [DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.lblPartName = new DevComponents.DotNetBar.LabelX();
			this.lblProjectName = new DevComponents.DotNetBar.LabelX();
		    this.lblAssemblyName = new DevComponents.DotNetBar.LabelX();
			this.lblDrawingName = new DevComponents.DotNetBar.LabelX();
			this.cbPartName = new SpComboBox();
			this.cbAssemblyName = new SpComboBox();
			this.cbDrawingName = new SpComboBox();
			this.cbProjectName = new SpComboBox();
			this.tsOptions = new DevComponents.DotNetBar.TabStrip();
			this.bsOptions = new BindingSource(components);
			this.tiOptions = new DevComponents.DotNetBar.TabItem(components);
			this.pnlOptions = new DevComponents.DotNetBar.PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			this.pnlOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// FormObjectImportOptions
			// 
			this.ClientSize = new System.Drawing.Size(365, 210);
			this.Name = "Form_ImportOptions";
			this.ShowInTaskbar = false;
			// 
			// StateBar
			// 
			this.stateBar.Location = new System.Drawing.Point(0, 168);
			this.stateBar.Size = new System.Drawing.Size(365, 42);
			// 
			// pnlPrincipal --> il reste quelques paramètres à affecter en dehors de l'expert
			// 
			this.pnlPrincipal.Controls.Add(this.pnlOptions);
			this.pnlPrincipal.Controls.Add(this.tsOptions);
			this.pnlPrincipal.Size = new System.Drawing.Size(365, 168);
			this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) | DevComponents.DotNetBar.eBorderSide.Top)));
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlPrincipal.Style.GradientAngle = 90;
			// 
			// label1
			// 
			this.lblDrawingName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDrawingName.Location = new System.Drawing.Point(12, 44);
			this.lblDrawingName.Name = "label1";
			this.lblDrawingName.Size = new System.Drawing.Size(141, 23);
			this.lblDrawingName.TabIndex = 3;
			this.lblDrawingName.Text = "@{FNCPROPERTYDRAWINGNAME}@ :";
			// 
			// cbPartName
			// 
			this.cbPartName.Name = "cbPartName";
			this.cbPartName.Size = new System.Drawing.Size(121, 21);
			this.cbPartName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbPartName.TabIndex = 11;
			this.cbPartName.ValueMember = "Value";
			this.cbPartName.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "PropertyNamePartName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbPartName.DisplayMember = "Text";
			this.cbPartName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbPartName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPartName.ForeColor = System.Drawing.Color.Black;
			this.cbPartName.FormattingEnabled = true;
			this.cbPartName.ItemHeight = 15;
			this.cbPartName.Location = new System.Drawing.Point(166, 102);
			// 
			// cbAssemblyName
			// 
			this.cbAssemblyName.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "PropertyNameAssemblyName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbAssemblyName.DisplayMember = "Text";
			this.cbAssemblyName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbAssemblyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAssemblyName.ForeColor = System.Drawing.Color.Black;
			this.cbAssemblyName.FormattingEnabled = true;
			this.cbAssemblyName.ItemHeight = 15;
			this.cbAssemblyName.Location = new System.Drawing.Point(166, 73);
			this.cbAssemblyName.Name = "cbAssemblyName";
			this.cbAssemblyName.Size = new System.Drawing.Size(121, 21);
			this.cbAssemblyName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbAssemblyName.TabIndex = 10;
			this.cbAssemblyName.ValueMember = "Value";
			// 
			// cbDrawingName
			// 
			this.cbDrawingName.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "PropertyNameDrawing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbDrawingName.DisplayMember = "Text";
			this.cbDrawingName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbDrawingName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDrawingName.ForeColor = System.Drawing.Color.Black;
			this.cbDrawingName.FormattingEnabled = true;
			this.cbDrawingName.ItemHeight = 15;
			this.cbDrawingName.Location = new System.Drawing.Point(166, 44);
			this.cbDrawingName.Name = "cbDrawingName";
			this.cbDrawingName.Size = new System.Drawing.Size(121, 21);
			this.cbDrawingName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbDrawingName.TabIndex = 9;
			this.cbDrawingName.ValueMember = "Value";
			// 
			// cbProjectName
			// 
			this.cbProjectName.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bsOptions, "PropertyNameProject", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cbProjectName.DisplayMember = "Text";
			this.cbProjectName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbProjectName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProjectName.ForeColor = System.Drawing.Color.Black;
			this.cbProjectName.FormattingEnabled = true;
			this.cbProjectName.ItemHeight = 15;
			this.cbProjectName.Location = new System.Drawing.Point(166, 15);
			this.cbProjectName.Name = "cbProjectName";
			this.cbProjectName.Size = new System.Drawing.Size(121, 21);
			this.cbProjectName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbProjectName.TabIndex = 8;
			this.cbProjectName.ValueMember = "Value";
			// 
			// LabelX2
			// 
			this.lblProjectName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblProjectName.Location = new System.Drawing.Point(12, 15);
			this.lblProjectName.Name = "LabelX2";
			this.lblProjectName.Size = new System.Drawing.Size(141, 23);
			this.lblProjectName.TabIndex = 1;
			this.lblProjectName.Text = "@{FNCPROPERTYPROJECTNAME}@ :";
			// 
			// LabelX1
			// 
			this.lblAssemblyName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblAssemblyName.Location = new System.Drawing.Point(12, 73);
			this.lblAssemblyName.Name = "LabelX1";
			this.lblAssemblyName.Size = new System.Drawing.Size(141, 23);
			this.lblAssemblyName.TabIndex = 5;
			this.lblAssemblyName.Text = "@{FNCPROPERTYASSEMBLYNAME}@ :";
			// 
			// LabelX3
			// 
			this.lblPartName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblPartName.Location = new System.Drawing.Point(12, 102);
			this.lblPartName.Name = "LabelX3";
			this.lblPartName.Size = new System.Drawing.Size(141, 23);
			this.lblPartName.TabIndex = 7;
			this.lblPartName.Text = "@{FNCPROPERTYPARTNAME}@ :";
			// 
			// TabStrip1
			// 
			this.tsOptions.AutoSelectAttachedControl = true;
			this.tsOptions.CanReorderTabs = true;
			this.tsOptions.CloseButtonVisible = false;
			this.tsOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsOptions.ForeColor = System.Drawing.Color.Black;
			this.tsOptions.Location = new System.Drawing.Point(0, 0);
			this.tsOptions.Name = "TabStrip1";
			this.tsOptions.SelectedTab = this.tiOptions;
			this.tsOptions.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.tsOptions.Size = new System.Drawing.Size(365, 27);
			this.tsOptions.Style = DevComponents.DotNetBar.eTabStripStyle.OneNote;
			this.tsOptions.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.tsOptions.TabIndex = 0;
			this.tsOptions.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tsOptions.Tabs.Add(this.tiOptions);
			this.tsOptions.Text = "tsOptions";
			// 
			// bsOptions
			// 
			this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.Plm.Fnc.Import.ImportOptions);
			// 
			// tiOptions
			// 
			this.tiOptions.AttachedControl = this.pnlOptions;
			this.tiOptions.Name = "tiOptions";
			this.tiOptions.Text = "%{GENERALOPTIONS}%";
			// 
			// pnlOptions
			// 
			this.pnlOptions.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlOptions.Controls.Add(this.cbPartName);
			this.pnlOptions.Controls.Add(this.cbAssemblyName);
			this.pnlOptions.Controls.Add(this.cbDrawingName);
			this.pnlOptions.Controls.Add(this.cbProjectName);
			this.pnlOptions.Controls.Add(this.lblAssemblyName);
			this.pnlOptions.Controls.Add(this.lblProjectName);
			this.pnlOptions.Controls.Add(this.lblPartName);
			this.pnlOptions.Controls.Add(this.lblDrawingName);
			this.pnlOptions.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOptions.Location = new System.Drawing.Point(0, 27);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new System.Drawing.Size(365, 141);
			this.pnlOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlOptions.Style.GradientAngle = 90;
			this.pnlOptions.TabIndex = 1;
			// 
			// FormObjectImportOptions
			// 
			this.Controls.SetChildIndex(this.stateBar, 0);
			this.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			this.pnlOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
			this.ResumeLayout(false);

		}

		private DevComponents.DotNetBar.LabelX lblDrawingName;
		private DevComponents.DotNetBar.LabelX lblPartName;
		private DevComponents.DotNetBar.LabelX lblProjectName;
        private DevComponents.DotNetBar.LabelX lblAssemblyName;

		private IContainer components;
		internal SpComboBox cbPartName;
		internal SpComboBox cbAssemblyName;

		/// <summary>
		/// The designer types this source to ImportOptions so the bindings resolve; the manager
		/// later supplies the live instance.
		/// </summary>
		internal BindingSource bsOptions;

		internal SpComboBox cbDrawingName;
		internal SpComboBox cbProjectName;
		internal DevComponents.DotNetBar.TabStrip tsOptions;
		internal DevComponents.DotNetBar.TabItem tiOptions;
		internal DevComponents.DotNetBar.PanelEx pnlOptions;
	}
}
