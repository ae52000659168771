namespace Jalvavel.Interfaces.Garvevan.Sap {
	using System.Data.Services.Client;
	using System.Data.Services.Common;
	using System;
	using System.ComponentModel;
	using System.CodeDom.Compiler;
	
	
	/// <summary>
	/// There are no comments for Char in the schema.
	/// </summary>
	[EntitySet("CharSet")]
	[DataServiceKey(new string[] {
			"Aufnr",
			"Posnr",
			"SymbolId"})]
	[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
	public class Char : INotifyPropertyChanged {
		
		/// <summary>
		/// Create a new Char object.
		/// </summary>
		/// <param name="aufnr">Initial value of Aufnr.</param>
		/// <param name="posnr">Initial value of Posnr.</param>
		/// <param name="symbolId">Initial value of SymbolId.</param>
		/// <param name="matnr">Initial value of Matnr.</param>
		/// <param name="dimen">Initial value of Dimen.</param>
		/// <param name="atfor">Initial value of Atfor.</param>
		/// <param name="atnam">Initial value of Atnam.</param>
		/// <param name="atbez">Initial value of Atbez.</param>
		/// <param name="atwrt">Initial value of Atwrt.</param>
		/// <param name="atflv">Initial value of Atflv.</param>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public static Char CreateChar(string aufnr, string posnr, string symbolId, string matnr, string dimen, string atfor, string atnam, string atbez, string atwrt, double atflv) {
			Char char_ = new Char();
			char_.Aufnr = aufnr;
			char_.Posnr = posnr;
			char_.SymbolId = symbolId;
			char_.Matnr = matnr;
			char_.Dimen = dimen;
			char_.Atfor = atfor;
			char_.Atnam = atnam;
			char_.Atbez = atbez;
			char_.Atwrt = atwrt;
			char_.Atflv = atflv;
			return char_;
		}
		/// <summary>
		/// There are no comments for Property Aufnr in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Aufnr {
			get {
				return this._Aufnr;
			}
			set {
				this._Aufnr = value;
				this.OnPropertyChanged("Aufnr");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Aufnr;
		/// <summary>
		/// There are no comments for Property Posnr in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Posnr {
			get {
				return this._Posnr;
			}
			set {
				this._Posnr = value;
				this.OnPropertyChanged("Posnr");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Posnr;
		
		/// <summary>
		/// There are no comments for Property SymbolId in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string SymbolId {
			get {
				return this._SymbolId;
			}
			set {
				this._SymbolId = value;
				this.OnPropertyChanged("SymbolId");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _SymbolId;
		/// <summary>
		/// There are no comments for Property Matnr in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Matnr {
			get {
				return this._Matnr;
			}
			set {
				this._Matnr = value;
				this.OnPropertyChanged("Matnr");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Matnr;
		/// <summary>
		/// There are no comments for Property Dimen in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Dimen {
			get {
				return this._Dimen;
			}
			set {
				this._Dimen = value;
				this.OnPropertyChanged("Dimen");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Dimen;
		/// <summary>
		/// There are no comments for Property Atfor in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Atfor {
			get {
				return this._Atfor;
			}
			set {
				this._Atfor = value;
				this.OnPropertyChanged("Atfor");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Atfor;
		/// <summary>
		/// There are no comments for Property Atnam in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Atnam {
			get {
				return this._Atnam;
			}
			set {
				this._Atnam = value;
				this.OnPropertyChanged("Atnam");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Atnam;
		/// <summary>
		/// There are no comments for Property Atbez in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Atbez {
			get {
				return this._Atbez;
			}
			set {
				this._Atbez = value;
				this.OnPropertyChanged("Atbez");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Atbez;
		/// <summary>
		/// There are no comments for Property Atwrt in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Atwrt {
			get {
				return this._Atwrt;
			}
			set {
				this._Atwrt = value;
				this.OnPropertyChanged("Atwrt");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Atwrt;
		/// <summary>
		/// There are no comments for Property Atflv in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public double Atflv {
			get {
				return this._Atflv;
			}
			set {
				this._Atflv = value;
				this.OnPropertyChanged("Atflv");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private double _Atflv;
		
		#region INotifyPropertyChanged Members
		
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="property">The property that was set.</param>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		protected virtual void OnPropertyChanged(string property) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
		#endregion
		
		/// <summary>
		/// StringValue
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string StringValue
		{
		    get { return Atwrt; }
		}
		/// <summary>
		/// DoubleValue
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public double DoublelValue
		{
		    get { return Atflv; }
		}

        /// <summary>
        /// DebuggerDisplay
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string DebuggerDisplay
        {
            get { return (Atfor == "ALPHA" ? Atnam + "[" + Atwrt + "]" : string.Format("{0}[{1}]", Atnam, Atflv)); }
        }
            		
    }
}
