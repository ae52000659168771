/*
 * Wraps one DataRow of the WSHOLE_PARAMSET table and exposes its columns as untyped properties
 * that read and write the underlying row by column name. WSH_DIS and WSH_NIB convert the stored
 * value to an integer, defaulting to 0. The remaining computed members derive values from other
 * columns: a translated flag label, a tool life split that always adds up to 100, and a drill
 * diameter taken from the description of countersink rows. A row built from a DataTable is a new
 * record and gets default values, while a row built from an existing DataRow keeps its stored
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValvoNia.Cn;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using Core = ValvoNia;

namespace NormeLin.Plm.WsHoleParamset
{
	[System.Diagnostics.DebuggerDisplay("WS_ID={this.WS_ID}, WSH_TYP={this.WSH_TYP}, WSH_OUTIL={this.WSH_OUTIL}, WSH_DIA={this.WSH_DIA}, WSH_COD={this.WSH_COD}")] 
	public class WsHoleParamset_Row : Row, Core.Base.Data.IReadOnlyPropertyObject
	{
	
		public object  WSH_ID
		{
			get {return this["WSH_ID"];}
			set {this["WSH_ID"] = value;}
		}
		
		
		public object  WS_ID
		{
			get {return this["WS_ID"];}
			set {this["WS_ID"] = value;}
		}
		
		
		public object  MAT_ID
		{
			get {return this["MAT_ID"];}
			set {this["MAT_ID"] = value;}
		}
		
		
		public object  WSH_TYP
		{
			get {return this["WSH_TYP"];}
			set {this["WSH_TYP"] = value;}
		}
		
		
		public object  WSH_OUTIL
		{
			get {return this["WSH_OUTIL"];}
			set {this["WSH_OUTIL"] = value;}
		}
		
		
		public object  WSH_MIN
		{
			get {return this["WSH_MIN"];}
			set {this["WSH_MIN"] = value;}
		}
		
		
		public object  WSH_MAX
		{
			get {return this["WSH_MAX"];}
			set {this["WSH_MAX"] = value;}
		}
		
		
		public object  WSH_DIA
		{
			get {return this["WSH_DIA"];}
			set {this["WSH_DIA"] = value;}
		}
		
		
		public object  WSH_COD
		{
			get {return this["WSH_COD"];}
			set {this["WSH_COD"] = value;}
		}
		
		
		public object  WSH_E_MIN
		{
			get {return this["WSH_E_MIN"];}
			set {this["WSH_E_MIN"] = value;}
		}
		
		
		public object  WSH_E_MAX
		{
			get {return this["WSH_E_MAX"];}
			set {this["WSH_E_MAX"] = value;}
		}
		
		
		public object  WSH_DES
		{
			get {return this["WSH_DES"];}
			set {this["WSH_DES"] = value;}
		}
		
		
		public object  WSH_LEN
		{
			get {return this["WSH_LEN"];}
			set {this["WSH_LEN"] = value;}
		}
		
		
		public object  WSH_WID
		{
			get {return this["WSH_WID"];}
			set {this["WSH_WID"] = value;}
		}
		
		
		public object  WSH_VIT
		{
			get {return this["WSH_VIT"];}
			set {this["WSH_VIT"] = value;}
		}
		
		
		public object  WSH_ANG
		{
			get {return this["WSH_ANG"];}
			set {this["WSH_ANG"] = value;}
		}
		
		
		public object  WSH_DEBH
		{
			get {return this["WSH_DEBH"];}
			set {this["WSH_DEBH"] = value;}
		}
		
		
		public object  WSH_FINH
		{
			get {return this["WSH_FINH"];}
			set {this["WSH_FINH"] = value;}
		}
		
		
		public object  WSH_DIS
		{
			// The getter returns an int but the setter stores whatever object it is given.
			get {return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this["WSH_DIS"],0);}
			set {this["WSH_DIS"] = value;}
		}
		
		
		public object  WSH_FLG
		{
			get {return this["WSH_FLG"];}
			set {this["WSH_FLG"] = value;}
		}
		
		public object WSH_FLG_TRAD
		{
			get
			{
				// A flag of null, DBNull or 0 gives an empty label, so no enum conversion is tried
				// for "no flag".
				if (this["WSH_FLG"].IsNullOrDbNull() || this["WSH_FLG"].ToInt32(0) == 0)
				{
					return string.Empty;
				}
				else
				{
					return this["WSH_FLG"].ToEnumType<ToolProperty>().GetFlagTrad();
				}
			}
		}

		public object  WSH_NIB
		{
			get {return ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(this["WSH_NIB"],0);}
			set {this["WSH_NIB"] = value;}
		}
		
		
		public object  WSH_ANG_LIST
		{
			get {return this["WSH_ANG_LIST"];}
			set {this["WSH_ANG_LIST"] = value;}
		}
		
		
		public object  WSH_LIFE
		{
			get {return this["WSH_LIFE"];}
			set {this["WSH_LIFE"] = value;}
		}
		
		
		public object  WSH_THD
		{
			get {return this["WSH_THD"];}
			set {this["WSH_THD"] = value;}
		}
		
		
		public object  WSH_THL
		{
			get {return this["WSH_THL"];}
			set {this["WSH_THL"] = value;}
		}
		
		
		public object  WSH_TOOL_LEN
		{
			get {return this["WSH_TOOL_LEN"];}
			set {this["WSH_TOOL_LEN"] = value;}
		}

		/// <summary>
		/// The four life members always add up to WSH_LIFE_TOT: a life of 30 gives left 30, used 70
		/// and unknown 0, and a null life gives 0, 0 and 100.
		/// </summary>
		public int WSH_LIFE_TOT => 100;

		public int WSH_LIFE_LEFT => this["WSH_LIFE"].IsNullOrDbNull()?0: this["WSH_LIFE"].ToInt32(0);

		public int WSH_LIFE_USED => this["WSH_LIFE"].IsNullOrDbNull() ? 0 : 100 - this["WSH_LIFE"].ToInt32(0);

		public int WSH_LIFE_UKNW => this["WSH_LIFE"].IsNullOrDbNull() ? 100 : 0;


		/// <summary>
		/// For a countersinking, the diameter of the drill is parsed from the description.
		/// </summary>
		public double DrillDiameterForCountersink
		{
			get
			{
				// Applies only when WSH_TYP is 4 and the description is longer than six characters
				// and contains a dash, and it returns 0 in every other case.
				if (this.WSH_TYP.ToInt32(0) == 4 && this.WSH_DES != DBNull.Value && !string.IsNullOrEmpty(this.WSH_DES.ToString()) && this.WSH_DES.ToString().Length > 6 && this.WSH_DES.ToString().Contains("-"))
				{
					try
					{
						string diameter = WSH_DES.ToString();

						// Takes the text after the first dash, then the text before the first "M",
						// so a description such as "CSK 90-6.5M" gives "6.5".
						diameter = diameter.Substring (diameter.IndexOf ("-")+1);
						diameter = diameter.Left (diameter.IndexOf ("M"));
						double val=0;
						if (double.TryParse(diameter, out val))
						{
							val = diameter.ToDouble(0);
							return val;
						}
					}
					catch
					{

					}
				}
				// Zero means no diameter could be found, either because the row is not a
				// countersink or because the description did not parse, and any exception in the
				// parse is swallowed by the empty catch.
				return 0;
			}
		}

		// Template constructors. Do not remove.
		public WsHoleParamset_Row(DataRow dtRow) : base(dtRow) {}
		
		/// <summary>
		/// Used for new records, so defaults are applied here, while the DataRow constructor leaves
		/// existing values untouched.
		/// </summary>
		public WsHoleParamset_Row(DataTable dt) : base(dt)
		{
			this.SetDefaultValue();
		}
		/// <summary>
		/// Ids, type and status start at 0, both dates start as DBNull, and both the creating and
		/// the modifying user are set to the current user.
		/// </summary>
		public override void SetDefaultValue()
		{
			this["WSH_ID"] = 0;
			this["WSH_DATEC"] = DBNull.Value;
			this["WS_ID"] = 0;
			this["WSH_USERC"] = CurrentUser.ID;
			this["WSH_USERM"] = CurrentUser.ID;
			this["WSH_IDC"] = 0;
			this["WSH_IDM"] = 0;
			this["WSH_STATUE"] = 0;
			this["WSH_DATEM"] = DBNull.Value;
			this["MAT_ID"] = 0;
			this["WSH_TYP"] = 0;
		}

		public bool IsReadOnlyProperty(string PropertyName)
		{
			// Uses exact, case-sensitive name matching, so only these two property names are
			// reported as read-only.
			if (new List<string>() { "WSH_STATUE", "WSH_TOOL_LEN" }.Contains(PropertyName))
			{
				return true;
			}
			return false;
		}

		public bool CanDeleteObject()
		{
			return true;
		}
	}
}
