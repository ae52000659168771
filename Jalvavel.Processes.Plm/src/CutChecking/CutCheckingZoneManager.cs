/*
 * Decides whether a cut length is allowed by checking it against forbidden length zones whose
 * limits are spreadsheet expressions. The constructor creates named variables (cut length, profile
 * height, a hole position and four free values) and registers each name and alias as a defined
 * name in a SmartXLS workbook. GetZoneResult collects the Min/Max of every general zone plus the
 * hole zones and optionally merges them, and CheckCutValue tests a length or a length range
 * against that set. GetOptions and SetOptions turn the zone definitions, saved variables and
 * per-drilling-type hole zones into a Config.CuttingZones object and back. Edits outside
 * SetOptions raise OptionsChanged, and a variable change writes the workbook and recomputes the
 * general zones.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using SmartXLS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Jalvavel.Processes.Plm.CutChecking
{
	public class CutCheckingZoneManager : INotifyPropertyChanged
	{
		public const int MinColumnValue = 1000;
		public const int MaxColumnValue = 1001;

		#region Fields

		private CutCheckingZoneDefList _zoneDefList;
		private CutCheckingVarList _varList;
		private WorkBook _workBook;
		/// <summary>
		/// Shared by GetNewZone and GetNewDrillingZone and never reset, so every zone built by one
		/// manager gets a distinct number; the default hole zone made in the constructor takes 1.
		/// </summary>
		private int _definedNameCounter;
		/// <summary>
		/// Set only while SetOptions rebuilds the state, so the change handlers skip OptionsChanged
		/// during a load.
		/// </summary>
		private bool m_SuspendPropertyChanged;
		private CutCheckingZoneDef holeZoneDef;
		private BindingList<Core.Base.TradCombos.DrillingTypeValue> m_HoleType = new BindingList<ValvoNia.Base.TradCombos.DrillingTypeValue>();

		private BindingList<CutCheckingZoneDefHoleType> m_HoleTypeZoneDef;
		private BindingList<CutCheckingHole> holeList;
		private bool useHoleList;
		/// <summary>
		/// Holds the HX_TEST value saved when UseHoleList is switched on, and restores it when the
		/// mode is switched off.
		/// </summary>
		private double varTempForH;

		#endregion Fields

		#region Ctor

		public CutCheckingZoneManager()
		{
			// the zones
			this._zoneDefList = new CutCheckingZoneDefList(this);
			this._zoneDefList.ListChanged += this.ZoneDefList_ListChanged;

			this.m_HoleType.ListChanged += this.M_HoleType_ListChanged;

			// The default hole zone is used for every listed drilling type that has no zone of its
			// own.
			this.holeZoneDef = this.GetNewZone();
			this.holeZoneDef.PropertyChanged += this.HoleZoneDef_PropertyChanged;

			this.m_HoleTypeZoneDef = new BindingList<CutCheckingZoneDefHoleType>();
			this.m_HoleTypeZoneDef.ListChanged += this.M_HoleTypeZoneDef_ListChanged;
			this.m_HoleTypeZoneDef.AllowRemove = true;
			this.m_HoleTypeZoneDef.AllowEdit = true;

			this.holeList = new BindingList<CutCheckingHole>();

			// variables
			this._varList = new CutCheckingVarList();
			this._varList.Add(new CutCheckingVar("CUTTINGLENGTH", false, new string[] { "_LCUTTING", "_CUTTINGLENGTH", "toP1" }));
			this._varList.Add(new CutCheckingVar("PROFILEHEIGHT", false, new string[] { "TUBEHEIGHT", "PROFILEHEIGHT", "toP2" }));
			this._varList.Add(new CutCheckingVar("HX_TEST", false));
			this._varList.Add(new CutCheckingVar("VAR1", true));
			this._varList.Add(new CutCheckingVar("VAR2", true));
			this._varList.Add(new CutCheckingVar("VAR3", true));
			this._varList.Add(new CutCheckingVar("VAR4", true));

			this._workBook = new WorkBook();
			foreach (var v in this._varList)
			{
				string cell;

				// Each alias is bound to the same cell as the main name, so an expression using
				// "_LCUTTING" or "toP1" reads the same value as "CUTTINGLENGTH".
				cell = this._varList.GetCell(v);
				this._workBook.setDefinedName(v.Name, cell);

				if (v.Alias != null)
					foreach (var s in v.Alias)
						this._workBook.setDefinedName(s, cell);

				this._workBook.setNumber(v.Name, v.Value);
				// Subscribed after the initial setNumber, so seeding the workbook here raises no
				// change handling.
				v.PropertyChanged += this.Var_PropertyChanged;
			}
		}

		#endregion Ctor

		#region Methods

		/// <summary>
		/// Calcola il range complessivo di tutte le zone specificate e di tutti gli elementi in lista
		/// </summary>
		/// <param name="mergeZone"> Se a true, fonde le zone sovrapposte </param>
		/// <returns></returns>
		public CutCheckingZoneResult[] GetZoneResult(bool mergeZone = true)
		{
			List<CutCheckingZoneResult> result = new List<CutCheckingZoneResult>();

			foreach (var e in this._zoneDefList)
			{
				try
				{
					// A zone whose result cannot be built is logged and left out rather than
					// stopping the whole calculation.
					result.Add(new CutCheckingZoneResult(e.Min, e.Max));
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex);
				}
			}

			// Hole zones count only when at least one drilling type is configured.
			if (m_HoleType.Count > 0)
			{
				if (this.useHoleList)
				{
					foreach (CutCheckingHole chole in holeList)
					{
						// Holes whose type is not in HoleType get null and add no zone.
						CutCheckingZoneDef zoneDef = getHoleZoneDef(chole.HoleType);

						if (zoneDef != null)
						{
							// The flag is restored in finally, so it is set again even when the
							// update throws.
							zoneDef.RaisePropertyChanged = false;
							try
							{
								// Moves HX_TEST to this hole's X; in hole list mode
								// Var_PropertyChanged then only writes the workbook and returns
								// early, and the zone is recomputed on the next line.
								SetValue(chole.X, "HX_TEST");
								zoneDef.UpdateValues();
							}
							finally
							{
								zoneDef.RaisePropertyChanged = true;
							}

							try
							{
								result.Add(new CutCheckingZoneResult(zoneDef.Min, zoneDef.Max));
							}
							catch (Exception ex)
							{
								Log.WriteLog(ex);
							}
						}
					}
				}
				else
				{
					// Without a hole list there is a single hole zone, computed from the current
					// HX_TEST value.
					holeZoneDef.UpdateValues();

					try
					{
						result.Add(new CutCheckingZoneResult(holeZoneDef.Min, holeZoneDef.Max));
					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
					}
				}
			}

			if (mergeZone)
			{
				// The merge is given a tolerance of 0.01.
				return CutCheckingZoneResult.MergeZones(result.ToArray(), 0.01);
			}
			else
			{
				return result.ToArray();
			}
		}

		/// <summary>
		/// Verifica se la lunghezza indicata è all'interno di una zona ammessa e diversa da 0
		/// </summary>
		/// <param name="value"> La lunghezza di taglio </param>
		/// <param name="thickness"><para> Se maggiore di 0, RANGE = (profileHeight / 2) </para>
		/// <para> Tenendo conto di questo fattore, verifica se il taglio è corretto </para>
		/// <para> Esempio:</para>
		/// <para> Il profilo ha altezza di 200 mm </para>
		/// <para> la zona di taglio contiene 1200 mm, escluso 0 e punti contigui </para>
		/// <para> il taglio è di 1100 mm </para>
		/// <para> l'effettivo vale 1300 mm, perché overlappa in profondità la zona non ammessa </para>
		/// </param>
		/// <returns> Vero se il taglio è fuori da tutte le zone calcolate; eccezione se lo spessore non è valido</returns>
		public bool CheckCutValue(double value, double thickness = 0.0)
		{
			// The zones are computed again on every call, from the current variable values.
			CutCheckingZoneResult[] zoneResult = GetZoneResult();

			//Verifica ingressi invalidi
			if (thickness < 0)
				throw new ArgumentOutOfRangeException("Spessore profilo non valido");

			// With a thickness the cut is tested as a range centred on the length: value 1100 with
			// thickness 200 checks 1000 to 1200, so a forbidden zone reaching 1150 rejects a cut
			// whose own point lies outside it.
			if (thickness > 0)
			{
				//Il taglio a lunghezza è all'interno di una zona proibita e range diverso da 0?
				double halfHeight = (Double)thickness / 2;
				return !(CutCheckingZoneResult.IsInside(zoneResult, new CutCheckingZoneResult(value - halfHeight, value + halfHeight)));
			}

			// Returns true when the length is not inside any zone.
			return !(CutCheckingZoneResult.IsInside(zoneResult, value));
		}

		public CutCheckingZoneDef GetNewZone()
		{
			this._definedNameCounter++;
			return new CutCheckingZoneDef(this, this._definedNameCounter);
		}

		public CutCheckingZoneDefHoleType GetNewDrillingZone(ValvoNia.Base.TradCombos.DrillingTypeValue holeType)
		{
			this._definedNameCounter++;
			return new CutCheckingZoneDefHoleType(this, this._definedNameCounter, holeType);
		}

		public Config.CuttingZones GetOptions()
		{
			Config.CuttingZone z;
			Config.CuttingZones options = new Config.CuttingZones();
			options.ZoneList = new List<Config.CuttingZone>();
			foreach (var zone in this.ZoneDefList)
			{
				z = new Config.CuttingZone();
				z.Min = zone.MinDef;
				z.Max = zone.MaxDef;
				options.ZoneList.Add(z);
			}

			options.VarList = new List<Config.CuttingZoneVar>();
			foreach (var var in this._varList)
			{
				// Only variables whose SaveValue is set are written out.
				if (var.SaveValue)
				{
					Config.CuttingZoneVar v = new Config.CuttingZoneVar();
					v.Name = var.Name;
					v.Value = var.Value;
					options.VarList.Add(v);
				}
			}

			options.HoleZones = new Config.CuttingZoneHole();
			options.HoleZones.DefaultZone = new Config.CuttingZone();
			options.HoleZones.DefaultZone.Min = this.holeZoneDef.MinDef;
			options.HoleZones.DefaultZone.Max = this.holeZoneDef.MaxDef;

			options.HoleZones.Types = new List<Config.CuttingZoneHoleType>();
			// Each drilling type takes the first zone definition of the same type; a type without
			// one keeps whatever Zone the new Config.CuttingZoneHoleType starts with.
			foreach (var htype in this.HoleType)
			{
				Config.CuttingZoneHoleType t = new Config.CuttingZoneHoleType();
				t.DrillingType = htype;
				foreach (var zone in this.HoleTypeZoneDef)
				{
					if (zone.HoleType == htype)
					{
						t.Zone = new Config.CuttingZone();
						t.Zone.Min = zone.MinDef;
						t.Zone.Max = zone.MaxDef;
						break;
					}
				}

				options.HoleZones.Types.Add(t);
			}
			return options;
		}

		public void SetOptions(Config.CuttingZones options)
		{
			this.m_SuspendPropertyChanged = true;
			try
			{
				// Clearing the lists raises Reset notifications; ZoneDefList_ListChanged ignores
				// Reset anyway, and the suspend flag keeps the other handlers quiet.
				this.ZoneDefList.Clear();
				this.m_HoleType.Clear();
				this.m_HoleTypeZoneDef.Clear();
				this.holeZoneDef.MinDef = String.Empty;
				this.holeZoneDef.MaxDef = String.Empty;
				if (options != null)
				{
					if (options.ZoneList != null)
					{
						foreach (var zone in options.ZoneList)
						{
							var z = this.ZoneDefList.AddNew();
							z.MinDef = zone.Min;
							z.MaxDef = zone.Max;
						}
					}

					if (options.VarList != null)
					{
						foreach (var var in options.VarList)
						{
							// Variables whose names the manager does not know are skipped.
							if (this._varList.Contains(var.Name))
							{
								// Setting a value still runs Var_PropertyChanged, which writes the
								// workbook, recomputes the zones and raises PropertyChanged; only
								// OptionsChanged is held back.
								this._varList[var.Name].Value = var.Value;
							}
						}
					}

					if (options.HoleZones == null)
						options.HoleZones = new Config.CuttingZoneHole();

					if (options.HoleZones != null)
					{
						if (options.HoleZones.DefaultZone != null)
						{
							this.holeZoneDef.MinDef = options.HoleZones.DefaultZone.Min;
							this.holeZoneDef.MaxDef = options.HoleZones.DefaultZone.Max;
						}
						if (options.HoleZones.Types != null)
						{
							foreach (var htype in options.HoleZones.Types)
							{
								// A type is added even without a zone of its own; such a type then
								// uses the default hole zone.
								this.m_HoleType.Add(htype.DrillingType);

								if (htype.Zone != null)
								{
									CutCheckingZoneDefHoleType item = this.GetNewDrillingZone(htype.DrillingType);
									item.MaxDef = htype.Zone.Max;
									item.MinDef = htype.Zone.Min;
									this.m_HoleTypeZoneDef.Add(item);
								}
							}
						}
					}
				}
			}
			finally
			{
				this.m_SuspendPropertyChanged = false;
			}
		}

		/// <summary>
		/// Only the general zones are recomputed here; hole zones are recomputed inside
		/// GetZoneResult.
		/// </summary>
		public void UpdateValues()
		{
			if (this.ZoneDefList != null)
			{
				foreach (var def in this.ZoneDefList)
					def.UpdateValues();
			}
		}

		public static CutCheckingZoneManager GetForPart(Profile_Category profileCategory)
		{
			// The company-wide settings are deserialized on every call; the profile category's own
			// configuration is used first, then the Default one, and null is returned when neither
			// exists.
			Config.CuttingZoneOptions allOptions = Config.CuttingZoneOptions.Deserialize(CurrentCompany.CuttingZoneOptions);
			Config.CuttingZones options = allOptions.FindConfig(profileCategory);
			if (options == null)
				options = allOptions.FindConfig(Profile_Category.Default);

			if (options != null)
			{
				CutCheckingZoneManager manager = new CutCheckingZoneManager();
				manager.SetOptions(options);
				return manager;
			}
			return null;
		}

		/// <summary>
		/// Every caller passes the variable name explicitly; the name must be a known variable.
		/// </summary>
		private double GetValue([CallerMemberName] string name = null)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			return this._varList[name].Value;
		}

		private void SetValue(double value, [CallerMemberName] string name = null)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			this._varList[name].Value = value;
		}

		#endregion Methods

		#region Events

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void OnOptionsChanged()
		{
			if (this.OptionsChanged != null)
				this.OptionsChanged.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Returns the zone specific to the type, else the default hole zone when the type is
		/// listed, else null when the type is not in HoleType.
		/// </summary>
		private CutCheckingZoneDef getHoleZoneDef(Core.Base.TradCombos.DrillingTypeValue holeType)
		{
			if (this.m_HoleType.Contains(holeType))
			{
				foreach (var item in this.m_HoleTypeZoneDef)
				{
					if (item.HoleType == holeType)
						return item;
				}
				return this.holeZoneDef;
			}
			return null;
		}

		/// <summary>
		/// Every kind of change, Reset included, counts as an options change here.
		/// </summary>
		private void M_HoleType_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (!m_SuspendPropertyChanged)
			{
				OnOptionsChanged();
			}
		}

		private void ZoneDefList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (!m_SuspendPropertyChanged)
			{
				// Only adding or removing a zone, or editing MinDef or MaxDef, changes the saved
				// options; other item changes and Reset raise nothing.
				if (e.ListChangedType == ListChangedType.ItemAdded ||
					e.ListChangedType == ListChangedType.ItemDeleted)
				{
					OnOptionsChanged();
				}
				else if (e.ListChangedType == ListChangedType.ItemChanged)
				{
					if (e.PropertyDescriptor.Name == "MinDef" ||
						e.PropertyDescriptor.Name == "MaxDef")
						OnOptionsChanged();
				}
			}
		}

		private void M_HoleTypeZoneDef_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (!m_SuspendPropertyChanged)
			{
				if (e.ListChangedType == ListChangedType.ItemAdded ||
					e.ListChangedType == ListChangedType.ItemDeleted)
				{
					OnOptionsChanged();
				}
				else if (e.ListChangedType == ListChangedType.ItemChanged)
				{
					if (e.PropertyDescriptor.Name == "MinDef" ||
						e.PropertyDescriptor.Name == "MaxDef")
						OnOptionsChanged();
				}
			}

		}

		private void HoleZoneDef_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!m_SuspendPropertyChanged)
			{
				OnOptionsChanged();
			}
		}

		private void Var_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Keeps the workbook cell for the variable equal to its value, which is what the zone
			// expressions read.
			CutCheckingVar tvar = sender as CutCheckingVar;
			if (tvar != null)
			{
				if (e.PropertyName == "Value")
				{
					this._workBook.setNumber(tvar.Name, tvar.Value);

					// In hole list mode GetZoneResult sets HX_TEST once per hole, so recomputing
					// all zones and raising events each time is skipped.
					if (this.useHoleList && sender == this._varList["HX_TEST"])
						return;

					this.UpdateValues();
					// The event carries the variable name, such as "CUTTINGLENGTH", and not the
					// property name PartLength.
					OnPropertyChanged(tvar.Name);
					if (tvar.SaveValue)
					{
						if (!m_SuspendPropertyChanged)
						{
							OnOptionsChanged();
						}
					}
				}
			}
		}

		#endregion Events

		#region Properties

		public WorkBook WorkBook { get { return this._workBook; } }
		public double PartLength { get { return GetValue("CUTTINGLENGTH"); } set { SetValue(value, "CUTTINGLENGTH"); } }
		public double ProfileHeight { get { return GetValue("PROFILEHEIGHT"); } set { SetValue(value, "PROFILEHEIGHT"); } }

		public double Var1 { get { return GetValue("VAR1"); } set { SetValue(value, "VAR1"); } }
		public double Var2 { get { return GetValue("VAR2"); } set { SetValue(value, "VAR2"); } }
		public double Var3 { get { return GetValue("VAR3"); } set { SetValue(value, "VAR3"); } }
		public double Var4 { get { return GetValue("VAR4"); } set { SetValue(value, "VAR4"); } }

		/// <summary>
		/// HX_TEST belongs to GetZoneResult while the hole list is in use, so it cannot be set from
		/// outside in that mode.
		/// </summary>
		public double HxTest { get { return GetValue("HX_TEST"); } set { if (this.UseHoleList) throw new InvalidOperationException(); else SetValue(value, "HX_TEST"); } }
		public CutCheckingZoneDefList ZoneDefList
		{
			get
			{
				return this._zoneDefList;
			}
		}

		public BindingList<Core.Base.TradCombos.DrillingTypeValue> HoleType
		{
			get
			{
				return this.m_HoleType;
			}
		}

		public CutCheckingZoneDef HoleZoneDef
		{
			get
			{
				return this.holeZoneDef;
			}
		}

		public BindingList<CutCheckingZoneDefHoleType> HoleTypeZoneDef
		{
			get
			{
				return this.m_HoleTypeZoneDef;
			}
		}

		public BindingList<CutCheckingHole> HoleList
		{
			get
			{
				return this.holeList;
			}
		}

		public bool UseHoleList
		{
			get { return this.useHoleList; }
			set
			{
				if (this.useHoleList != value)
				{
					this.useHoleList = value;
					if (this.useHoleList)
					{
						this.varTempForH = this.HxTest;
					}
					else
					{
						// useHoleList is already false here, so the HxTest setter accepts the
						// value.
						this.HxTest = this.varTempForH;
					}
					OnPropertyChanged("UseHoleList");
				}
			}
		}
		#endregion Properties

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised when a change affects what GetOptions would return, but not while SetOptions
		/// runs.
		/// </summary>
		public event EventHandler OptionsChanged;

		#endregion Events
	}
}
