/*
 * Wraps one package data row, whose properties mostly read and write columns through the row
 * indexer. The dimension and weight-limit properties instead take their values from a linked
 * package-type row when PKG_TYP_ID resolves to one in the owning Package_Table. Changing the type,
 * net weight or tare recomputes gross weight inside NotifyPropertyChanged, which then runs Check
 * to rebuild the PKG_CHK status flags. Check compares the package's sides with each detail line,
 * taken from the caller, the PackageDetTableRequired event or PackageEltMgr, and compares net
 * weight with the type and client limits. Workshop name and type are looked up from the table's
 * WsTable and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageType;
using NormeLin.Plm.Ship.ShippingFreeProduct;

namespace NormeLin.Plm.Ship.Package
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
	[System.Diagnostics.DebuggerDisplay("PKG_ID={this.PKG_ID}, PKG_NUM={this.PKG_NUM}")]
	public partial class Package_Row : NormeLin.Row, NormeLin.Plm.Ship.Commons.IWeightCheckable, global::ValvoNia.Base.Data.IReadOnlyPropertyObject, NormeLin.SOLVEVAN_LateLoading
	{
		/// <summary>
		/// Backing fields for DWG_LIV and ASS_LIV; they are kept in memory only and not in a row
		/// column.
		/// </summary>
		private object _dwgLiv;
		private object _assLiv;
		/// <summary>
		/// Cached package-type row, refreshed by LoadPackageType each time a dimension, tare or
		/// max-weight getter runs; null when the row has no usable type.
		/// </summary>
		private PackageType_Row _packageType;
		/// <summary>
		/// Caches for WS_NAM and WS_TYP; null means the lookup has not run or found no single
		/// workshop row, so it is retried on the next read.
		/// </summary>
		private object _wsName;
		private object _wsType;
		/// <summary>
		/// Measured weight kept only in this field; setting it through PKG_REAL_WGT derives the
		/// tare.
		/// </summary>
		private double _realWeight;

		/// <summary>
		/// Lets the owner hand detail lines to Check so that they need not be loaded through
		/// PackageEltMgr.
		/// </summary>
		public event global::NormeLin.Plm.Ship.Package.Package_Row.PackageDetTableRequiredEventHandler PackageDetTableRequired;  // event
		
		public object PKG_CMP
		{
			get { return this["PKG_CMP"]; }
			set { this["PKG_CMP"] = value; }
		}


		public object PKG_ID
		{
			get { return this["PKG_ID"]; }
			set { this["PKG_ID"] = value; }
		}


		public object PKG_NAM
		{
			get { return this["PKG_NAM"]; }
			set { this["PKG_NAM"] = value; }
		}


		public object PKG_TYP_ID
		{
			get { return this["PKG_TYP_ID"]; }
			set { this["PKG_TYP_ID"] = value; }
		}


		/// <summary>
		/// Returns 0 for null or DBNull; the setter writes the int into the same column as
		/// PKG_TYP_ID.
		/// </summary>
		public int PKG_TYP_ID_Int
		{
			get
			{
				if (this["PKG_TYP_ID"] != null && this["PKG_TYP_ID"] != System.DBNull.Value)
				{
					return global::System.Convert.ToInt32(this["PKG_TYP_ID"]);
				}
				return 0;
			}
			set { this["PKG_TYP_ID"] = value; }
		}


		public object COM_ID
		{
			get { return this["COM_ID"]; }
			set { this["COM_ID"] = value; }
		}


		public object COM_NAM
		{
			get { return this["COM_NAM"]; }
			set { this["COM_NAM"] = value; }
		}


		public object PKG_NUM
		{
			get { return this["PKG_NUM"]; }
			set { this["PKG_NUM"] = value; }
		}


		public object PKG_GRP
		{
			get { return this["PKG_GRP"]; }
			set { this["PKG_GRP"] = value; }
		}


		public object PKG_DES
		{
			get { return this["PKG_DES"]; }
			set { this["PKG_DES"] = value; }
		}


		public object PKG_STA
		{
			get { return this["PKG_STA"]; }
			set { this["PKG_STA"] = value; }
		}


		/// <summary>
		/// Returns 0 for null or DBNull, so an unset status reads the same as status 0, which Check
		/// and the Is... methods test against.
		/// </summary>
		public int PKG_STA_Int
		{
			get
			{
				if (this["PKG_STA"] != null && this["PKG_STA"] != System.DBNull.Value)
				{
					return global::System.Convert.ToInt32(this["PKG_STA"]);
				}
				return 0;
			}
			set { this["PKG_STA"] = value; }
		}


		public global::ValvoNia.Base.Enums.PackageStatus PackageStatus
		{
			get
			{
				// Falls back to Pending both when the row has no PKG_STA property and, through the
				// ToEnumType fallback, when the value does not convert.
				return ((ContainProperty("PKG_STA"))) ? this.PKG_STA.ToEnumType(PackageStatus.Pending) : PackageStatus.Pending;
			}
		}  // PackageStatus


		public object SHP_CAT_ID
		{
			get { return this["SHP_CAT_ID"]; }
			set { this["SHP_CAT_ID"] = value; }
		}


		public object PKG_NET_WGT
		{
			get { return this["PKG_NET_WGT"]; }
			set { this["PKG_NET_WGT"] = value; }
		}


		public object PKG_GRS_WGT
		{
			get { return this["PKG_GRS_WGT"]; }
			set { this["PKG_GRS_WGT"] = value; }
		}


		public double PKG_REAL_WGT
		{
			get { return this._realWeight; }
			set
			{
				this._realWeight = value;
				// Tare is the real weight less the net weight: real 120 with net 100 stores a tare
				// of 20, and a net of null or one that does not convert counts as 0.
				this.PKG_TAR_WGT = (value - this.PKG_NET_WGT.ToDouble(0));
			}
		}


		public object PKG_NET_LEN
		{
			get
			{
				// Refreshes the type cache first so a changed PKG_TYP_ID is seen; when a type is
				// found, its length wins over this row's own column.
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					result = this._packageType.PKG_NET_LEN;
				}
				else
				{
					result = this["PKG_NET_LEN"];
				}
				return result;
			}
			set
			{
				// The value is dropped while a type is cached, since the getter would ignore it;
				// the cache is tested without reloading, so this relies on an earlier get having
				// refreshed it.
				if (this._packageType == null)
				{
					this["PKG_NET_LEN"] = value;
				}
			}
		}


		public object PKG_GRS_LEN
		{
			get
			{
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					result = this._packageType.PKG_GRS_LEN;
				}
				else
				{
					result = this["PKG_GRS_LEN"];
				}
				return result;
			}
			set
			{
				if (this._packageType == null)
				{
					this["PKG_GRS_LEN"] = value;
				}
			}
		}


		public object PKG_NET_WDT
		{
			get
			{
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					result = this._packageType.PKG_NET_WDT;
				}
				else
				{
					result = this["PKG_NET_WDT"];
				}
				return result;
			}
			set
			{
				if (this._packageType == null)
				{
					this["PKG_NET_WDT"] = value;
				}
			}
		}


		public object PKG_GRS_WDT
		{
			get
			{
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					result = this._packageType.PKG_GRS_WDT;
				}
				else
				{
					result = this["PKG_GRS_WDT"];
				}
				return result;
			}
			set
			{
				if (this._packageType == null)
				{
					this["PKG_GRS_WDT"] = value;
				}
			}
		}


		public object PKG_NET_HGT
		{
			get
			{
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					result = this._packageType.PKG_NET_HGT;
				}
				else
				{
					result = this["PKG_NET_HGT"];
				}
				return result;
			}
			set
			{
				if (this._packageType == null)
				{
					this["PKG_NET_HGT"] = value;
				}
			}
		}


		public object PKG_GRS_HGT
		{
			get
			{
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					result = this._packageType.PKG_GRS_HGT;
				}
				else
				{
					result = this["PKG_GRS_HGT"];
				}
				return result;
			}
			set
			{
				if (this._packageType == null)
				{
					this["PKG_GRS_HGT"] = value;
				}
			}
		}


		public object PKG_CMT1
		{
			get { return this["PKG_CMT1"]; }
			set { this["PKG_CMT1"] = value; }
		}


		public object PKG_CMT2
		{
			get { return this["PKG_CMT2"]; }
			set { this["PKG_CMT2"] = value; }
		}


		public object PKG_CMT3
		{
			get { return this["PKG_CMT3"]; }
			set { this["PKG_CMT3"] = value; }
		}


		public object PKG_QTY
		{
			get { return this["PKG_QTY"]; }
			set { this["PKG_QTY"] = value; }
		}


		public object PKG_CHK
		{
			get { return this["PKG_CHK"]; }
			set { this["PKG_CHK"] = value; }
		}


		public object PKG_DAT_PREP
		{
			get { return this["PKG_DAT_PREP"]; }
			set { this["PKG_DAT_PREP"] = value; }
		}


		public object PKG_TAR_WGT
		{
			get
			{
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					object pKG_TAR_WGT = this["PKG_TAR_WGT"];
					if (pKG_TAR_WGT != null && pKG_TAR_WGT.ToDouble(-1.0000001E+07) <= -10000000)
					{
						result = this._packageType.PKG_TAR_WGT;
					}
					else
					{
						result = this["PKG_TAR_WGT"];
					}
				}
				else
				{
					result = this["PKG_TAR_WGT"];
				}
				return result;
			}
			// Unlike the dimension setters this one always writes, so an explicit tare can
			// override the type's tare.
			set { this["PKG_TAR_WGT"] = value; }
		}


		public object PKG_MAX_WGT
		{
			get
			{
				this.LoadPackageType();
				object result = System.DBNull.Value;
				if (this._packageType != null)
				{
					result = this._packageType.PKG_MAX_WGT;
				}
				else
				{
					result = this["PKG_MAX_WGT"];
				}
				return result;
			}
			set
			{
				if (this._packageType == null)
				{
					this["PKG_MAX_WGT"] = value;
				}
			}
		}


		public object DWG_LIV
		{
			get { return this._dwgLiv; }
			set { this._dwgLiv = value; }
		}  // DWG_LIV


		public object ASS_LIV
		{
			get { return this._assLiv; }
			set { this._assLiv = value; }
		}  // ASS_LIV


		public object WS_ID
		{
			get { return this["WS_ID"]; }
			set { this["WS_ID"] = value; }
		}


		public object WS_NAM
		{
			get
			{
				// A cached name is returned as is; without WS_ID, or without exactly one matching
				// workshop row, the result stays null and Label leaves out the bracket.
				if (this._wsName == null)
				{
					if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this.WS_ID))
					{
						global::NormeLin.Plm.Ship.Commons.IPackage_Table packageTable = this.Table as global::NormeLin.Plm.Ship.Commons.IPackage_Table;
						// When the table is not an IPackage_Table an empty string is returned and
						// not cached, which Label shows as empty brackets.
						if (packageTable == null)
						{
							return string.Empty;
						}
						// The filter is built from WS_ID converted to int, so a non-numeric id
						// becomes WS_ID = 0.
						System.Data.DataRow[] array = packageTable.WsTable.SelectDataRows("WS_ID = " + this.WS_ID.ToInt32(0).ToString());
						if (array.Length == 1)
						{
							this._wsName = System.Convert.ToString(array[0]["WS_NAM"]).Trim();
						}
					}
				}
				return this._wsName;
			}
		}


		public object WS_TYP
		{
			get
			{
				if (this._wsType == null)
				{
					if (!this.WS_ID.IsNullOrDbNull())
					{
						global::NormeLin.Plm.Ship.Commons.IPackage_Table packageTable = this.Table as global::NormeLin.Plm.Ship.Commons.IPackage_Table;
						if (packageTable == null)
						{
							return null;
						}
						global::NormeLin.Plm.Ws.Ws_Table wsTable = packageTable.WsTable;
						System.Data.DataRow[] array = wsTable.SelectDataRows("WS_ID = " + this.WS_ID.ToInt32(0).ToString());
						// Only a single exact match is cached; zero or several rows leave the
						// cache null.
						if (array.Length == 1)
						{
							this._wsType = global::System.Convert.ToInt32(array[0]["WS_TYP"]);
						}
					}
				}
				return this._wsType;
			}
		}


		public string Label
		{
			get
			{
				// PKG_NUM 12, quantity 3 and workshop A give "12 [qté=3] [A]"; a quantity of 1 or
				// less adds no quantity part.
				string text = global::System.Convert.ToString(this.PKG_NUM);
				if (this.PKG_QTY.ToInt32(0) > 1)
				{
					text += string.Format(" [qté={0}]", this.PKG_QTY.ToInt32(0));
				}
				if (this.WS_NAM != null)
				{
					text += string.Format(" [{0}]", this.WS_NAM);
				}
				return text;
			}
		}  // Label


		public object COM_PKG_MAX_WGT
		{
			get
			{
				// Columns prefixed with # are used only when the row has such a property; on rows
				// without it the getter gives DBNull and the setter does nothing.
				string text = "#COM_PKG_MAX_WGT";
				if (this.ContainProperty(text))
				{
					return this[text];
				}
				return System.DBNull.Value;
			}
			set
			{
				string text = "#COM_PKG_MAX_WGT";
				if (this.ContainProperty(text))
				{
					this[text] = value;
				}
			}
		}


		public object PKG_DOC_FLG
		{
			get { return this["PKG_DOC_FLG"]; }
			set { this["PKG_DOC_FLG"] = value; }
		}


		public object PKG_TYP_WGT
		{
			get { return this["PKG_TYP_WGT"]; }
			set { this["PKG_TYP_WGT"] = value; }
		}


		public object COM_SHP_WEIGHT_COEF
		{
			get
			{
				// Without the property the coefficient is 0; with it but null or DBNull it falls
				// back to Param.ShpWeightCoef, otherwise the row value is used.
				return (!this.ContainProperty("#COM_SHP_WEIGHT_COEF")) ? 0 : (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this["#COM_SHP_WEIGHT_COEF"]) ? ValvoNia.Base.Param.ShpWeightCoef : this["#COM_SHP_WEIGHT_COEF"]);
			}
		}


		public object COM_SHP_AREA_COEF
		{
			get
			{
				// Same rule as COM_SHP_WEIGHT_COEF, but the default without the property is 100
				// and the fallback is Param.ShpAreaCoef.
				return (!this.ContainProperty("#COM_SHP_AREA_COEF")) ? 100 : (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this["#COM_SHP_AREA_COEF"]) ? ValvoNia.Base.Param.ShpAreaCoef : this["#COM_SHP_AREA_COEF"]);
			}
		}


		public object PKG_NET_WGT_COEFF
		{
			get
			{
				if (this.ContainProperty("PKG_NET_WGT_COEFF"))
				{
					// The coefficient acts as a percentage: a net of 200 with a coefficient of 50
					// gives 200 * 50 / 100 = 100.
					return this.PKG_NET_WGT.ToDouble(0) * this.COM_SHP_WEIGHT_COEF.ToDouble(0) / 100.0;
				}
				return 100;
			}
		}


		public object PKG_GRS_WGT_COEFF
		{
			get
			{
				if (this.ContainProperty("#COM_SHP_WEIGHT_COEF"))
				{
					// Presence is tested on #COM_SHP_WEIGHT_COEF; with it, gross 80 and
					// coefficient 25 give 20, and without it the result is 0.
					return this.PKG_GRS_WGT.ToDouble(0) * this.COM_SHP_WEIGHT_COEF.ToDouble(0) / 100.0;
				}
				return 0;
			}
		}


		public object PKG_DEP_FCAST
		{
			get { return this["PKG_DEP_FCAST"]; }
			set { this["PKG_DEP_FCAST"] = value; }
		}


		public object PROJECT_COM_ID
		{
			get
			{
				return (!this.ContainProperty("#PROJECT_COM_ID")) ? null : this["#PROJECT_COM_ID"];
			}
		}


		public object PROJECT_COM_NAM
		{
			get
			{
				return (!this.ContainProperty("#PROJECT_COM_NAM")) ? null : this["#PROJECT_COM_NAM"];
			}
		}


		public object PKG_INFO
		{
			// Goes through GetPropertyValue and SetPropertyValue instead of the indexer.
			get { return this.GetPropertyValue("#PKG_INFO"); }
			set { this.SetPropertyValue(value, "#PKG_INFO"); }
		}


		public object DWG_ID
		{
			get
			{
				return (!this.ContainProperty("#DWG_ID")) ? null : this["#DWG_ID"];
			}
		}


		public object DWG_NAM
		{
			get
			{
				return (!this.ContainProperty("#DWG_NAM")) ? null : this["#DWG_NAM"];
			}
		}


		public Package_Row(global::System.Data.DataRow dtRow)
			: base(dtRow)
		{
		}


		public Package_Row(global::System.Data.DataTable dt)
			: base(dt)
		{
		}


		protected override void NotifyPropertyChanged(string sProp)
		{
			// Everything is skipped, the base notification included, while the table reports
			// GetRaisePropertyChanged as true.
			if (this.Table != null && this.Table.GetRaisePropertyChanged())
			{
				return;
			}
			base.NotifyPropertyChanged(sProp);
			bool flag = false;
			// A new type changes every type-derived value, so their change notices are raised and
			// gross weight is recomputed with the new tare.
			if (sProp == "PKG_TYP_ID")
			{
				this.NotifyPropertyChanged("PKG_NET_LEN");
				this.NotifyPropertyChanged("PKG_GRS_LEN");
				this.NotifyPropertyChanged("PKG_NET_WDT");
				this.NotifyPropertyChanged("PKG_GRS_WDT");
				this.NotifyPropertyChanged("PKG_NET_HGT");
				this.NotifyPropertyChanged("PKG_GRS_HGT");
				this.NotifyPropertyChanged("PKG_NET_LEN");
				this.NotifyPropertyChanged("PKG_TAR_WGT");
				this.NotifyPropertyChanged("PKG_MAX_WGT");
				this.AddTareToGrossWeight();
				flag = true;
			}
			else if (sProp == "PKG_NET_WGT" || sProp == "PKG_TAR_WGT")
			{
				this.AddTareToGrossWeight();
				flag = true;
			}
			else if ("PKG_NET_LEN,PKG_NET_WDT,PKG_NET_HGT,PKG_TAR_WGT".Contains(sProp))
			{
				flag = true;
			}
			if (flag)
			{
				// The weight check runs unforced, so it does nothing beyond the early exits in
				// Check, and it never runs on a detached row or during a reject-changes pass.
				if (!(this.Table == null || this.Table.IsRejectChanges))
				{
					this.Check(false, global::ValvoNia.Base.Enums.PackageCheckingType.Weight, null, null);
				}
			}
		}  // NotifyPropertyChanged


		/// <summary>
		/// Sets the gross value to the net value plus the tare, so repeated calls give the same
		/// result.
		/// </summary>
		private void AddTareToGrossWeight()
		{
			this.PKG_GRS_WGT = (this.PKG_NET_WGT.ToDouble(0) + this.PKG_TAR_WGT.ToDouble(0));
		}


		private void LoadPackageType()
		{
			// Clears the cache when the row is not in a Package_Table with a type table, or has no
			// type id; a PKG_TYP_ID of -1, or one that does not convert, also counts as none.
			Package_Table table = this.Table as Package_Table;
			if (table == null || table.PackageTypeTable == null || ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this.PKG_TYP_ID) || this.PKG_TYP_ID.ToInt32(-1) == -1)
			{
				this._packageType = null;
				return;
			}
			// Looks up by primary key only when nothing is cached or the cached type's id differs,
			// so repeated getter calls reuse the same row.
			if (this._packageType == null || this._packageType.PKG_TYP_ID.ToInt32(-1) != this.PKG_TYP_ID.ToInt32(-1))
			{
				this._packageType = table.PackageTypeTable.FindPrimaryKey(new object[]
				{
					this.PKG_TYP_ID
				});
			}
		}


		public void Check(bool force = false, global::ValvoNia.Base.Enums.PackageCheckingType chkType = global::ValvoNia.Base.Enums.PackageCheckingType.Weight, global::NormeLin.Plm.Ship.PackageDet.PackageDet_Table packageDetTable = null, NormeLin.ConnectionMsSql cnxObject = null)
		{
			// Defaults to the PlmMain connection, which is used only when the detail lines must be
			// loaded here.
			if (cnxObject == null)
			{
				cnxObject = (global::NormeLin.ConnectionMsSql)global::NormeLin.ConnexionManager.PlmMain;
			}
			// Unless forced, a row with a non-zero status only copies that status into PKG_CHK,
			// and a PKG_CHK of 16 also stops the check.
			if (this.PKG_STA_Int != 0 && !force)
			{
				this.PKG_CHK = (this.PKG_STA_Int);
				return;
			}
			if (this.PKG_CHK.ToInt32(0) == 16 && !force)
			{
				return;
			}
			// Starts from Pending and sets or clears each flag below, so the result depends only
			// on this run and not on the previous PKG_CHK.
			PackageStatus packageStatus = global::ValvoNia.Base.Enums.PackageStatus.Pending;
			try
			{
				int num = this.PKG_ID.ToInt32(0);
				global::System.Collections.Generic.List<double> list = new global::System.Collections.Generic.List<double>();
				// Each side uses its net value if positive, else its gross value, else it is left
				// out, so the list holds 0 to 3 sides in length, width, height order.
				if (this.PKG_NET_LEN.ToDouble(0.0) > 0.0)
				{
					list.Add(this.PKG_NET_LEN.ToDouble(0.0));
				}
				else if (this.PKG_GRS_LEN.ToDouble(0.0) > 0.0)
				{
					list.Add(this.PKG_GRS_LEN.ToDouble(0.0));
				}
				if (this.PKG_NET_WDT.ToDouble(0.0) > 0.0)
				{
					list.Add(this.PKG_NET_WDT.ToDouble(0.0));
				}
				else if (this.PKG_GRS_WDT.ToDouble(0.0) > 0.0)
				{
					list.Add(this.PKG_GRS_WDT.ToDouble(0.0));
				}
				if (this.PKG_NET_HGT.ToDouble(0.0) > 0.0)
				{
					list.Add(this.PKG_NET_HGT.ToDouble(0.0));
				}
				else if (this.PKG_GRS_HGT.ToDouble(0.0) > 0.0)
				{
					list.Add(this.PKG_GRS_HGT.ToDouble(0.0));
				}
				bool flag = false;
				bool flag2 = false;
				// A supplied table is used as is; otherwise the event handler is asked, and if it
				// gives none, the details, assemblies, parts and shipping-free products are loaded
				// for this PKG_ID, COM_ID and WS_ID.
				if (packageDetTable == null)
				{
					if (this.PackageDetTableRequired != null)
					{
						packageDetTable = this.PackageDetTableRequired(this);
					}
					if (packageDetTable == null)
					{
						packageDetTable = PackageEltMgr.GetPackageDet(num, cnxObject, false); // Packing items
						packageDetTable.AssemblyTable = PackageEltMgr.GetAssemblies(this.COM_ID.ToInt32(0), new int?(this.WS_ID.ToInt32(0)), cnxObject, 0);
						packageDetTable.PartTable = PackageEltMgr.GetParts(this.COM_ID.ToInt32(0), new int?(this.WS_ID.ToInt32(0)), cnxObject, 0);
						packageDetTable.ShippingFreeProductTable = ShippingFreeProduct_Factory.GetByIdPackage(num, cnxObject);
					}
				}
				double? num2 = default(double?);
				
				// For an area check the total starts at 0 so that the sum below has a value; for
				// other checks it stays null and net weight is not overwritten.
				if (chkType == global::ValvoNia.Base.Enums.PackageCheckingType.Area)
				{
					if (!num2.HasValue)
					{
						num2 = new double?(0.0);
					}
				}
				if (packageDetTable != null && packageDetTable.Count > 0)
				{
					foreach (global::NormeLin.Plm.Ship.PackageDet.PackageDet_Row packageDet_Row in packageDetTable)
					{
						// Lines of other packages are skipped, so a shared table may hold several
						// packages.
						if (packageDet_Row.PKG_ID.ToInt32(0) != num)
						{
							continue;
						}
						if (list.Count > 0 && list.Max() > 0.0)
						{
							double length = packageDet_Row.LENGTH.ToDouble(0);
							double width = packageDet_Row.WIDTH.ToDouble(0);
							if (list.Count == 3)
							{
								// A line fits if some side is longer than its length and a
								// different side is longer than its width: sides 100, 50, 30 hold
								// a line of 80 by 40 since 100 > 80 and 50 > 40. Comparisons are
								// strict, so equal sizes do not fit.
								bool fits = (list[0] > length && (list[1] > width || list[2] > width))
									|| (list[1] > length && (list[0] > width || list[2] > width))
									|| (list[2] > length && (list[0] > width || list[1] > width));
								if (!fits)
								{
									flag = true;
								}
							}
							else if (list.Count == 2)
							{
								// With two sides, either one may take the length.
								bool fits = (list[0] > length && list[1] > width)
									|| (list[1] > length && list[0] > width);
								if (!fits)
								{
									flag = true;
								}
							}
							else if (list.Count == 1)
							{
								// The only side must exceed both the length and the width.
								if (!(list[0] > length && list[0] > width))
								{
									flag = true;
								}
							}
						}
						if (chkType == global::ValvoNia.Base.Enums.PackageCheckingType.Area)
						{
							// Adds quantity times PDS to the area total; a line whose PKG_DET_QTY
							// exceeds its QTY gets PKG_DET_CHK 128 and sets the surface flag.
							num2 += packageDet_Row.PKG_DET_QTY.ToInt32(0) * packageDet_Row.PDS.ToDouble(0);
							if (packageDet_Row.PKG_DET_QTY.ToInt32(0) > packageDet_Row.QTY.ToInt32(0))
							{
								packageDet_Row.PKG_DET_CHK = (128);
								flag2 = true;
							}
							continue;
						}
						// For other check types the surface flag is set if any line already
						// carries PKG_DET_CHK 128.
						if (!flag2)
						{
							flag2 = (packageDet_Row.PKG_DET_CHK.ToInt32(0) == 128);
						}
					}
				}
				if (flag)
				{
				    packageStatus |= global::ValvoNia.Base.Enums.PackageStatus.LengthWidthExceeded;
				}
				else
				{
				    packageStatus &= ~ValvoNia.Base.Enums.PackageStatus.LengthWidthExceeded;
				}
				if (flag2)
				{
				    packageStatus |= global::ValvoNia.Base.Enums.PackageStatus.SurfaceExceeded;
				}
				else
				{
				    packageStatus &= ~ValvoNia.Base.Enums.PackageStatus.SurfaceExceeded;
				}
				// A limit of 0 or less means no limit; net weight is compared, not gross.
				if (this.PKG_MAX_WGT.ToDouble(0.0) > 0.0 && this.PKG_MAX_WGT.ToDouble(0.0) < this.PKG_NET_WGT.ToDouble(0.0))
				{
				    packageStatus |= global::ValvoNia.Base.Enums.PackageStatus.TypeMaxWgtExceeded;
				}
				else
				{
				    packageStatus &= ~ValvoNia.Base.Enums.PackageStatus.TypeMaxWgtExceeded;
				}
				if (this.COM_PKG_MAX_WGT.ToDouble(0.0) > 0.0 && this.COM_PKG_MAX_WGT.ToDouble(0.0) < this.PKG_NET_WGT.ToDouble(0.0))
				{
				    packageStatus |= global::ValvoNia.Base.Enums.PackageStatus.ClientMaxWgtExceeded;
				}
				else
				{
				    packageStatus &= ~ValvoNia.Base.Enums.PackageStatus.ClientMaxWgtExceeded;
				}
				// In an area check the summed total replaces PKG_NET_WGT before PKG_CHK is
				// written.
				if (num2 != null)
				{
					this.PKG_NET_WGT = (num2);
				}
				this.PKG_CHK = ((int)packageStatus);
			}
			catch
			{
			}
		}


		public bool IsInvalid()
		{
			// Each flag is tested as a single bit, so other bits set alongside it make no
			// difference.
			global::ValvoNia.Base.Enums.PackageStatus packageStatus = (global::ValvoNia.Base.Enums.PackageStatus)this.PKG_CHK.ToInt32(0);
			return ((int)packageStatus & 8) == 8
				|| ((int)packageStatus & 32) == 32
				|| ((int)packageStatus & 64) == 64
				|| ((int)packageStatus & 1024) == 1024
				|| ((int)packageStatus & 128) == 128;
		}


		public bool IsSitePackage()
		{
			// Relies on the cached WS_TYP lookup, so it needs the row to sit in an IPackage_Table
			// with a WsTable.
			return this.WS_TYP.ToInt32(-1) == 1000;
		}


		public bool IsPendingOrPrepared()
		{
			return this.PKG_STA_Int == 0 || this.PKG_STA_Int == 256;
		}


		public bool IsPreparedOrChecked()
		{
			return this.PKG_STA_Int == 256 || this.PKG_STA_Int == 1;
		}


		public bool IsPrepared()
		{
			return this.PKG_STA_Int == 256;
		}


		public bool IsSaved()
		{
			// A new or modified row is not saved, and neither is an unchanged row without a
			// positive PKG_NUM.
			return base.State == System.Data.DataRowState.Unchanged && !this.PKG_NUM.IsNullOrDbNull() && this.PKG_NUM.ToInt32(0) > 0;
		}


		public bool IsEditable()
		{
			return this.PackageStatus == PackageStatus.Pending || this.PackageStatus == PackageStatus.Prepared || this.PackageStatus == PackageStatus.PackingWarning;
		}


		public bool IsWeightNull()
		{
			return this.PKG_NET_WGT.ToDouble(0.0) == 0.0;
		}


		public override void SetDefaultValue()
		{
			// Dimensions and max weight set here through the type-aware setters are dropped if a
			// type is already cached; PKG_QTY starts at 1, so Label shows no quantity.
			this.PKG_CMP = (0);
			this.PKG_CHK = (0);
			this.PKG_STA = (0);
			this.PKG_GRS_HGT = (0);
			this.PKG_GRS_LEN = (0);
			this.PKG_GRS_WDT = (0);
			this.PKG_GRS_WGT = (0);
			this.PKG_NET_HGT = (0);
			this.PKG_NET_LEN = (0);
			this.PKG_NET_WDT = (0);
			this.PKG_NET_WGT = (0);
			this.PKG_TAR_WGT = (0);
			this.PKG_MAX_WGT = (0);
			this.PKG_DOC_FLG = (0);
			this.PKG_TYP_WGT = ((int)global::ValvoNia.Base.Param.ShpWeightType);
			this.PKG_QTY = (1);
		}


		public void UpdateWeight(double grsWgtDelta, double netWgtDelta)
		{
			double num = this.PKG_GRS_WGT.ToDouble(0.0) + grsWgtDelta;
			double num2 = this.PKG_NET_WGT.ToDouble(0.0) + netWgtDelta;
			// Results below 1e-10, negatives included, are floored to 0; for example 5 -
			// 5.0000000001 gives 0.
			if (num < 0.0 || num < System.Math.Pow(10.0, -10.0))
			{
				num = 0.0;
			}
			if (num2 < 0.0 || num2 < System.Math.Pow(10.0, -10.0))
			{
				num2 = 0.0;
			}
			this.PKG_GRS_WGT = (num);
			this.PKG_NET_WGT = (num2);
		}


		public bool IsReadOnlyProperty(string PropertyName)
		{
			// PKG_PLA_LIV is always editable, and every name not listed below is read-only.
			if (PropertyName == "PKG_PLA_LIV")
			{
				return false;
			}
			// Matched as substrings of the upper-cased name, so a lower-case name matches too.
			if ("COM_SHP_WEIGHT_COEF,COM_SHP_AREA_COEF".Contains(PropertyName.ToUpperInvariant()))
			{
				return !this.IsEditable();
			}
			if ("PKG_TYP_ID,PKG_TYP_WGT,PKG_TAR_WGT".Contains(PropertyName.ToUpperInvariant()))
			{
				// Type, type weight and tare are locked once a package type is set, and also
				// whenever the status is not editable.
				return !this.IsEditable() || !this.PKG_TYP_ID.IsNullOrDbNull();
			}
			return true;
		}


		public bool CanDeleteObject()
		{
			return this.PackageStatus != PackageStatus.Sent && this.PackageStatus != PackageStatus.Delivered;
		}


		public global::System.Collections.Generic.List<LateLoadingInfo> LateLoadingInfos
		{
			get
			{
				// A new list is built on each read; UpdateLateLoading raises a change notice for
				// each column, and for PKG_TAR_WGT that recomputes gross weight and may rerun the
				// check.
				return new global::System.Collections.Generic.List<LateLoadingInfo>
				{
					new LateLoadingInfo { ColumnName = "PKG_TYP_WGT" },
					new LateLoadingInfo { ColumnName = "PKG_TAR_WGT" }
				};
			}
		}


		public void UpdateLateLoading()
		{
			foreach (LateLoadingInfo lateLoadingInfo in this.LateLoadingInfos)
			{
				this.NotifyPropertyChanged(lateLoadingInfo.ColumnName);
			}
		}


		public string LateLoadingJoinExpression
		{
			get
			{
				// The id is formatted as it stands, so a null PKG_ID gives "PKG_ID = ".
				return string.Format("PKG_ID = {0}", this.PKG_ID);
			}
		}


		/// <summary>
		/// Handlers return the detail table for the given row, or null to let Check load it itself.
		/// </summary>
		public delegate NormeLin.Plm.Ship.PackageDet.PackageDet_Table PackageDetTableRequiredEventHandler(object sender);
	}
}
