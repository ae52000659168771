namespace Jalvavel.Interfaces.Garvevan.Sap {
	using System.Data.Services.Client;
	using System.Data.Services.Common;
	using System.ComponentModel;
	using System.CodeDom.Compiler;
	
	
	/// <summary>
	/// There are no comments for Ope in the schema.
	/// </summary>
	[EntitySet("OpeSet")]
	[DataServiceKey(new string[] {
			"Aufnr",
			"Vornr"})]
	public class Ope : INotifyPropertyChanged {
		
		/// <summary>
		/// Create a new Ope object.
		/// </summary>
		/// <param name="aufnr">Initial value of Aufnr.</param>
		/// <param name="vornr">Initial value of Vornr.</param>
		/// <param name="aufpl">Initial value of Aufpl.</param>
		/// <param name="aplzl">Initial value of Aplzl.</param>
		/// <param name="werks">Initial value of Werks.</param>
		/// <param name="arbpl">Initial value of Arbpl.</param>
		/// <param name="ltxa1">Initial value of Ltxa1.</param>
		/// <param name="fsavd">Initial value of Fsavd.</param>
		/// <param name="fsavz">Initial value of Fsavz.</param>
		/// <param name="fssbd">Initial value of Fssbd.</param>
		/// <param name="fssbz">Initial value of Fssbz.</param>
		/// <param name="fssad">Initial value of Fssad.</param>
		/// <param name="fssaz">Initial value of Fssaz.</param>
		/// <param name="fsedd">Initial value of Fsedd.</param>
		/// <param name="fsedz">Initial value of Fsedz.</param>
		/// <param name="ssavd">Initial value of Ssavd.</param>
		/// <param name="ssavz">Initial value of Ssavz.</param>
		/// <param name="sssbd">Initial value of Sssbd.</param>
		/// <param name="sssbz">Initial value of Sssbz.</param>
		/// <param name="sssad">Initial value of Sssad.</param>
		/// <param name="sssaz">Initial value of Sssaz.</param>
		/// <param name="ssedd">Initial value of Ssedd.</param>
		/// <param name="ssedz">Initial value of Ssedz.</param>
		/// <param name="sttxt">Initial value of Sttxt.</param>
		/// <param name="steus">Initial value of Steus.</param>
		/// <param name="bmsch">Initial value of Bmsch.</param>
		/// <param name="vgw02">Initial value of Vgw02.</param>
		/// <param name="vgw04">Initial value of Vgw04.</param>
		/// <param name="rueck">Initial value of Rueck.</param>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public static Ope CreateOpe(string aufnr, string vornr, string aufpl, string aplzl, string werks, string arbpl, string ltxa1, string fsavd, string fsavz, string fssbd, string fssbz, string fssad, string fssaz, string fsedd, string fsedz, string ssavd, string ssavz, string sssbd, string sssbz, string sssad, string sssaz, string ssedd, string ssedz, string sttxt, string steus, decimal bmsch, decimal vgw02, decimal vgw04, string rueck) {
			Ope ope = new Ope();
			ope.Aufnr = aufnr;
			ope.Vornr = vornr;
			ope.Aufpl = aufpl;
			ope.Aplzl = aplzl;
			ope.Werks = werks;
			ope.Arbpl = arbpl;
			ope.Ltxa1 = ltxa1;
			ope.Fsavd = fsavd;
			ope.Fsavz = fsavz;
			ope.Fssbd = fssbd;
			ope.Fssbz = fssbz;
			ope.Fssad = fssad;
			ope.Fssaz = fssaz;
			ope.Fsedd = fsedd;
			ope.Fsedz = fsedz;
			ope.Ssavd = ssavd;
			ope.Ssavz = ssavz;
			ope.Sssbd = sssbd;
			ope.Sssbz = sssbz;
			ope.Sssad = sssad;
			ope.Sssaz = sssaz;
			ope.Ssedd = ssedd;
			ope.Ssedz = ssedz;
			ope.Sttxt = sttxt;
			ope.Steus = steus;
			ope.Bmsch = bmsch;
			ope.Vgw02 = vgw02;
			ope.Vgw04 = vgw04;
			ope.Rueck = rueck;
			return ope;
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
		/// There are no comments for Property Vornr in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Vornr {
			get {
				return this._Vornr;
			}
			set {
				this._Vornr = value;
				this.OnPropertyChanged("Vornr");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Vornr;
		
		/// <summary>
		/// There are no comments for Property Aufpl in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Aufpl {
			get {
				return this._Aufpl;
			}
			set {
				this._Aufpl = value;
				this.OnPropertyChanged("Aufpl");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Aufpl;
		/// <summary>
		/// There are no comments for Property Aplzl in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Aplzl {
			get {
				return this._Aplzl;
			}
			set {
				this._Aplzl = value;
				this.OnPropertyChanged("Aplzl");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Aplzl;
		/// <summary>
		/// There are no comments for Property Werks in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Werks {
			get {
				return this._Werks;
			}
			set {
				this._Werks = value;
				this.OnPropertyChanged("Werks");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Werks;
		/// <summary>
		/// There are no comments for Property Arbpl in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Arbpl {
			get {
				return this._Arbpl;
			}
			set {
				this._Arbpl = value;
				this.OnPropertyChanged("Arbpl");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Arbpl;
		/// <summary>
		/// There are no comments for Property Ltxa1 in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Ltxa1 {
			get {
				return this._Ltxa1;
			}
			set {
				this._Ltxa1 = value;
				this.OnPropertyChanged("Ltxa1");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Ltxa1;
		/// <summary>
		/// There are no comments for Property Fsavd in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fsavd {
			get {
				return this._Fsavd;
			}
			set {
				this._Fsavd = value;
				this.OnPropertyChanged("Fsavd");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fsavd;
		/// <summary>
		/// There are no comments for Property Fsavz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fsavz {
			get {
				return this._Fsavz;
			}
			set {
				this._Fsavz = value;
				this.OnPropertyChanged("Fsavz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fsavz;
		/// <summary>
		/// There are no comments for Property Fssbd in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fssbd {
			get {
				return this._Fssbd;
			}
			set {
				this._Fssbd = value;
				this.OnPropertyChanged("Fssbd");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fssbd;
		/// <summary>
		/// There are no comments for Property Fssbz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fssbz {
			get {
				return this._Fssbz;
			}
			set {
				this._Fssbz = value;
				this.OnPropertyChanged("Fssbz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fssbz;
		/// <summary>
		/// There are no comments for Property Fssad in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fssad {
			get {
				return this._Fssad;
			}
			set {
				this._Fssad = value;
				this.OnPropertyChanged("Fssad");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fssad;
		/// <summary>
		/// There are no comments for Property Fssaz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fssaz {
			get {
				return this._Fssaz;
			}
			set {
				this._Fssaz = value;
				this.OnPropertyChanged("Fssaz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fssaz;
		/// <summary>
		/// There are no comments for Property Fsedd in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fsedd {
			get {
				return this._Fsedd;
			}
			set {
				this._Fsedd = value;
				this.OnPropertyChanged("Fsedd");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fsedd;
		/// <summary>
		/// There are no comments for Property Fsedz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Fsedz {
			get {
				return this._Fsedz;
			}
			set {
				this._Fsedz = value;
				this.OnPropertyChanged("Fsedz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Fsedz;
		/// <summary>
		/// There are no comments for Property Ssavd in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Ssavd {
			get {
				return this._Ssavd;
			}
			set {
				this._Ssavd = value;
				this.OnPropertyChanged("Ssavd");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Ssavd;
		/// <summary>
		/// There are no comments for Property Ssavz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Ssavz {
			get {
				return this._Ssavz;
			}
			set {
				this._Ssavz = value;
				this.OnPropertyChanged("Ssavz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Ssavz;
		/// <summary>
		/// There are no comments for Property Sssbd in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Sssbd {
			get {
				return this._Sssbd;
			}
			set {
				this._Sssbd = value;
				this.OnPropertyChanged("Sssbd");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Sssbd;
		/// <summary>
		/// There are no comments for Property Sssbz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Sssbz {
			get {
				return this._Sssbz;
			}
			set {
				this._Sssbz = value;
				this.OnPropertyChanged("Sssbz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Sssbz;
		/// <summary>
		/// There are no comments for Property Sssad in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Sssad {
			get {
				return this._Sssad;
			}
			set {
				this._Sssad = value;
				this.OnPropertyChanged("Sssad");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Sssad;
		/// <summary>
		/// There are no comments for Property Sssaz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Sssaz {
			get {
				return this._Sssaz;
			}
			set {
				this._Sssaz = value;
				this.OnPropertyChanged("Sssaz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Sssaz;
		/// <summary>
		/// There are no comments for Property Ssedd in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Ssedd {
			get {
				return this._Ssedd;
			}
			set {
				this._Ssedd = value;
				this.OnPropertyChanged("Ssedd");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Ssedd;
		/// <summary>
		/// There are no comments for Property Ssedz in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Ssedz {
			get {
				return this._Ssedz;
			}
			set {
				this._Ssedz = value;
				this.OnPropertyChanged("Ssedz");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Ssedz;
		/// <summary>
		/// There are no comments for Property Sttxt in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Sttxt {
			get {
				return this._Sttxt;
			}
			set {
				this._Sttxt = value;
				this.OnPropertyChanged("Sttxt");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Sttxt;
		/// <summary>
		/// There are no comments for Property Steus in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Steus {
			get {
				return this._Steus;
			}
			set {
				this._Steus = value;
				this.OnPropertyChanged("Steus");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Steus;
		/// <summary>
		/// There are no comments for Property Bmsch in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public decimal Bmsch {
			get {
				return this._Bmsch;
			}
			set {
				this._Bmsch = value;
				this.OnPropertyChanged("Bmsch");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private decimal _Bmsch;
		/// <summary>
		/// There are no comments for Property Vgw02 in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public decimal Vgw02 {
			get {
				return this._Vgw02;
			}
			set {
				this._Vgw02 = value;
				this.OnPropertyChanged("Vgw02");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private decimal _Vgw02;
		/// <summary>
		/// There are no comments for Property Vgw04 in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public decimal Vgw04 {
			get {
				return this._Vgw04;
			}
			set {
				this._Vgw04 = value;
				this.OnPropertyChanged("Vgw04");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private decimal _Vgw04;
		/// <summary>
		/// There are no comments for Property Rueck in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public string Rueck {
			get {
				return this._Rueck;
			}
			set {
				this._Rueck = value;
				this.OnPropertyChanged("Rueck");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private string _Rueck;
		
		/// <summary>
		/// There are no comments for OpeToOpeCnfNav in the schema.
		/// </summary>
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		public DataServiceCollection<OpeCnf> OpeToOpeCnfNav {
			get {
				return this._OpeToOpeCnfNav;
			}
			set {
				this._OpeToOpeCnfNav = value;
				this.OnPropertyChanged("OpeToOpeCnfNav");
			}
		}
		[GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
		private DataServiceCollection<OpeCnf> _OpeToOpeCnfNav = new DataServiceCollection<OpeCnf>(null, TrackingMode.None);
		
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
	}
}
