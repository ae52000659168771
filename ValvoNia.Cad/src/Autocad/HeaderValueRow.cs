using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Autocad
{
	/// <summary>
	/// Serializable applies to the fields only; the PropertyChanged event's backing field is not
	/// serialized, so subscribers are not stored with the row.
	/// </summary>
	[Serializable()]
	public class HeaderValueRow : INotifyPropertyChanged, ICloneable
	{
		#region Fields

		int id;
		string header = String.Empty;
		string value = string.Empty;

		#endregion //Fields

		#region Constructor
		/// <summary>
		/// The constructor stores the value as given, without upper-casing it or raising
		/// PropertyChanged.
		/// </summary>
		public HeaderValueRow(int id, string headerText, string value)
		{
			this.id = id;
			header = headerText;
			this.value = value;
		}

		public HeaderValueRow() { }


		#endregion  //Constructors

		#region Methods
		/// <summary>
		/// Provides a clone of the HeaderValueRow.
		/// </summary>
		public object Clone()
		{
			// A shallow copy; the clone starts with no PropertyChanged subscribers.
			HeaderValueRow clone = (HeaderValueRow)this.MemberwiseClone();
			clone.PropertyChanged = null;
			return clone;
		}

		#endregion //Methods

		#region Properties

		/// <summary>
		/// The Dxf file header.
		/// If no header defined (i.e. this is a line item), then this is the full line item, If header defined, this is section for that header.
		/// </summary>
		public string Header
		{
			get
			{
				return header;
			}
			set
			{
				header = value;
			}
		}

		/// <summary>
		/// The value for the given Feature.
		/// </summary>
		public string Value
		{
			get
			{
				return value;
			}
			set
			{
				// A null value is ignored, so the old value stays in place.
				if (this.value != value)
				{
					if (value != null)
					{
						// The value is stored upper-case. Setting "abc" when "ABC" is held passes
						// the check, stores "ABC" again and still raises PropertyChanged.
						this.value = value.ToUpper();
						OnPropertyChanged("Value");
					}
				}
			}
		}

		/// <summary>
		/// The row ID for the list order.
		/// </summary>
		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		#endregion //Properties

		#region INotifyPropertyChanged Members

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notifies the system that the property has changed, so that the UI is kept up to date.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion  //INotifyPropertyChanged Classes
	}
}
