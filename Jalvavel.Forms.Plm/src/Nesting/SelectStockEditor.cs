/*
 * A drop-down text box that edits a NestDorrevikAnomalyCollection through a
 * SelectStockEditorPanel, which serves as its popup. The box shows the collection's ToString text
 * and refreshes it whenever the collection reports a change. When the popup opens, the panel
 * receives a copy of Value. When it closes, the panel validates and produces a collection that is
 * written back into Value, which raises PropertyChanged. The three context properties pass their
 * values on to the panel, and Value must be set before the popup is opened.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using ElnoRa;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// Makes Value the property that data binding uses by default.
	/// </summary>
	[DefaultBindingProperty("Value")]
	public class SelectStockEditor : SpTextBoxDropDown, INotifyPropertyChanged
	{
		/// <summary>
		/// While this is set, its PropertyChanged event is subscribed so that edits inside the
		/// collection refresh the displayed text.
		/// </summary>
		private NestDorrevikAnomalyCollection _value;
		/// <summary>
		/// Created once in the constructor and used both as the drop-down control and as a child
		/// control; the context properties below pass their values to it.
		/// </summary>
		private SelectStockEditorPanel _selectStockEditorPanel;
		private OptimizeCuttingAnomaly _optimizeCuttingAnomaly;
		private OptimizeCuttingViewTable _optimizeCuttingViewTable;
		private NestDorrevikUsedCollection _nestDorrevikUsedCollection;
		
		public OptimizeCuttingAnomaly OptimizeCuttingAnomaly
		{
			get
			{
				return _optimizeCuttingAnomaly;
			}
			set
			{
				_optimizeCuttingAnomaly = value;
                // The panel receives the new value on every assignment, while the getter returns
                // only the local field.
                _selectStockEditorPanel.OptimizeCuttingAnomaly = _optimizeCuttingAnomaly;
			}
		}
		
		public OptimizeCuttingViewTable OptimizeCuttingViewTable
		{
			get
			{
				return _optimizeCuttingViewTable;
			}
			set
			{
				_optimizeCuttingViewTable = value;
                _selectStockEditorPanel.OptimizeCuttingViewTable = _optimizeCuttingViewTable;
			}
		}
		
		public NestDorrevikUsedCollection NestDorrevikUsedCollection
		{
			get
			{
				return _nestDorrevikUsedCollection;
			}
			set
			{
				_nestDorrevikUsedCollection = value;
                _selectStockEditorPanel.NestDorrevikUsedCollection = _nestDorrevikUsedCollection;
			}
		}
		
		[Category("Ferrowind")]
		[Description("Valeur.")]
		[Browsable(true)]
		[Bindable(true)]
		public NestDorrevikAnomalyCollection Value 
		{
			get 
			{
				return _value;
			}
			set 
			{ 
				// The comparison is by reference, so assigning the same instance raises no event
				// and does not refresh the text. Unsubscribing the old collection first stops it
				// from refreshing this control afterwards.
				if ((object)_value != (object)value) 
				{
					if (_value != null) 
					{
						_value.PropertyChanged -= SelectStockEditor_PropertyChanged;
					}
					_value = value;
					if (_value != null) 
					{
						_value.PropertyChanged += SelectStockEditor_PropertyChanged;
					}
					ShowValue();
					OnPropertyChanged("Value");
				}
			}
		}
		
		[Category("Ferrowind")]
		[Description("Indique si le contrôle est en lecture seul.")]
		[Browsable(true)]
		[Bindable(true)]
		public new bool ReadOnly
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
		
		private bool _readOnly;
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new System.Windows.Forms.Control DropDownControl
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
		
		[Category("Ferrowind")]
		[Description("Indique le changement de valeur d'une propriété.")]
		public event PropertyChangedEventHandler PropertyChanged;

		public SelectStockEditor()
		{
			// The three context fields are still null at this point, so the panel starts without
			// context until the properties are assigned.
			_selectStockEditorPanel = new SelectStockEditorPanel(this, _optimizeCuttingAnomaly, _optimizeCuttingViewTable, _nestDorrevikUsedCollection);
			// Makes the text uneditable, so the text changes only through ShowValue.
			base.ReadOnly = true;
			ButtonClearClick += new CancelEventHandler(OnButtonClearClick);
			base.ButtonClear.Visible = true;
			PopupClose += new EventHandler(OnPopupClose);
			base.DropDownControl = _selectStockEditorPanel;
			PopupShowing += new EventHandler(OnPopupShowing);
			Controls.Add(_selectStockEditorPanel);
			_selectStockEditorPanel.DoTrad();
		}
		
		public void LoadEditor()
		{
			_selectStockEditorPanel.LoadEditor();
		}
		
		private void OnButtonClearClick(object sender, CancelEventArgs e)
		{
			// Clear works on a copy so the bound collection is only swapped for a new one, never
			// edited in place; with no Value there is nothing to clear.
			if (_value == null)
			{
				return;
			}
			_selectStockEditorPanel.Value = _value.Copy();
			_selectStockEditorPanel.ClearSelection();
			_selectStockEditorPanel.SetValue();
			Value = _selectStockEditorPanel.Value;
		}

		private void SelectStockEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ShowValue();
		}

		private void ShowValue()
		{
			if (Value != null) 
			{
				Text = Value.ToString();
			}
			else 
			{
				Text = string.Empty;
			}		
		}
		
		private void OnPopupClose(object sender, EventArgs e)
		{
			// The panel was handed a copy when the popup opened, so the result is normally a
			// different instance. The setter therefore rewires the event and raises a Value change
			// even when nothing was edited.
			_selectStockEditorPanel.Validate();
			_selectStockEditorPanel.SetValue();
			Value = _selectStockEditorPanel.Value;
		}
		
		private void OnPopupShowing(object sender, EventArgs e)
		{
			if (_value != null) 
			{
				_selectStockEditorPanel.Value = _value.Copy();
			}
			else 
			{
				// Opening the popup with a null Value fails, so a collection must be assigned
				// before the user opens the drop-down.
				throw new InvalidOperationException();				
			}
		}
		
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Used for both Value and ReadOnly; with no subscribers nothing is raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
