/*
 * A Windows Forms user control that shows the toolings selected in a linked PartToolings control
 * in a property grid and forwards edits made in that grid. Selection events from PartToolings
 * switch the grid between one object, several objects or none, and show the advanced button only
 * for a single object. Each grid value change has a translated prefix added to its error message
 * and is then raised again through PropertiesValueChanged. The constructor builds the layout and
 * subscribes the grid events; PartToolingsControl is linked afterwards through its setter.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;


#pragma warning disable RS0022
#pragma warning disable 1591
#pragma warning disable CA1063

namespace Jalvavel.Forms.Plm.Drafter {

public class ToolingProperties : SpUserControl, IDisposable
{
	#region Properties

	/// <summary>
	/// Holds the PartToolings whose selection event this control handles; it stays null until the
	/// setter receives a non-null value.
	/// </summary>
	PartToolings partToolings;

	[Description("Contrôle PartToolings")]
	public PartToolings PartToolingsControl
	{
		get { return partToolings; }
		set
		{
			if (partToolings != value) {
				// A null value is ignored, so the current PartToolings stays subscribed; the old
				// handler is detached before switching so events are not received twice.
				if (value != null) {
					if (partToolings != null)
						partToolings.PartToolingsSelectionChanged -= this.OnPartToolingsSelectionChanged;

					partToolings = value;

					if (partToolings != null)
						partToolings.PartToolingsSelectionChanged += new PartToolingsSelectionEventHandler(this.OnPartToolingsSelectionChanged);
				}
			}
		}
	}

	#endregion

	#region Events

	/// <summary>
	/// Raised once for each value change in the grid, with the same arguments the grid supplied.
	/// </summary>
	public event PropertyGridValueChangedEventHandler PropertiesValueChanged;

	#endregion

	#region Constructor/Dispose

	public ToolingProperties()
	{
		this.InitializeComponent();
		// Must follow InitializeComponent, because the grid whose events are subscribed is created
		// there.
		this.SubscribeEvents();
	}

	protected override void Dispose(bool disposing)
	{
		// The value-changed and selection-changed handlers are detached here; the Validating handler stays attached.
		this.UnsubscribeEvents();
		// Removing this handler means the linked PartToolings no longer keeps a delegate to this
		// disposed control.
		if (partToolings != null)
			partToolings.PartToolingsSelectionChanged -= this.OnPartToolingsSelectionChanged;
		if (disposing)
		{
			if (components != null)
				components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion

	#region Methods

	void SubscribeEvents()
	{
		properties.PropertyGridValueChanged += this.OnPropertiesValueChanged;
		properties.Validating += OnPropertiesValidating;
	}

	void UnsubscribeEvents()
	{
		properties.PropertyGridValueChanged -= this.OnPropertiesValueChanged;
	}

	void OnPartToolingsSelectionChanged(object sender, PartToolingsSelectionEventArgs e)
	{
		// Events with a null sender leave the grid and button unchanged.
		if (sender != null) {
			if (e.View != null) {
				this.btnAdvancedProperties.Visible = true;

				// A single selection shows the first element of the view tuple and offers the
				// advanced button, whose click handler casts SelectedObject to
				// IToolingPropertyView.
				this.properties.SelectedObject = e.View.Item1;
			}

			else if (e.Views != null) {
				// Several selections are edited together through the dictionary keys; the advanced
				// button is hidden because it only handles a single object.
				this.properties.SelectedObjects = e.Views.Keys.ToArray();
				this.btnAdvancedProperties.Visible = false;
			}

			else {
				this.properties.SelectedObject = null;
				this.btnAdvancedProperties.Visible = false;
			}
		}
	}

	void OnPropertiesValueChanged(object sender, PropertyGridValueChangedEventArgs e)
	{
		// The translated prefix is added on its own line only when the message does not already
		// contain that text.
		if (!string.IsNullOrEmpty(e.ErrorMessage))
			if (!e.ErrorMessage.Contains(Traduction.TradWord(aps.aicm(158287))))
				e.ErrorMessage = Traduction.TradWord(aps.aicm(158287)) + Environment.NewLine + e.ErrorMessage;

		// Subscribers receive the same argument object, so they see the message with its prefix.
		this.RaisePropertiesValueChanged(e);
	}

	void OnPropertiesValidating(object sender, CancelEventArgs e)
	{
		// While the grid has errors, focus is pulled back to this control.
		if (this.properties.HasErrors)
			this.Focus();
	}

	void RaisePropertiesValueChanged(PropertyGridValueChangedEventArgs e)
	{
		// When no handler is attached, nothing is raised.
		if (this.PropertiesValueChanged != null)
			this.PropertiesValueChanged(this, e);
	}

	/// <summary>
	/// The button starts hidden and is shown only for a single view, so SelectedObject is then that
	/// view's first element.
	/// </summary>
	private void OnAdvancedPropertiesClick(object sender, EventArgs e)
	{
		((IToolingPropertyView)properties.SelectedObject).OpenAdvancedProperties();
	}

	#endregion

	#region Windows Forms

	private IContainer components;
	internal PanelEx pnlMain;
	internal SpAdvPropertyGrid properties;
	internal ButtonX btnAdvancedProperties;

	/// <summary>
	/// The grid fills the panel above a 23-pixel button docked at the bottom; 427 + 23 = 450
	/// matches the height of the panel and the control.
	/// </summary>
	void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(ToolingProperties));

		this.pnlMain = new PanelEx();
		this.properties = new SpAdvPropertyGrid();
		this.btnAdvancedProperties = new ButtonX();

		this.pnlMain.SuspendLayout();
		(this.properties as ISupportInitialize)?.BeginInit();
		this.SuspendLayout();

		this.pnlMain.AutoScroll = true;
		this.pnlMain.CanvasColor = System.Drawing.SystemColors.Control;
		this.pnlMain.ColorSchemeStyle = eDotNetBarStyle.Office2013;
		this.pnlMain.Dock = DockStyle.Fill;
		this.pnlMain.Location = new System.Drawing.Point(0, 0);
		this.pnlMain.Name = aps.aicm(161719);
		this.pnlMain.Size = new System.Drawing.Size(300, 450);

		this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		this.pnlMain.Style.Border = eBorderType.SingleLine;
		this.pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		this.pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		this.pnlMain.Style.GradientAngle = 90;

		this.pnlMain.TabIndex = 0;
		this.pnlMain.Controls.Add(this.properties);
		this.pnlMain.Controls.Add(this.btnAdvancedProperties);

		this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;

		this.properties.DoTranslation = true;
		this.properties.GridLinesColor = System.Drawing.Color.WhiteSmoke;
		this.properties.Location = new System.Drawing.Point(0, 0);
		this.properties.Name = aps.aicm(161727);
		this.properties.Size = new System.Drawing.Size(300, 427);
		this.properties.SearchBoxVisible = false;
		this.properties.SubPropertiesDefaultSort = ePropertySort.NoSort;
		this.properties.TabIndex = 0;
		this.properties.ToolbarVisible = false;
		this.properties.Dock = DockStyle.Fill;

		this.btnAdvancedProperties.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.btnAdvancedProperties.ColorTable = eButtonColor.OrangeWithBackground;
		this.btnAdvancedProperties.Image = (System.Drawing.Image)resources.GetObject(aps.aicm(158387));
		this.btnAdvancedProperties.Location = new System.Drawing.Point(0, 427);
		this.btnAdvancedProperties.Name = aps.aicm(161615);
		this.btnAdvancedProperties.Dock = DockStyle.Bottom;
		this.btnAdvancedProperties.Size = new System.Drawing.Size(300, 23);
		this.btnAdvancedProperties.Style = eDotNetBarStyle.Office2013;
		this.btnAdvancedProperties.TabIndex = 1;
		this.btnAdvancedProperties.Visible = false;
		this.btnAdvancedProperties.Click += this.OnAdvancedPropertiesClick;

		this.Controls.Add(this.pnlMain);
		this.Name = aps.aicm(161701);
		this.Size = new System.Drawing.Size(300, 450);

		this.pnlMain.ResumeLayout(false);
		(this.properties as ISupportInitialize)?.EndInit();
		this.ResumeLayout(false);
	}

	#endregion
}

}
