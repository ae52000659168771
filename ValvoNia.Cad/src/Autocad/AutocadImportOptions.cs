/*
 * Holds the settings for importing an AutoCAD drawing: header block name and header rows, tooling
 * and drilling lists, and numeric and boolean import values. AutocadImportOptions owns one
 * HeaderOptions, which in turn owns a HeaderTable of rows keyed by ID. DrillingOptions and
 * HeaderOptions raise PropertyChanged from their setters so that bound lists and editors can
 * refresh. HeaderTable changes how rows are inserted: a row whose ID is already present takes the
 * old row's place and its Header.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;


namespace ValvoNia.Cad.Autocad
{
	public class AutocadImportOptions
	{
		HeaderOptions _HeaderOptions;
		public HeaderOptions HeaderOptions
		{
			get
			{
				return _HeaderOptions;
			}
			set
			{
				_HeaderOptions = value;
			}
		}


		public SortableBindingList<ToolingOption> Toolings { get; set; } = new SortableBindingList<ToolingOption>();
		public SortableBindingList<DrillingOptions> Drillings { get; set; } = new SortableBindingList<DrillingOptions>();

		bool _WriteCam3D=false;
		public bool WriteCam3D
		{
			get { return _WriteCam3D; }
			set
			{
				if (value != _WriteCam3D)
				{
					_WriteCam3D = value;
				}
			}
		}
		double _NurbsLength=1;
		public double NurbsLength
		{
			get { return _NurbsLength; }
			set
			{
				if (value != _NurbsLength)
				{
					_NurbsLength = value;
				}
			}
		}
		double _Precision = 0.01;
		public double Precision
		{
			get { return _Precision; }
			set
			{
				if (value != _Precision)
				{
					_Precision = value;
				}
			}
		}
		bool _ManageOpenedOutlines=true;
		public bool ManageOpenedOutlines
		{
			get { return _ManageOpenedOutlines; }
			set
			{
				if (_ManageOpenedOutlines != value)
				{
					_ManageOpenedOutlines = value;
				}
			}
		}
		bool _AutoWeb = false;
		public bool AutoWeb
		{
			get { return _AutoWeb; }
			set { _AutoWeb = value; }
		}
		public AutocadImportOptions()
		{
			HeaderOptions = new HeaderOptions();
			Toolings = new SortableBindingList<ToolingOption>();
			Drillings = new SortableBindingList<DrillingOptions>();
			WriteCam3D=false;
			NurbsLength=1;
			Precision = 0.01;
			ManageOpenedOutlines=true;
			AutoWeb=false;
		}
		/// <summary>
		/// Starts from the defaults of the parameterless constructor, then overwrites them.
		/// HeaderOptions is the same object as the source's, so header edits made through the copy
		/// show in the source too. The two lists are new, but they hold the same item references.
		/// </summary>
		public AutocadImportOptions(AutocadImportOptions clone)
			: this()
		{
			this.HeaderOptions = clone.HeaderOptions;
			this.WriteCam3D = clone.WriteCam3D;
			this.Precision = clone.Precision;
			this.ManageOpenedOutlines = clone.ManageOpenedOutlines;
			this.AutoWeb = clone.AutoWeb;
			this.NurbsLength = clone.NurbsLength;
			this.Toolings = new SortableBindingList<ToolingOption>();
			foreach (ToolingOption v in clone.Toolings) {this.Toolings.Add(v);}
			this.Drillings = new SortableBindingList<DrillingOptions>();
			foreach (DrillingOptions v in clone.Drillings) {this.Drillings.Add(v);}
		}
	}
	
	[Serializable]
	public class DrillingOptions : INotifyPropertyChanged
	{

		string layerName;
		public string LayerName
		{
			get { return layerName; }
			set
			{
				if (layerName != value)
				{
					layerName = value;
					OnPropertyChanged("LayerName");
				}
			}
		}

		/// <summary>
		/// Stands in for Color in XML, since Color is ignored there. Setting the value the current
		/// color already packs to raises no event. The Color setter raises only "Color" and this
		/// setter only "ArgbColor", so listeners of one name miss changes made through the other.
		/// </summary>
		public int ArgbColor
		{
			get
			{
				return Color.ToArgb();
			}
			set
			{
				if (value != color.ToArgb())
				{
					color = System.Drawing.Color.FromArgb(value);
					OnPropertyChanged("ArgbColor");
				}
			}
		}

		Color color;
		[XmlIgnore]
		public Color Color { get { return color; } set { color = value; OnPropertyChanged("Color"); } }



		DrillingValue holeOptions;
		/// <summary>
		/// Assigning null puts a fresh DrillingValue(false, false) in place without raising
		/// PropertyChanged, so Target is never null after construction. That fresh value does not
		/// keep the Unit set by the Unite constructor.
		/// </summary>
		public DrillingValue Target
		{
			get { return holeOptions; }
			set
			{
				if (value != null)
				{
					if (value != holeOptions)
					{
						holeOptions = value;
						OnPropertyChanged("Target");
					}
				}
				else
					this.holeOptions = new DrillingValue(false, false);
			}
		}
		public DrillingOptions() { this.holeOptions = new DrillingValue(false, false); }
		public DrillingOptions(Unite unit)
		{
			this.holeOptions = new DrillingValue(false, false);
			this.holeOptions.Unit = unit;
		}

		#region property changed
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
	
	public class HeaderOptions : INotifyPropertyChanged
	{


		string _HeaderBlocName;
		public string HeaderBlocName
		{
			get { return _HeaderBlocName; }
			set { _HeaderBlocName = value; OnPropertyChanged("HeaderBlocName"); }
		}

		HeaderTable _Header;
		public HeaderTable HeaderTable
		{
			get { return _Header; }
			set { _Header = value; OnPropertyChanged("HeaderTable"); }
		}
		public HeaderOptions()
		{
			HeaderTable = new HeaderTable();
			HeaderBlocName = "headerbloc";
		}
		#region prpertychanged
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
	[Serializable]
	public class HeaderTable : SortableBindingList<HeaderValueRow>,ICloneable
	{
		/// <summary>
		/// With AllowNew false, a bound grid cannot add blank rows, so rows enter only through Add
		/// or Insert.
		/// </summary>
		public HeaderTable() : base() { AllowNew = false; }

		/// <summary>
		/// Deep copy: each row is cloned, unlike the option lists in the AutocadImportOptions copy
		/// constructor, and the source's AllowNew setting is carried over.
		/// </summary>
		public HeaderTable(HeaderTable clone) : this()
		{
			this.AllowNew = clone.AllowNew;
			foreach (HeaderValueRow v in clone) { this.Add(v.Clone() as HeaderValueRow); }
		}
		/// <summary>
		/// Example: with rows of IDs 1, 2 and 3, adding a new row with ID 2 removes the old one at
		/// index 1 and inserts the new one at index 1 with the old Header. The requested index is
		/// ignored, and the count stays at three.
		/// </summary>
		protected override void InsertItem(int index, HeaderValueRow item)
		{
			HeaderValueRow r = GetById(item.ID);
			if (r != null)
			{
				int i =this.IndexOf(r);
				// Removing first keeps i valid for the insert that follows, because the list
				// shrinks and then grows back at the same slot.
				this.RemoveAt(i);
				item.Header = r.Header;
				base.InsertItem(i, item);
			}
			else
				base.InsertItem(index, item);
		}
		/// <summary>
		/// Adds only when the ID is absent and keeps an existing row untouched, whereas Add
		/// replaces it.
		/// </summary>
		void Manage(HeaderValueRow o) { if (GetById(o.ID) == null) this.Add(o); }
		/// <summary>
		/// Return de header value for a specific id.
		/// </summary>
		/// <param name="id">the value to find</param>
		/// <returns>the header value</returns>
		public HeaderValueRow GetById(int id)
		{
			// Linear scan that returns the first match in list order, or null when no row has the
			// ID.
			foreach (HeaderValueRow h in this)
			{
				if (h.ID == id) return h;
			}
			return null;
		}
		#region ICloneable
		/// <summary>
		/// Returns a deep copy through the copy constructor, with the rows cloned.
		/// </summary>
		public object Clone() { return new HeaderTable(this); }
		#endregion



	}
}
