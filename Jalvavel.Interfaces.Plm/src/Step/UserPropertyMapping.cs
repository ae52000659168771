using ValvoNia.Base;
using ValvoNia.Cad.Import;
using ElnoRa;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Step
{
	[Serializable()]
	public class UserPropertyMapping : IDataErrorInfo, INotifyPropertyChanged
	{
		#region Fields
		private PlmEntityComboBoxDataItem plmEntity;
		private PlmPropertyComboBoxDataItem plmProperty;
		private String stepUDAName;
		#endregion
		#region Properties
		/// <summary>
		/// Excluded from XML; the mapping persists only the enum name through PlmEntityName.
		/// </summary>
		[XmlIgnore]
		public PlmEntityComboBoxDataItem PlmEntity
		{
			get { return this.plmEntity; }
			set
			{
				// Compares item references, so assigning a new item with the same enum value still
				// raises a change notification.
				if (this.plmEntity != value)
				{
					this.plmEntity = value;
					this.OnPropertyChanged("PlmEntity");
				}
			}
		}
		public String PlmEntityName
		{
			// Throws if the item was set to null through PlmEntity or the item-based constructor;
			// the XML writer reads this getter.
			get { return this.plmEntity.Name; }
			set
			{
				try
				{
					if (value == null) { throw new Exception(); }
					// Enum.Parse is case-sensitive here and accepts numeric strings; any unknown
					// name, or a null value via the thrown exception, falls back to Undefined so
					// deserialization never fails on a bad value.
					ValvoNia.Cad.Import.PlmEntity enumValue = (ValvoNia.Cad.Import.PlmEntity)Enum.Parse(typeof(ValvoNia.Cad.Import.PlmEntity), value);
					this.PlmEntity = new PlmEntityComboBoxDataItem(enumValue);
				}
				catch
				{
					this.PlmEntity = new PlmEntityComboBoxDataItem(ValvoNia.Cad.Import.PlmEntity.Undefined);
				}
			}
		}
		[XmlIgnore]
		public ValvoNia.Cad.Import.PlmEntity PlmEntityEnumValue { get { return this.plmEntity.Value; } }
		[XmlIgnore]
		public PlmPropertyComboBoxDataItem PlmProperty
		{
			get { return this.plmProperty; }
			set
			{
				if (this.plmProperty != value)
				{
					this.plmProperty = value;
					this.OnPropertyChanged("PlmProperty");
				}
			}
		}
		public String PlmPropertyName
		{
			get { return this.plmProperty.Name; }
			set
			{
				try
				{
					if (value == null) { throw new Exception(); }
					// Same fallback rule as PlmEntityName: null or unparsable text becomes
					// PlmProperty.Undefined.
					ValvoNia.Cad.Import.PlmProperty enumValue = (ValvoNia.Cad.Import.PlmProperty)Enum.Parse(typeof(ValvoNia.Cad.Import.PlmProperty), value);
					this.PlmProperty = new PlmPropertyComboBoxDataItem(enumValue);
				}
				catch
				{
					// The item is built without a filter entity, so the record type is not carried
					// into the property item on load.
					this.PlmProperty = new PlmPropertyComboBoxDataItem(ValvoNia.Cad.Import.PlmProperty.Undefined);
				}
			}
		}
		[XmlIgnore]
		public ValvoNia.Cad.Import.PlmProperty PlmPropertyEnumValue { get { return this.plmProperty.Value; } }
		public String StepUDAName
		{
			get { return this.stepUDAName; }
			set
			{
				if (this.stepUDAName != value)
				{
					this.stepUDAName = value;
					this.OnPropertyChanged("StepUDAName");
				}
			}
		}
		#endregion
		#region Constructor
		/// <summary>
		/// Parameterless form is needed by XmlSerializer; it starts with Undefined values and an empty
		/// name, which Error reports as invalid.
		/// </summary>
		public UserPropertyMapping() : this(ValvoNia.Cad.Import.PlmEntity.Undefined, ValvoNia.Cad.Import.PlmProperty.Undefined, string.Empty) { }
		public UserPropertyMapping(ValvoNia.Cad.Import.PlmEntity plmEntity, ValvoNia.Cad.Import.PlmProperty plmProperty, String stepUDAName)
		{
			this.plmEntity = new PlmEntityComboBoxDataItem(plmEntity);
			this.plmProperty = new PlmPropertyComboBoxDataItem(plmProperty);
			this.stepUDAName = stepUDAName;
		}
		/// <summary>
		/// Stores the given items without copying, so callers sharing an item share its state.
		/// </summary>
		public UserPropertyMapping(PlmEntityComboBoxDataItem plmEntity, PlmPropertyComboBoxDataItem plmProperty, String stepUDAName)
		{
			this.plmEntity = plmEntity;
			this.plmProperty = plmProperty;
			this.stepUDAName = stepUDAName;
		}
		#endregion
		#region IDataErrorInfo Members
		public String Error
		{
			// Reports the generic message when any of the three columns is invalid; an Undefined entity
			// or property is not null and so passes.
			get { return this["PlmEntity"] != null || this["PlmProperty"] != null || string.IsNullOrEmpty(this.stepUDAName) == true ? Traduction.TradWord("Valeur non valide") : null; }
		}
		public String this[String columnName]
		{
			// Only null items count as invalid for the two lists, while the UDA name must also be
			// non-empty.
			get { return (columnName == "PlmEntity" && this.plmEntity == null) || (columnName == "PlmProperty" && this.plmProperty == null) || (columnName == "StepUDAName" && string.IsNullOrEmpty(this.stepUDAName) == true) ? Traduction.TradWord("Valeur non valide") : null; }
		}
		#endregion
		#region INotifyPropertyChanged members
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
		{
			if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
		}
		#endregion
    };
}
