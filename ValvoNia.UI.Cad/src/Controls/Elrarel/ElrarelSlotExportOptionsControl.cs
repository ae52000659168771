/*
 * A form control that edits one export options object through a single BindingSource. The
 * constructor builds the layout, then points the binding source at a new default options object.
 * Assigning Options swaps the bound object for every control at once and raises PropertyChanged.
 * The slot panel's Value binds to Slots, and the distance box's Visible binds to Type.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace ValvoNia.UI.Cad.Controls.Elrarel
{
	public class ElrarelSlotExportOptionsControl : SpUserControl, INotifyPropertyChanged
	{
		private ValvoNia.Cad.Elrarel.Export.ElrarelSlotsOptions options;

		private PropertyChangedEventHandler propertyChanged;

		private IContainer components;

		private DevComponents.DotNetBar.PanelEx pnlMain;

		internal ElnoRa.RadioButtonPanel pnlSlot;

		internal CheckBoxX rdbOblong;

		internal CheckBoxX rdbExtremities;

		internal CheckBoxX rdbNormal;

		internal BindingSource bsElrarelNibblingOptions;

		internal ElnoRa.TexteBoxMesure tbmDistance;

		internal DevComponents.DotNetBar.LabelX lblDsitance;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValvoNia.Cad.Elrarel.Export.ElrarelSlotsOptions Options
		{
			get
			{
				return this.options;
			}
			set
			{
				// Assigning the current value again does nothing: it neither rebinds nor raises
				// the event.
				bool flag = this.options != value;
				if (flag)
				{
					this.options = value;
					bool flag2 = value != null;
					if (flag2)
					{
						this.bsElrarelNibblingOptions.DataSource = value;
					}
					else
					{
						// On null, the source gets the type instead of an instance, so the
						// bindings stay attached with no object to read.
						this.bsElrarelNibblingOptions.DataSource = typeof(ValvoNia.Cad.Elrarel.Export.ElrarelSlotsOptions);
					}
					// Raised only after the data source is switched, so handlers see the new
					// binding.
					this.OnPropertyChanged(ak.abr(104));
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				// Lock-free add that retries until no other thread has replaced the delegate
				// between the read and the swap.
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				// Same retry loop for removal.
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			bool flag = this.propertyChanged != null;
			if (flag)
			{
				this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public ElrarelSlotExportOptionsControl()
		{
			// Must run first because it creates bsElrarelNibblingOptions. Its design-time type
			// source is then replaced by a live instance.
			this.InitializeComponent();
			this.options = new ValvoNia.Cad.Elrarel.Export.ElrarelSlotsOptions();
			this.bsElrarelNibblingOptions.DataSource = this.options;
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				// The container owns the binding source, so disposing it releases the source.
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The Value binding writes to Slots on every change (OnPropertyChanged), while the Visible
		/// binding uses the default update mode.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlMain = new DevComponents.DotNetBar.PanelEx();
			this.pnlSlot = new global::ElnoRa.RadioButtonPanel();
			this.tbmDistance = new global::ElnoRa.TexteBoxMesure();
			this.bsElrarelNibblingOptions = new System.Windows.Forms.BindingSource(this.components);
			this.lblDsitance = new DevComponents.DotNetBar.LabelX();
			this.rdbOblong = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbExtremities = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbNormal = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.pnlMain.SuspendLayout();
			this.pnlSlot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsElrarelNibblingOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlMain.Controls.Add(this.pnlSlot);
			this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = ak.abr(513);
			this.pnlMain.Size = new System.Drawing.Size(718, 122);
			this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlMain.Style.GradientAngle = 90;
			this.pnlMain.TabIndex = 4;
			// 
			// pnlSlot
			// 
			this.pnlSlot.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.pnlSlot.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlSlot.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.pnlSlot.Controls.Add(this.tbmDistance);
			this.pnlSlot.Controls.Add(this.lblDsitance);
			this.pnlSlot.Controls.Add(this.rdbOblong);
			this.pnlSlot.Controls.Add(this.rdbExtremities);
			this.pnlSlot.Controls.Add(this.rdbNormal);
			this.pnlSlot.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bsElrarelNibblingOptions, "Slots", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.pnlSlot.DisabledBackColor = System.Drawing.Color.Empty;
			this.pnlSlot.Location = new System.Drawing.Point(0, 0);
			this.pnlSlot.Name = "pnlSlot";
			this.pnlSlot.ShowFocusRectangle = true;
			this.pnlSlot.Size = new System.Drawing.Size(718, 122);
			this.pnlSlot.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlSlot.Style.BackColorGradientAngle = 90;
			this.pnlSlot.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSlot.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlSlot.Style.BorderBottomWidth = 1;
			this.pnlSlot.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSlot.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlSlot.Style.BorderLeftWidth = 1;
			this.pnlSlot.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlSlot.Style.BorderRightWidth = 1;
			this.pnlSlot.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlSlot.Style.BorderTopWidth = 1;
			this.pnlSlot.Style.CornerDiameter = 4;
			this.pnlSlot.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.pnlSlot.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.pnlSlot.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSlot.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.pnlSlot.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.pnlSlot.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.pnlSlot.TabIndex = 1;
			this.pnlSlot.Text = "Décharge";
			this.pnlSlot.Value = 0;
			this.pnlSlot.ValueObject = ((object)(0));
			// 
			// tbmDistance
			// 
			this.tbmDistance.BackColor = System.Drawing.Color.Transparent;
			this.tbmDistance.DataBindings.Add(new System.Windows.Forms.Binding(ak.abr(333), this.bsElrarelNibblingOptions, ak.abr(373), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.tbmDistance.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bsElrarelNibblingOptions, "Type", true));
			this.tbmDistance.Location = new System.Drawing.Point(137, 61);
			this.tbmDistance.Margin = new System.Windows.Forms.Padding(0);
			this.tbmDistance.MaximumSize = new System.Drawing.Size(1000, 20);
			this.tbmDistance.MinimumSize = new System.Drawing.Size(60, 20);
			this.tbmDistance.Name = "tbmDistance";
			this.tbmDistance.Size = new System.Drawing.Size(98, 20);
			this.tbmDistance.TabIndex = 4;
			this.tbmDistance.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.tbmDistance.TextBoxForeColor = System.Drawing.Color.Black;
			// 
			// bsElrarelNibblingOptions
			// 
			this.bsElrarelNibblingOptions.DataSource = typeof(ValvoNia.Cad.Elrarel.Export.ElrarelSlotsOptions);
			// 
			// lblDsitance
			// 
			this.lblDsitance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblDsitance.Location = new System.Drawing.Point(16, 58);
			this.lblDsitance.Name = "lblDsitance";
			this.lblDsitance.Size = new System.Drawing.Size(98, 23);
			this.lblDsitance.TabIndex = 14;
			this.lblDsitance.Text = "Distance";
			// 
			// rdbOblong
			// 
			this.rdbOblong.BackColor = System.Drawing.Color.Transparent;
			this.rdbOblong.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbOblong.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbOblong.Location = new System.Drawing.Point(322, 14);
			this.rdbOblong.Name = "rdbOblong";
			this.rdbOblong.Size = new System.Drawing.Size(100, 23);
			this.rdbOblong.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rdbOblong.TabIndex = 2;
			this.rdbOblong.TabStop = false;
			this.rdbOblong.Text = "Oblong";
			// 
			// rdbExtremities
			// 
			this.rdbExtremities.BackColor = System.Drawing.Color.Transparent;
			this.rdbExtremities.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbExtremities.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbExtremities.Location = new System.Drawing.Point(162, 14);
			this.rdbExtremities.Name = "rdbExtremities";
			this.rdbExtremities.Size = new System.Drawing.Size(100, 23);
			this.rdbExtremities.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rdbExtremities.TabIndex = 1;
			this.rdbExtremities.TabStop = false;
			this.rdbExtremities.Text = "Extremités";
			// 
			// rdbNormal
			// 
			this.rdbNormal.BackColor = System.Drawing.Color.Transparent;
			this.rdbNormal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbNormal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbNormal.Checked = true;
			this.rdbNormal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rdbNormal.CheckValue = "Normal";
			this.rdbNormal.Location = new System.Drawing.Point(14, 14);
			this.rdbNormal.Name = "rdbNormal";
			this.rdbNormal.Size = new System.Drawing.Size(100, 23);
			this.rdbNormal.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.rdbNormal.TabIndex = 0;
			this.rdbNormal.Text = "Normal";
			// 
			// ElrarelSlotExportOptionsControl
			// 
			this.Controls.Add(this.pnlMain);
			this.Name = "ElrarelSlotExportOptionsControl";
			this.Size = new System.Drawing.Size(718, 122);
			this.pnlMain.ResumeLayout(false);
			this.pnlSlot.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsElrarelNibblingOptions)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
