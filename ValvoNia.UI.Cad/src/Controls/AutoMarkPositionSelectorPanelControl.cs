/*
 * Shows a 3×3 grid of image buttons from which the user picks one of nine mark positions, kept in
 * a MarkLocation field. Each click goes through one shared handler, which maps the sender to a
 * position and assigns SelectedLocation. That setter is the only place the field is written: it
 * resyncs the check marks, then raises SelectedLocationChanged and PropertyChanged. Data binding
 * writes the same selection as an int through SelectedLocationBindable, which feeds that setter.
 * Eight flag properties show or hide the outer buttons, and hiding the selected one moves the
 * selection to the centre button, which has no flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Cad.AutoMark;

namespace ValvoNia.UI.Cad.Controls
{
	/// <summary>
	/// Data binding goes through the int form of the selection, not through the enum property.
	/// </summary>
	[DefaultBindingProperty("SelectedLocationBindable")]
	public class AutoMarkPositionSelectorPanelControl : SpUserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field for both selection properties. It has no initialiser, so it starts at the
		/// enum's default value, and the constructor's RefreshButtonsChecked call checks the
		/// matching button.
		/// </summary>
		private MarkLocation _selectedLocation;

		private IContainer components;

		/// <summary>
		/// Parent of the nine buttons. RefreshButtonsChecked walks only this panel's Controls
		/// collection, so a grid button placed anywhere else would not get its check mark updated.
		/// </summary>
		private PanelEx panelControlMap;

		/// <summary>
		/// The nine grid buttons. GetMarkLocationFromButton and GetButtonFromValue both map these
		/// fields to MarkLocation values, so adding or swapping a button means changing both. The
		/// middle row uses Center field names for the Middle values.
		/// </summary>
		private ButtonX buttonItemBottomRight;

		private ButtonX buttonItemBottomCenter;

		private ButtonX buttonItemBottomLeft;

		private ButtonX buttonItemCenterRight;

		private ButtonX buttonItemCenterCenter;

		private ButtonX buttonItemCenterLeft;

		private ButtonX buttonItemTopRight;

		private ButtonX buttonItemTopCenter;

		private ButtonX buttonItemTopLeft;

		/// <summary>
		/// Eight visibility flags, one per outer position, with none for the centre. All start
		/// true, matching their DefaultValue(true) attributes and the buttons' default visible
		/// state.
		/// </summary>
		private bool _topLeftEnabled = true;

		private bool _topCenterEnabled = true;

		private bool _topRightEnabled = true;

		private bool _middleLeftEnabled = true;

		private bool _middleRightEnabled = true;

		private bool _bottomLeftEnabled = true;

		private bool _bottomCenterEnabled = true;

		private bool _bottomRightEnabled = true;

		/// <summary>
		/// Raised only for the two selection properties; the flag setters raise nothing.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised before either PropertyChanged notification for the same change.
		/// </summary>
		public event EventHandler SelectedLocationChanged;

		/// <summary>
		/// The DefaultValue is the int of MiddleCenter so that it matches this property's int type.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Position sélectionnée (Bindable).")]
		[Bindable(true)]
		[DefaultValue((int)MarkLocation.MiddleCenter)]
		public int SelectedLocationBindable
		{
			get
			{
				// The cast gives the enum's underlying number, which is the form binding sources
				// store.
				return (int)SelectedLocation;
			}

			set
			{
				// The int goes through its string form to become a MarkLocation. If the parse
				// fails, the selection stays as it was and no event is raised.
				if (Enum.TryParse(value.ToString(), out MarkLocation val))
				{
					// Assigning through the enum property makes a bound value take the same path
					// as a click, with the same check-mark refresh and events.
					SelectedLocation = val;
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Position sélectionnée.")]
		[Bindable(false)]
		[DefaultValue(MarkLocation.MiddleCenter)]
		public MarkLocation SelectedLocation
		{
			get
			{
				return _selectedLocation;
			}

			set
			{
				// Because of this guard, assigning the current value raises nothing. It also means
				// the centre fallback fires its events only once.
				if (_selectedLocation != value)
				{
					_selectedLocation = value;
					// The check marks are synced before any event is raised, so handlers already
					// see the new checked button. Both property names are raised because
					// SelectedLocationBindable is derived from the same field.
					RefreshButtonsChecked();
					// SelectedLocationChanged handlers run before anything listening on
					// PropertyChanged, including bindings.
					OnSelectedLocationChangedChanged();
					OnPropertyChanged(nameof(SelectedLocation));
					OnPropertyChanged(nameof(SelectedLocationBindable));
				}
			}
		}

		/// <summary>
		/// All eight flag properties share one pattern. Each stores the flag, sets its button's
		/// Visible, then runs the fallback check. An unchanged value skips all three steps.
		/// </summary>
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position en haut à gauche.")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool TopLeftEnabled
		{
			get
			{
				return _topLeftEnabled;
			}

			set
			{
				if (_topLeftEnabled != value)
				{
					_topLeftEnabled = value;
					// A position is hidden with Visible rather than Enabled. A hidden button
					// cannot be clicked, so it can only be selected through the properties.
					buttonItemTopLeft.Visible = value;
					// This call must come after the field is stored, because the method reads the
					// flag back. For example, hiding the selected top-left button moves the
					// selection to MiddleCenter. Showing it again does not restore it.
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemTopLeft);
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position en haut.")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool TopCenterEnabled
		{
			get
			{
				return _topCenterEnabled;
			}

			set
			{
				if (_topCenterEnabled != value)
				{
					_topCenterEnabled = value;
					buttonItemTopCenter.Visible = value;
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemTopCenter);
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position en haut à droite.")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool TopRightEnabled
		{
			get
			{
				return _topRightEnabled;
			}

			set
			{
				if (_topRightEnabled != value)
				{
					_topRightEnabled = value;
					buttonItemTopRight.Visible = value;
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemTopRight);
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position à gauche.")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool MiddleLeftEnabled
		{
			get
			{
				return _middleLeftEnabled;
			}

			set
			{
				if (_middleLeftEnabled != value)
				{
					_middleLeftEnabled = value;
					buttonItemCenterLeft.Visible = value;
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemCenterLeft);
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position à droite.")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool MiddleRightEnabled
		{
			get
			{
				return _middleRightEnabled;
			}

			set
			{
				if (_middleRightEnabled != value)
				{
					_middleRightEnabled = value;
					buttonItemCenterRight.Visible = value;
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemCenterRight);
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position en bas à gauche.")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool BottomLeftEnabled
		{
			get
			{
				return _bottomLeftEnabled;
			}

			set
			{
				if (_bottomLeftEnabled != value)
				{
					_bottomLeftEnabled = value;
					buttonItemBottomLeft.Visible = value;
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemBottomLeft);
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position en bas")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool BottomCenterEnabled
		{
			get
			{
				return _bottomCenterEnabled;
			}

			set
			{
				if (_bottomCenterEnabled != value)
				{
					_bottomCenterEnabled = value;
					buttonItemBottomCenter.Visible = value;
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemBottomCenter);
				}
			}
		}

		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet la sélection de la position en bas à droite.")]
		[Bindable(true)]
		[DefaultValue(true)]
		public bool BottomRightEnabled
		{
			get
			{
				return _bottomRightEnabled;
			}

			set
			{
				if (_bottomRightEnabled != value)
				{
					_bottomRightEnabled = value;
					buttonItemBottomRight.Visible = value;
					UpdateButtonEnabledOrForDisabledToAnotherEnabled(buttonItemBottomRight);
				}
			}
		}

		/// <summary>
		/// All nine buttons share one click handler, which finds the position from the sender.
		/// </summary>
		public AutoMarkPositionSelectorPanelControl()
		{
			InitializeComponent();
			// Subscriptions come after InitializeComponent because the button fields are still
			// null until it creates them.
			buttonItemBottomLeft.Click += OnButtonClick;
			buttonItemBottomCenter.Click += OnButtonClick;
			buttonItemBottomRight.Click += OnButtonClick;
			buttonItemCenterLeft.Click += OnButtonClick;
			buttonItemCenterCenter.Click += OnButtonClick;
			buttonItemCenterRight.Click += OnButtonClick;
			buttonItemTopLeft.Click += OnButtonClick;
			buttonItemTopCenter.Click += OnButtonClick;
			buttonItemTopRight.Click += OnButtonClick;
			// This initial sync is needed because the SelectedLocation setter does nothing when
			// the value equals the current field, so it never runs for the starting value.
			RefreshButtonsChecked();
		}

		/// <summary>
		/// This maps one of the nine grid buttons to its position. It returns null for any other
		/// button.
		/// </summary>
		private MarkLocation? GetMarkLocationFromButton(ButtonX button)
		{
			// Each test compares references against a field, so a button that is none of the nine,
			// null included, falls through to null.
			if (button == buttonItemTopLeft)
			{
				return MarkLocation.TopLeft;
			}

			if (button == buttonItemTopCenter)
			{
				return MarkLocation.TopCenter;
			}

			if (button == buttonItemTopRight)
			{
				return MarkLocation.TopRight;
			}

			if (button == buttonItemCenterLeft)
			{
				return MarkLocation.MiddleLeft;
			}

			if (button == buttonItemCenterCenter)
			{
				return MarkLocation.MiddleCenter;
			}

			if (button == buttonItemCenterRight)
			{
				return MarkLocation.MiddleRight;
			}

			if (button == buttonItemBottomLeft)
			{
				return MarkLocation.BottomLeft;
			}

			if (button == buttonItemBottomCenter)
			{
				return MarkLocation.BottomCenter;
			}

			if (button == buttonItemBottomRight)
			{
				return MarkLocation.BottomRight;
			}
			return null;
		}

		/// <summary>
		/// This is the reverse of GetMarkLocationFromButton. A value outside the nine named
		/// positions throws.
		/// </summary>
		private ButtonX GetButtonFromValue(MarkLocation value)
		{
			// For an undefined value, such as an arbitrary int cast to MarkLocation, no case
			// matches and the method throws.
			switch (value)
			{
				case MarkLocation.TopLeft:
					return buttonItemTopLeft;
				case MarkLocation.TopCenter:
					return buttonItemTopCenter;
				case MarkLocation.TopRight:
					return buttonItemTopRight;
				case MarkLocation.MiddleLeft:
					return buttonItemCenterLeft;
				case MarkLocation.MiddleCenter:
					return buttonItemCenterCenter;
				case MarkLocation.MiddleRight:
					return buttonItemCenterRight;
				case MarkLocation.BottomLeft:
					return buttonItemBottomLeft;
				case MarkLocation.BottomCenter:
					return buttonItemBottomCenter;
				case MarkLocation.BottomRight:
					return buttonItemBottomRight;
			}

			throw new ArgumentOutOfRangeException("value");
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			if (sender is ButtonX buttonX)
			{
				// A null result means the sender is not one of the grid buttons, and the click is
				// ignored.
				MarkLocation? markLocationFromButton = GetMarkLocationFromButton(buttonX);
				if (markLocationFromButton.HasValue)
				{
					// Clicking the button that is already selected raises no events, because the
					// setter ignores an equal value.
					SelectedLocation = markLocationFromButton.Value;
				}
			}
		}

		private void RefreshButtonsChecked()
		{
			// Each grid button's Checked becomes true only when its position equals the field, so
			// one named position leaves exactly one button checked. After a bottom-left click,
			// only buttonItemBottomLeft stays checked. Hidden buttons are updated too.
			foreach (Control item in panelControlMap.Controls)
			{
				// Only the grid buttons inside the panel are touched. Any other control in it is
				// skipped.
				if (item is ButtonX && GetMarkLocationFromButton((ButtonX)item) is MarkLocation value)
				{
					((ButtonX)item).Checked = value == _selectedLocation;
				}
			}
		}

		/// <summary>
		/// This is called after a position's flag changes. If that position was selected and is now
		/// hidden, the selection falls back to the centre.
		/// </summary>
		private void UpdateButtonEnabledOrForDisabledToAnotherEnabled(ButtonX button)
		{
			// A control that is not a grid button returns here and leaves the selection untouched.
			MarkLocation? markLocationFromButton = GetMarkLocationFromButton(button);
			if (!markLocationFromButton.HasValue)
			{
				return;
			}
			// After the switch, this holds the stored flag of the button's position, read after
			// the setter has already updated it.
			bool flag = false;
			// The centre position has no enabled flag, so it falls into the default branch. None
			// of the visibility setters pass the centre button.
			switch (markLocationFromButton.Value)
			{
				case MarkLocation.TopLeft:
					flag = _topLeftEnabled;
					break;
				case MarkLocation.TopCenter:
					flag = _topCenterEnabled;
					break;
				case MarkLocation.TopRight:
					flag = _topRightEnabled;
					break;
				case MarkLocation.MiddleLeft:
					flag = _middleLeftEnabled;
					break;
				case MarkLocation.MiddleRight:
					flag = _middleRightEnabled;
					break;
				case MarkLocation.BottomLeft:
					flag = _bottomLeftEnabled;
					break;
				case MarkLocation.BottomCenter:
					flag = _bottomCenterEnabled;
					break;
				case MarkLocation.BottomRight:
					flag = _bottomRightEnabled;
					break;
				default:
					throw new InvalidOperationException();
			}
			// The selection moves only when the button being hidden is the current one. The
			// fallback is the centre because it has no visibility flag and always stays visible.
			if (_selectedLocation == markLocationFromButton && !flag)
			{
				// Reaching this line means the selection was the hidden button and not the centre.
				// The setter therefore always sees a change, so check marks and events follow.
				SelectedLocation = MarkLocation.MiddleCenter;
			}
		}

		/// <summary>
		/// Virtual, so a derived control can intercept the notifications; the sender passed is
		/// always this control.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		protected virtual void OnSelectedLocationChangedChanged()
		{
			if (this.SelectedLocationChanged != null)
			{
				// Handlers receive an empty EventArgs and must read the new value from
				// SelectedLocation.
				this.SelectedLocationChanged(this, new EventArgs());
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose call, not during
			// finalization, and only when it exists.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The layout is a 130×130 panel holding 30×30 buttons at offsets 10, 50 and 90, which
		/// leaves a 10-pixel gap on every side. The control's minimum and maximum sizes are pinned
		/// to 130×130 to keep that grid intact.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AutoMarkPositionSelectorPanelControl));
			panelControlMap = new PanelEx();
			buttonItemBottomRight = new ButtonX();
			buttonItemBottomCenter = new ButtonX();
			buttonItemBottomLeft = new ButtonX();
			buttonItemCenterRight = new ButtonX();
			buttonItemCenterCenter = new ButtonX();
			buttonItemCenterLeft = new ButtonX();
			buttonItemTopRight = new ButtonX();
			buttonItemTopLeft = new ButtonX();
			buttonItemTopCenter = new ButtonX();
			panelControlMap.SuspendLayout();
			SuspendLayout();
			panelControlMap.CanvasColor = SystemColors.Control;
			panelControlMap.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelControlMap.Controls.Add(buttonItemBottomRight);
			panelControlMap.Controls.Add(buttonItemBottomCenter);
			panelControlMap.Controls.Add(buttonItemBottomLeft);
			panelControlMap.Controls.Add(buttonItemCenterRight);
			panelControlMap.Controls.Add(buttonItemCenterCenter);
			panelControlMap.Controls.Add(buttonItemCenterLeft);
			panelControlMap.Controls.Add(buttonItemTopRight);
			panelControlMap.Controls.Add(buttonItemTopCenter);
			panelControlMap.Controls.Add(buttonItemTopLeft);
			panelControlMap.DisabledBackColor = Color.Empty;
			panelControlMap.Dock = DockStyle.Fill;
			panelControlMap.Location = new Point(0, 0);
			panelControlMap.Name = "panelControlMap";
			panelControlMap.Size = new Size(130, 130);
			panelControlMap.Style.Alignment = StringAlignment.Center;
			panelControlMap.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelControlMap.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelControlMap.Style.Border = eBorderType.SingleLine;
			panelControlMap.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelControlMap.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelControlMap.Style.GradientAngle = 90;
			panelControlMap.TabIndex = 0;
			buttonItemBottomRight.AccessibleRole = AccessibleRole.PushButton;
			buttonItemBottomRight.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemBottomRight.Image = (Image)resources.GetObject("buttonItemBottomRight.Image");
			buttonItemBottomRight.Location = new Point(90, 90);
			buttonItemBottomRight.Name = "buttonItemBottomRight";
			buttonItemBottomRight.Size = new Size(30, 30);
			buttonItemBottomRight.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemBottomRight.TabIndex = 8;
			buttonItemBottomCenter.AccessibleRole = AccessibleRole.PushButton;
			buttonItemBottomCenter.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemBottomCenter.Image = (Image)resources.GetObject("buttonItemBottomCenter.Image");
			buttonItemBottomCenter.Location = new Point(50, 90);
			buttonItemBottomCenter.Name = "buttonItemBottomCenter";
			buttonItemBottomCenter.Size = new Size(30, 30);
			buttonItemBottomCenter.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemBottomCenter.TabIndex = 7;
			buttonItemBottomLeft.AccessibleRole = AccessibleRole.PushButton;
			buttonItemBottomLeft.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemBottomLeft.Image = (Image)resources.GetObject("buttonItemBottomLeft.Image");
			buttonItemBottomLeft.Location = new Point(10, 90);
			buttonItemBottomLeft.Name = "buttonItemBottomLeft";
			buttonItemBottomLeft.Size = new Size(30, 30);
			buttonItemBottomLeft.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemBottomLeft.TabIndex = 6;
			buttonItemCenterRight.AccessibleRole = AccessibleRole.PushButton;
			buttonItemCenterRight.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemCenterRight.Image = (Image)resources.GetObject("buttonItemCenterRight.Image");
			buttonItemCenterRight.Location = new Point(90, 50);
			buttonItemCenterRight.Name = "buttonItemCenterRight";
			buttonItemCenterRight.Size = new Size(30, 30);
			buttonItemCenterRight.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemCenterRight.TabIndex = 5;
			buttonItemCenterCenter.AccessibleRole = AccessibleRole.PushButton;
			buttonItemCenterCenter.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemCenterCenter.Image = (Image)resources.GetObject("buttonItemCenterCenter.Image");
			buttonItemCenterCenter.Location = new Point(50, 50);
			buttonItemCenterCenter.Name = "buttonItemCenterCenter";
			buttonItemCenterCenter.Size = new Size(30, 30);
			buttonItemCenterCenter.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemCenterCenter.TabIndex = 4;
			buttonItemCenterLeft.AccessibleRole = AccessibleRole.PushButton;
			buttonItemCenterLeft.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemCenterLeft.Image = (Image)resources.GetObject("buttonItemCenterLeft.Image");
			buttonItemCenterLeft.Location = new Point(10, 50);
			buttonItemCenterLeft.Name = "buttonItemCenterLeft";
			buttonItemCenterLeft.Size = new Size(30, 30);
			buttonItemCenterLeft.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemCenterLeft.TabIndex = 3;
			buttonItemTopRight.AccessibleRole = AccessibleRole.PushButton;
			buttonItemTopRight.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemTopRight.Image = (Image)resources.GetObject("buttonItemTopRight.Image");
			buttonItemTopRight.Location = new Point(90, 10);
			buttonItemTopRight.Name = "buttonItemTopRight";
			buttonItemTopRight.Size = new Size(30, 30);
			buttonItemTopRight.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemTopRight.TabIndex = 2;
			buttonItemTopLeft.AccessibleRole = AccessibleRole.PushButton;
			buttonItemTopLeft.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemTopLeft.Image = (Image)resources.GetObject("buttonItemTopLeft.Image");
			buttonItemTopLeft.Location = new Point(10, 10);
			buttonItemTopLeft.Name = "buttonItemTopLeft";
			buttonItemTopLeft.Size = new Size(30, 30);
			buttonItemTopLeft.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemTopLeft.TabIndex = 0;
			buttonItemTopCenter.AccessibleRole = AccessibleRole.PushButton;
			buttonItemTopCenter.ColorTable = eButtonColor.OrangeWithBackground;
			buttonItemTopCenter.Image = (Image)resources.GetObject("buttonItemTopCenter.Image");
			buttonItemTopCenter.Location = new Point(50, 10);
			buttonItemTopCenter.Name = "buttonItemTopCenter";
			buttonItemTopCenter.Size = new Size(30, 30);
			buttonItemTopCenter.Style = eDotNetBarStyle.StyleManagerControlled;
			buttonItemTopCenter.TabIndex = 1;
			base.Controls.Add(panelControlMap);
			MaximumSize = new Size(130, 130);
			MinimumSize = new Size(130, 130);
			base.Name = "AutoMarkPositionSelector";
			base.Size = new Size(130, 130);
			panelControlMap.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
