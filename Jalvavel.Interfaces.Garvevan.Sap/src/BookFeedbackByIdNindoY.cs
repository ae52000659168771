using System.CodeDom.Compiler;
using System.ComponentModel;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
	/// <summary>
	/// There are no comments for OpeCnf in the schema.
	/// </summary>
	[global::System.Data.Services.Common.EntitySetAttribute("OpeCnfSet")]
	[global::System.Data.Services.Common.DataServiceKeyAttribute(new string[] {
			"Rueck",
			"Rmzhl",
			"Aufnr",
			"Vornr"})]
	public class OpeCnf : INotifyPropertyChanged
	{
		/// <summary>
		/// Create a new OpeCnf object.
		/// </summary>
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public static OpeCnf CreateOpeCnf(string rueck, string stokz, string stzhl, string rmzhl, string ersda, string erzet, string gmein, decimal gmnga, string aueru, string aufpl, string aplzl, string aufnr, string aplfl, string vornr, decimal smeng, string changedTimestamp)
		{
			return new OpeCnf
			{
				Rueck = rueck,
				Stokz = stokz,
				Stzhl = stzhl,
				Rmzhl = rmzhl,
				Ersda = ersda,
				Erzet = erzet,
				Gmein = gmein,
				Gmnga = gmnga,
				Aueru = aueru,
				Aufpl = aufpl,
				Aplzl = aplzl,
				Aufnr = aufnr,
				Aplfl = aplfl,
				Vornr = vornr,
				Smeng = smeng,
				ChangedTimestamp = changedTimestamp
			};
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Rueck;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Rueck
		{
			get
			{
				return this._Rueck;
			}
			set
			{
				this._Rueck = value;
				this.OnPropertyChanged(StringTable.Get(35862));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Stokz;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Stokz
		{
			get
			{
				return this._Stokz;
			}
			set
			{
				this._Stokz = value;
				this.OnPropertyChanged(StringTable.Get(35882));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Stzhl;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Stzhl
		{
			get
			{
				return this._Stzhl;
			}
			set
			{
				this._Stzhl = value;
				this.OnPropertyChanged(StringTable.Get(35876));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Rmzhl;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Rmzhl
		{
			get
			{
				return this._Rmzhl;
			}
			set
			{
				this._Rmzhl = value;
				this.OnPropertyChanged(StringTable.Get(35902));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Ersda;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Ersda
		{
			get
			{
				return this._Ersda;
			}
			set
			{
				this._Ersda = value;
				this.OnPropertyChanged(StringTable.Get(35896));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Erzet;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Erzet
		{
			get
			{
				return this._Erzet;
			}
			set
			{
				this._Erzet = value;
				this.OnPropertyChanged(StringTable.Get(35890));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Gmein;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Gmein
		{
			get
			{
				return this._Gmein;
			}
			set
			{
				this._Gmein = value;
				this.OnPropertyChanged(StringTable.Get(35916));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private decimal _Gmnga;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public decimal Gmnga
		{
			get
			{
				return this._Gmnga;
			}
			set
			{
				this._Gmnga = value;
				this.OnPropertyChanged(StringTable.Get(35910));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Aueru;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Aueru
		{
			get
			{
				return this._Aueru;
			}
			set
			{
				this._Aueru = value;
				this.OnPropertyChanged(StringTable.Get(35904));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Aufpl;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Aufpl
		{
			get
			{
				return this._Aufpl;
			}
			set
			{
				this._Aufpl = value;
				this.OnPropertyChanged(StringTable.Get(35930));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Aplzl;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Aplzl
		{
			get
			{
				return this._Aplzl;
			}
			set
			{
				this._Aplzl = value;
				this.OnPropertyChanged(StringTable.Get(35683));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Aufnr;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Aufnr
		{
			get
			{
				return this._Aufnr;
			}
			set
			{
				this._Aufnr = value;
				this.OnPropertyChanged(StringTable.Get(35707));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Aplfl;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Aplfl
		{
			get
			{
				return this._Aplfl;
			}
			set
			{
				this._Aplfl = value;
				this.OnPropertyChanged(StringTable.Get(35486));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Vornr;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Vornr
		{
			get
			{
				return this._Vornr;
			}
			set
			{
				this._Vornr = value;
				this.OnPropertyChanged(StringTable.Get(38767));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private decimal _Smeng;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public decimal Smeng
		{
			get
			{
				return this._Smeng;
			}
			set
			{
				this._Smeng = value;
				this.OnPropertyChanged(StringTable.Get(38651));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _ChangedTimestamp;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string ChangedTimestamp
		{
			get
			{
				return this._ChangedTimestamp;
			}
			set
			{
				this._ChangedTimestamp = value;
				this.OnPropertyChanged(StringTable.Get(38645));
			}
		}
		#region INotifyPropertyChanged Members
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
		#endregion
	}

	/// <summary>
	/// There are no comments for NestOdp in the schema.
	/// </summary>
	[global::System.Data.Services.Common.EntitySetAttribute("NestOdpSet")]
	[global::System.Data.Services.Common.DataServiceKeyAttribute(new string[] {
			"ZzNestingId",
			"Aufnr"})]
	public class NestOdp : INotifyPropertyChanged
	{
		/// <summary>
		/// Create a new NestOdp object.
		/// </summary>
		/// <param name="zzNestingId">Initial value of ZzNestingId.</param>
		/// <param name="aufnr">Initial value of Aufnr.</param>
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public static NestOdp CreateNestOdp(string zzNestingId, string aufnr, string vornr)
		{
			return new NestOdp
			{
				ZzNestingId = zzNestingId,
				Aufnr = aufnr,
				Vornr = vornr
			};
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _ZzNestingId;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string ZzNestingId
		{
			get
			{
				return this._ZzNestingId;
			}
			set
			{
				this._ZzNestingId = value;
				this.OnPropertyChanged(StringTable.Get(35713));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Aufnr;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Aufnr
		{
			get
			{
				return this._Aufnr;
			}
			set
			{
				this._Aufnr = value;
				this.OnPropertyChanged(StringTable.Get(35733));
			}
		}
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		private string _Vornr;
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public string Vornr
		{
			get
			{
				return this._Vornr;
			}
			set
			{
				this._Vornr = value;
				this.OnPropertyChanged(StringTable.Get(35759));
			}
		}
		#region INotifyPropertyChanged Members
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		public event PropertyChangedEventHandler PropertyChanged;
		
		[GeneratedCode("System.Data.Services.Design", "1.0.0")]
		protected virtual void OnPropertyChanged(string property)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
		#endregion
	}
}
