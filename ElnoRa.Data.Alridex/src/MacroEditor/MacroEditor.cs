/*
 * A drop-down text box that displays a MacroValue as text and exposes it as a bindable Value
 * property. Setting Value stores a copy of the given object, moves the PropertyChanged
 * subscription from the old copy to the new one, refreshes the text, and raises
 * PropertyChanged("Value"). Later changes inside the held copy refresh the text through the
 * handler. The clear button sets Value to null unless the control's own ReadOnly flag is set.
 */
using DevComponents.Editors;
using ElnoRa;
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;
using ValvoNia.Cad.Cam.ToolingValue;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.MacroEditor
{
	[DefaultBindingProperty("Value")]
	public class MacroEditor : SpTextBoxDropDown, INotifyPropertyChanged
	{
		MacroValue _value = null;
		bool _readOnly = false;
		ValvoNia.Base.Enums.Unite _defaultUnit;

		/// <summary>
		/// Valeur.
		/// </summary>
		[Category("Fabrikam-Tools")]
		[Description("Valeur.")]
		[Browsable(true)]
		[Bindable(true)]
		public MacroValue Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (_value != value)
				{
					MacroValue newValue = null;
					// Only the copy is kept, so later edits to the caller's object do not reach
					// this control.
					if (value != null)
						newValue = value.Copy();

					// Unsubscribing from the old copy before replacing it stops that copy from
					// rewriting the text.
					if (_value != null)
						_value.PropertyChanged -= _value_PropertyChanged;

					_value = newValue;

					if (_value != null)
						_value.PropertyChanged += _value_PropertyChanged;

					UpdateText();

					OnPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// Indique si le contrôle est en lecture seul.
		/// </summary>
		[Category("Fabrikam-Tools")]
		[Description("Indique si le contrôle est en lecture seul.")]
		[Browsable(true)]
		[Bindable(true)]
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				if (_readOnly != value)
				{
					_readOnly = value;

					OnPropertyChanged("ReadOnly");
				}
			}
		}

		/// <summary>
		/// Unité par défaut.
		/// </summary>
		[Category("Fabrikam-Tools")]
		[Description("Unité par défaut.")]
		[Browsable(true)]
		[Bindable(true)]
		public ValvoNia.Base.Enums.Unite DefaultUnit
		{
			get
			{
				return _defaultUnit;
			}
			set
			{
				// Unite.f is refused as a default unit, and this check runs before any change is
				// stored.
				if (value == Unite.f)
				{
					throw new ArgumentOutOfRangeException("Unité par defaut impossible. (f)");
				}
				if (_defaultUnit != value)
				{
					_defaultUnit = value;

					OnPropertyChanged("DefaultUnit");
				}
			}
		}

		/// <summary>
		/// Through a MacroEditor reference these four properties are hidden from the designer and
		/// can only be read.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Control DropDownControl
		{
			get
			{
				return base.DropDownControl;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new InputButtonSettings ButtonClear
		{
			get
			{
				return base.ButtonClear;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new InputButtonSettings ButtonCustom
		{
			get
			{
				return base.ButtonCustom;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new InputButtonSettings ButtonCustom2
		{
			get
			{
				return base.ButtonCustom2;
			}
		}
		public MacroEditor()
		{
			base.ButtonClear.Visible = true;

			// The inner box is made read-only so the user cannot type, and Text changes only
			// through UpdateText.
			base.ReadOnly = true;

			this.ButtonClearClick += (clearSender, clearEventArgs) => 
            {
                // Cancelling leaves both Value and the text as they were.
                if (_readOnly)
                {
                    clearEventArgs.Cancel = true;
                    return;
                }
                // Going through the setter unsubscribes, empties the text and raises
                // PropertyChanged("Value").
                Value = null;
            };
		}

		void UpdateText()
		{
			if (Value != null)
			{
				Text = Value.GetStringValue(true);
			}
			else
			{
				Text = string.Empty;
			}
		}

		void _value_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateText();
		}

		[Category("Fabrikam-Tools")]
		[Description("Indique le changement de valeur d'une propriété.")]
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
