/*
 * Wraps one shipment-detail record and exposes its columns as object properties. Many of these are
 * guarded by ContainProperty, so a column the table lacks reads as DBNull and writes to it are
 * dropped. The kind of detail (part, assembly, package, free product, part processing or bar
 * processing) is inferred from which id columns are null. Those predicates then pick the derived
 * name, type code, detail id, net weight column and join expression. Quantity logic derives
 * remaining and marked-up quantities from QTY and keeps the OverQty status bit in step when the
 * shipped quantity changes. Progress monitor state lives in two dictionaries that callers assign,
 * and UpdateProgressMonitor raises a change notification.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using NormeLin.Base.Enums;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.ShippingFreeProduct;

namespace NormeLin.Plm.Ship.ShipmentDet
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
	[System.Diagnostics.DebuggerDisplay("SHP_DET_ID={this.SHP_DET_ID}, SHP_ID={this.SHP_ID}, {this.DisplayedName}, " +
	                                    "LMF_ID = {this.LMF_ID}")]
	public partial class ShipmentDet_Row : Row, IWeightCheckable, IAssPriCheckable, IComponentKind, IDetRow, SOLVEVAN_ProgressMonitorRow , IReadOnlyPropertyObject
	{
		/// <summary>
		/// Progress monitor entries for this row; nothing in this class creates the dictionary, so
		/// it stays null until a caller assigns ProgressMonitor.
		/// </summary>
		private Dictionary<string, ProgressMonitorData> pMonitoring;
		private const int nullPmVal = 100;
		/// <summary>
		/// Per-key loading status; like pMonitoring it is null until the Loaded setter is called.
		/// </summary>
		private Dictionary<string, bool> loaded;
		public object SHP_DET_ID { get { return this["SHP_DET_ID"]; } set { this["SHP_DET_ID"] = value; } }
		public object SHP_ID { get { return this["SHP_ID"]; } set { this["SHP_ID"] = value; } }
		public object SHP_NAM { get { return this["SHP_NAM"]; } set { this["SHP_NAM"] = value; } }
		public object DWG_ID { get { return this["DWG_ID"]; } set { this["DWG_ID"] = value; } }
		public object ASS_ID { get { return this["ASS_ID"]; } set { this["ASS_ID"] = value; } }
		public object PCE_ID { get { return this["PCE_ID"]; } set { this["PCE_ID"] = value; } }
		public object BAR_ID { get { return this["BAR_ID"]; } set { this["BAR_ID"] = value; } }
		public object NES_BON { get { return this["NES_BON"]; } set { this["NES_BON"] = value; } }
		public object BAR_IDT { get { return this["BAR_IDT"]; } set { this["BAR_IDT"] = value; } }
		public object PKG_ID { get { return this["PKG_ID"]; } set { this["PKG_ID"] = value; } }
		/// <summary>
		/// The getter reads the column directly, so the column must exist in the table.
		/// </summary>
		public object SHP_DET_QTY 
		{
			get { return this["SHP_DET_QTY"]; }
			set
			{
				this["SHP_DET_QTY"] = value;
				// Stores the value first, then clears the OverQty bit only when the new quantity
				// no longer exceeds QTY; null values count as 0. For example, with QTY 5 and
				// OverQty set, writing 4 removes the bit, while writing 7 leaves SHP_DET_CHK
				// unchanged. This setter never sets the bit itself.
				if (ObjectExtensions.ToInt32(value, 0) <= ObjectExtensions.ToInt32(QTY, 0) &&
				    ((ObjectExtensions.ToInt32(SHP_DET_CHK, 0) & (int)PackageStatus.OverQty) == (int)PackageStatus.OverQty))
				{
					PackageStatus shpDetChk = (PackageStatus)ObjectExtensions.ToInt32(SHP_DET_CHK, 0);
					// Only the OverQty flag is masked out; every other status bit in SHP_DET_CHK
					// is kept.
					shpDetChk &= ~PackageStatus.OverQty;
					SHP_DET_CHK = (int) shpDetChk;
				}
			}
		}
		public object SHP_DET_REV { get { return this["SHP_DET_REV"]; } set { this[nameof(SHP_DET_REV)] = value; } }
		public object SHP_DET_CHK { get { return this[nameof(SHP_DET_CHK)]; } set { this[nameof(SHP_DET_CHK)] = value; } }
		public object SHP_DET_DORREVIK { get { return this[nameof(SHP_DET_DORREVIK)]; } set { this[nameof(SHP_DET_DORREVIK)] = value; } }
		public object WS_ID { get { return this[nameof(WS_ID)]; } set { this[nameof(WS_ID)] = value; } }
		public object FAS_ID { get { return this[nameof(FAS_ID)]; } set { this[nameof(FAS_ID)] = value; } }
		/// <summary>
		/// Optional column: if FAS_NAM is not in the table the getter returns DBNull and the setter
		/// does nothing, unlike the plain accessors above, which index the row directly.
		/// </summary>
		public object FAS_NAM { get { return ContainProperty(nameof(FAS_NAM)) ? this[nameof(FAS_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(FAS_NAM))) { this[nameof(FAS_NAM)] = value; } } }
		public object JOB_ID { get { return this["JOB_ID"]; } set { this["JOB_ID"] = value; } }
		public object JOB_NAM { get { return ContainProperty(nameof(JOB_NAM)) ? this[nameof(JOB_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(JOB_NAM))) { this[nameof(JOB_NAM)] = value; } } }
		public object LMF_ID { get { return this[nameof(LMF_ID)]; } set { this[nameof(LMF_ID)] = value; } }
		public object PCS_ID { get { return this[nameof(PCS_ID)]; } set { this[nameof(PCS_ID)] = value; } }
		public object SFP_ID { get { return this[nameof(SFP_ID)]; } set { this[nameof(SFP_ID)] = value; } }
		public object BOO_PRODUCT { get { return ContainProperty(nameof(BOO_PRODUCT)) ? this[nameof(BOO_PRODUCT)] : DBNull.Value; } set { if (ContainProperty(nameof(BOO_PRODUCT))) { this[nameof(BOO_PRODUCT)] = value; } } }
		public object COM_ID { get { return this["COM_ID"]; } set { this["COM_ID"] = value; } }
		public object COM_NAM { get { return ContainProperty(nameof(COM_NAM)) ? this[nameof(COM_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(COM_NAM))) { this[nameof(COM_NAM)] = value; } } }
		public object DWG_NAM { get { return ContainProperty(nameof(DWG_NAM)) ? this[nameof(DWG_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(DWG_NAM))) { this[nameof(DWG_NAM)] = value; } } }
		public object ASS_NAM { get { return ContainProperty(nameof(ASS_NAM)) ? this[nameof(ASS_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(ASS_NAM))) { this[nameof(ASS_NAM)] = value; } } }
		public object ASS_PRI { get { return ContainProperty(nameof(ASS_PRI)) ? this[nameof(ASS_PRI)] : DBNull.Value; } set { if (ContainProperty(nameof(ASS_PRI))) { this[nameof(ASS_PRI)] = value; } } }
		public object PCE_NAM { get { return ContainProperty(nameof(PCE_NAM)) ? this[nameof(PCE_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(PCE_NAM))) { this[nameof(PCE_NAM)] = value; } } }
		public object PKG_NUM { get { return ContainProperty(nameof(PKG_NUM)) ? this[nameof(PKG_NUM)] : DBNull.Value; } set { if (ContainProperty(nameof(PKG_NUM))) { this[nameof(PKG_NUM)] = value; } } }
		public object SHP_DET_NAM
		{
			get
			{
				// Part and part-processing rows are named by piece, packages by package number,
				// and bar processing by nesting and bar identifier joined with "/". Every other
				// kind, such as an assembly or a free product, gets an empty string.
				if(IsPart() || IsPartProcessing()) return PCE_NAM;
				if (IsPackage()) return PKG_NUM;
				if (IsBarProcessing()) return ObjectExtensions.ToTrim(NES_BON) + "/" + ObjectExtensions.ToTrim(BAR_IDT);
				return string.Empty;
			}
		}
		public object SHP_DET_TYP
		{
			get
			{
				// The order of the tests decides the code. A row with both PCE_ID and SFP_ID is
				// treated as a part, so it gets 1, or 3 when BOO_PRODUCT is 1 and
				// Param.GestionProduit is on. Otherwise assemblies give 2, packages 4, free
				// products 3, bar processing 5 and anything else 0.
				object ret = null;
				if (IsPart())
				{
					if (BOO_PRODUCT.ToInt32(0) == 1 && Param.GestionProduit)
						ret = 3;
					else 
					 	ret = 1;
				}
				else if (IsAssembly())
				{
					ret = 2;
				}
				else if (IsPackage())
				{
					ret = 4;
				}
                else if (IsFreeProduct())
				{
					ret = 3;
				}
                else if (IsBarProcessing())
                {
                    ret = 5;
                }
				else
				{
					ret = 0;
				}
				// The code is returned as a string, for example "2", not as an int.
				return Convert.ToString(ret);
			}
		}
		public object PRF_NAM { get { return ContainProperty(nameof(PRF_NAM)) ? this[nameof(PRF_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(PRF_NAM))) { this[nameof(PRF_NAM)] = value; } } }
		public object SHP_CHK { get { return ContainProperty(nameof(SHP_CHK)) ? this[nameof(SHP_CHK)] : DBNull.Value; } set { if (ContainProperty(nameof(SHP_CHK))) { this[nameof(SHP_CHK)] = value; } } }
		public object PDS { get { return ContainProperty(nameof(PDS)) ? this[nameof(PDS)] : DBNull.Value; } set { if (ContainProperty(nameof(PDS))) { this[nameof(PDS)] = value; } } }
		public object PDS_NET_FORPACKAGE { get { return ContainProperty(nameof(PDS_NET_FORPACKAGE)) ? this[nameof(PDS_NET_FORPACKAGE)] : DBNull.Value; } set { if (ContainProperty(nameof(PDS_NET_FORPACKAGE))) { this[nameof(PDS_NET_FORPACKAGE)] = value; } } }
		public object PDS_NET
		{
			// Packages keep their net weight in PDS_NET_FORPACKAGE. The getter does not check
			// ContainProperty, so the chosen column must exist, while the setter drops writes when
			// it is absent.
			get { return
					IsPackage()
					? this[nameof(PDS_NET_FORPACKAGE)]
					: this[nameof(PDS_NET)];
			}
			set
			{
				if (IsPackage())
				{
					if (ContainProperty(nameof(PDS_NET_FORPACKAGE))) { this[nameof(PDS_NET_FORPACKAGE)] = value; }
				}
				else
				{
					if (ContainProperty(nameof(PDS_NET))) { this[nameof(PDS_NET)] = value; }
				}
			}
		}
		/// <summary>
		/// The getter is unguarded and the setter is guarded, so reading needs the column but
		/// writing tolerates its absence.
		/// </summary>
		public object PDS_BRUT { get { return this[nameof(PDS_BRUT)]; } set { if (ContainProperty(nameof(PDS_BRUT))) { this[nameof(PDS_BRUT)] = value; } } }
		public object LENGTH { get { return ContainProperty(nameof(LENGTH)) ? this[nameof(LENGTH)] : DBNull.Value; } set { if (ContainProperty(nameof(LENGTH))) { this[nameof(LENGTH)] = value; } } }
		public object WIDTH { get { return ContainProperty(nameof(WIDTH)) ? this[nameof(WIDTH)] : DBNull.Value; } set { if (ContainProperty(nameof(WIDTH))) { this[nameof(WIDTH)] = value; } } }
		public object DEPTH { get { return ContainProperty(nameof(DEPTH)) ? this[nameof(DEPTH)] : DBNull.Value; } set { if (ContainProperty(nameof(DEPTH))) { this[nameof(DEPTH)] = value; } } }
		/// <summary>
		/// DESCRIPTION and COMMENTAIRE map to the C_DESCRIPTION and C_COMMENTAIRE columns, not to
		/// columns of their own names.
		/// </summary>
		public object DESCRIPTION { get { return ContainProperty("C_DESCRIPTION") ? this["C_DESCRIPTION"] : DBNull.Value; } set { if (ContainProperty("C_DESCRIPTION")) { this["C_DESCRIPTION"] = value; } } }
		public object COMMENTAIRE { get { return ContainProperty("C_COMMENTAIRE") ? this["C_COMMENTAIRE"] : DBNull.Value; } set { if (ContainProperty("C_COMMENTAIRE")) { this["C_COMMENTAIRE"] = value; } } }
		public object SURFACE { get { return ContainProperty(nameof(SURFACE)) ? this[nameof(SURFACE)] : DBNull.Value; } set { if (ContainProperty(nameof(SURFACE))) { this[nameof(SURFACE)] = value; } } }
		public object QTY { get { return this["QTY"]; } }
		/// <summary>
		/// Shipped quantity subtracted from QTY, with nulls as 0. The result can go negative when
		/// over-shipped: QTY 5 with SHP_DET_QTY 7 gives -2.
		/// </summary>
		public object QTY_LFT { get { return ObjectExtensions.ToInt32(QTY, 0) - ObjectExtensions.ToInt32(SHP_DET_QTY, 0); } }
		public object DET_ID { get
			{
				// Parts yield PCE_ID and packages PKG_ID; every other kind, including bar
				// processing and free products, falls back to ASS_ID.
				if(IsPart()) return PCE_ID;
				if(IsPackage()) return PKG_ID;
				return ASS_ID;
			} }
		public object DET_NAM
		{
			get
			{
				if(IsAssembly()) return ASS_NAM;
				return SHP_DET_NAM;
			}
		}
		public object CLI_ID { get { return this[nameof(CLI_ID)]; } set { this[nameof(CLI_ID)] = value; } }
		public string DisplayedName { get { return GetDisplayedName(); } }
		public object MEF_NAM { get { return this[nameof(MEF_NAM)]; } set { this[nameof(MEF_NAM)] = value; } }
		public object MEF_ID { get { return this[nameof(MEF_ID)]; } set { this[nameof(MEF_ID)] = value; } }
		public object CAR_ID { get { return this[nameof(CAR_ID)]; } }
		public object DWG_LIV { get { return ContainProperty(nameof(DWG_LIV)) ? this[nameof(DWG_LIV)] : DBNull.Value; } set { if (ContainProperty(nameof(DWG_LIV))) { this[nameof(DWG_LIV)] = value; } } }
		public object ASS_LIV { get { return ContainProperty(nameof(ASS_LIV)) ? this[nameof(ASS_LIV)] : DBNull.Value; } set { if (ContainProperty(nameof(ASS_LIV))) { this[nameof(ASS_LIV)] = value; } } }
		public object MAT_NAM { get { return ContainProperty(nameof(MAT_NAM)) ? this[nameof(MAT_NAM)] : DBNull.Value; } set { if (ContainProperty(nameof(MAT_NAM))) { this[nameof(MAT_NAM)] = value; } } }
		public object PNT_NOM { get { return ContainProperty(nameof(PNT_NOM)) ? this[nameof(PNT_NOM)] : DBNull.Value; } set { if (ContainProperty(nameof(PNT_NOM))) { this[nameof(PNT_NOM)] = value; } } }
		public object TRT_NOM { get { return ContainProperty(nameof(TRT_NOM)) ? this[nameof(TRT_NOM)] : DBNull.Value; } set { if (ContainProperty(nameof(TRT_NOM))) { this[nameof(TRT_NOM)] = value; } } }
		public object REAL_PCE_NAM { get { return ContainProperty(nameof(REAL_PCE_NAM)) ? this[nameof(REAL_PCE_NAM)] : DBNull.Value; } }
		public object PRD_ID { get { return ContainProperty(nameof(PRD_ID)) ? this[nameof(PRD_ID)] : DBNull.Value; } }
		public object PRD_NAME { get { return ContainProperty(nameof(PRD_NAME)) ? this[nameof(PRD_NAME)] : DBNull.Value; } }
		public object STA_ID { get { return ContainProperty(nameof(STA_ID)) ? this[nameof(STA_ID)] : DBNull.Value; } }
		public object PKG_DET_ID { get { return ContainProperty(nameof(PKG_DET_ID)) ? this[nameof(PKG_DET_ID)] : DBNull.Value; } }
		public object PKG_QTY { get { return ContainProperty(nameof(PKG_QTY)) ? this[nameof(PKG_QTY)] : DBNull.Value; } }
		public object PKG_DET_QTY { get { return ContainProperty(nameof(PKG_DET_QTY)) ? this[nameof(PKG_DET_QTY)] : DBNull.Value; } }
		public object CNT_ID { get { return ContainProperty(nameof(CNT_ID)) ? this[nameof(CNT_ID)] : DBNull.Value; } }
		public object CNT_NAM { get { return ContainProperty(nameof(CNT_NAM)) ? this[nameof(CNT_NAM)] : DBNull.Value; } }
		public object PREPARED_DATE { get { return ContainProperty(nameof(PREPARED_DATE)) ? this[nameof(PREPARED_DATE)] : DBNull.Value; } }
		public object COM_MAJO_TYP { get { return ContainProperty(nameof(COM_MAJO_TYP)) ? this[nameof(COM_MAJO_TYP)] : DBNull.Value; } }

		public ProjectProductsMajorationType ProjectProductsMajorationType
		{
			get
			{
				// Falls back to Accurate_percentage when the column is missing or null, so
				// GetQuantityMajo then takes its default branch.
				return this.COM_MAJO_TYP != DBNull.Value
					? this.COM_MAJO_TYP.ToEnumType<ProjectProductsMajorationType>()
					: ProjectProductsMajorationType.Accurate_percentage;
			}
		}

		/// <summary>
		/// Unlike the other optional columns, a missing PCE_MAJO reads as 0 rather than DBNull, so
		/// GetQuantityMajo leaves the quantity unmarked.
		/// </summary>
		public object PCE_MAJO { get { return ContainProperty(nameof(PCE_MAJO)) ? this[nameof(PCE_MAJO)] : 0; } }

		public ShipmentDet_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public ShipmentDet_Row(DataTable dt)
			: base(dt)
		{
		}

		public bool IsInvalid()
		{
			// Only packages can be invalid; for any other kind SHP_DET_CHK is ignored and the
			// result is false.
			if (!IsPackage())
				return false;
			PackageStatus status = (PackageStatus) ObjectExtensions.ToInt32(SHP_DET_CHK, 0);
			// True when any one of the five problem bits is set in the status value.
			return (status & PackageStatus.MissingPart) == PackageStatus.MissingPart ||
			       (status & PackageStatus.ExtraPart) == PackageStatus.ExtraPart ||
			       (status & PackageStatus.MissingMatiere) == PackageStatus.MissingMatiere ||
			       (status & PackageStatus.RevisionChange) == PackageStatus.RevisionChange ||
			       (status & PackageStatus.OverQty) == PackageStatus.OverQty;
		}

		public bool IsAssemblyProduct()
		{
			// A product-flagged row with a piece and a non-blank assembly name counts as an
			// assembly product only if another row of the same table, with a different SHP_DET_ID,
			// is a plain assembly (BOO_PRODUCT 0) with the same ASS_ID. Each call scans the whole
			// table, and Table must be a ShipmentDet_Table for the cast to succeed.
			return BOO_PRODUCT.ToInt32(0) == 1
			       && !IsFreeProduct()
			       && !PCE_ID.IsNullOrDbNull()
			       && !CompareFunctions.NullOrDbNull(ASS_NAM)
			       && ASS_NAM.ToString() != string.Empty
			       && ((ShipmentDet_Table)Table).Any(a => a.ASS_ID.ToInt32(0) == ASS_ID.ToInt32(0) && a.SHP_DET_ID.ToInt32(0) != SHP_DET_ID.ToInt32(0)
			                                              && a.BOO_PRODUCT.ToInt32(0) == 0 && a.IsAssembly());
		}
		
		public bool IsAssembly()
		{
			// An assembly row has ASS_ID set while piece, bar and package ids are all null, and it
			// is not a free product.
			return !IsFreeProduct()
				&& PCE_ID.IsNullOrDbNull() && BAR_ID.IsNullOrDbNull() && PKG_ID.IsNullOrDbNull() && !ASS_ID.IsNullOrDbNull();
		}

		public bool IsPart()
		{
			// A row carrying both PCE_ID and PKG_ID is classed as a package, not a part.
			return !CompareFunctions.NullOrDbNull(PCE_ID) && CompareFunctions.NullOrDbNull(PKG_ID);
		}
		
		public bool IsPartForSite()
		{
			// Unlike IsPart, this test ignores PKG_ID; it needs piece, LMF_ID and WS_ID all set.
			return !CompareFunctions.NullOrDbNull(PCE_ID) && !CompareFunctions.NullOrDbNull(LMF_ID) && !WS_ID.IsNullOrDbNull();
		}

		public bool IsPackage()
		{
			return !CompareFunctions.NullOrDbNull(PKG_ID);
		}

		public bool IsFreeProduct()
		{
			return !CompareFunctions.NullOrDbNull(SFP_ID);
		}

		public bool IsPartProcessing()
		{
			// Part processing and bar processing differ only in whether BAR_ID is set; both
			// exclude packages.
			return !CompareFunctions.NullOrDbNull(PCS_ID) && CompareFunctions.NullOrDbNull(BAR_ID) && CompareFunctions.NullOrDbNull(PKG_ID);
		}
		
		public bool IsBarProcessing()
		{
			return !CompareFunctions.NullOrDbNull(PCS_ID) && !CompareFunctions.NullOrDbNull(BAR_ID) && CompareFunctions.NullOrDbNull(PKG_ID);
		}

		public bool IsWeightNull()
		{
			// Null and zero weights are treated the same. For packages this reads
			// PDS_NET_FORPACKAGE through PDS_NET.
			return PDS_NET.ToDouble(0) == 0;
		}
		
		public bool HasAssPri()
		{
			// Only assemblies need ASS_PRI, so every other kind passes.
			return !IsAssembly() || !CompareFunctions.NullOrDbNull(ASS_PRI);
		}
		
		public bool IsProduct()
		{
			return IsPart() && BOO_PRODUCT.ToBoolean(false);
		}

		public string GetDisplayedName()
		{
			// Missing or blank names become empty strings but their separators are kept, so a row
			// without a company name and with a detail named P7 shows as " / D1 / A1 / P7".
			// Trailing spaces are trimmed from each part.
			string compName = "";
			string dwgName = "";
			string assName = "";
			string detName = "";
			if (!CompareFunctions.NullOrDbNull(COM_NAM)
			    && COM_NAM.ToString() != string.Empty)
			{
				compName = COM_NAM.ToString().TrimEnd();
			}

			if (!CompareFunctions.NullOrDbNull(DWG_NAM)
				&& DWG_NAM.ToString() != string.Empty)
			{
				dwgName = DWG_NAM.ToString().TrimEnd();
			}

			if (!CompareFunctions.NullOrDbNull(ASS_NAM)
				&& ASS_NAM.ToString() != string.Empty)
			{
				assName = ASS_NAM.ToString().TrimEnd();
			}

			if (IsAssembly())
			{
				// Assemblies show three parts; every other kind adds SHP_DET_NAM as a fourth,
				// which is empty for kinds that SHP_DET_NAM does not name.
				return string.Format("{0} / {1} / {2}", compName, dwgName, assName);
			}
			else
			{
				detName = Convert.ToString(SHP_DET_NAM).TrimEnd();
				return string.Format("{0} / {1} / {2} / {3}", compName, dwgName, assName, detName);
			}
		}

		public bool IsAvailable()
		{
			// Available only while some quantity remains; zero or negative QTY_LFT means nothing
			// is left to ship.
			return QTY_LFT.ToInt32(0) > 0;
		}

		public override void SetDefaultValue()
		{
			// Base defaults are applied first, then revision and check values are zeroed; the
			// SHP_CHK write is dropped if that column is missing.
			base.SetDefaultValue();
			SHP_DET_REV = 0;
			SHP_CHK = 0;
			SHP_DET_DORREVIK = 0;
			SHP_DET_CHK = 0;
		}
		
		public void UpdateFromFreeProduct(ShippingFreeProduct_Row shippingFreeProductRow)
		{
			// A null row is ignored and leaves this row unchanged.
			if (shippingFreeProductRow != null)
			{
				// Going through the SHP_DET_QTY setter means the OverQty bit may be cleared here
				// as well.
				SHP_DET_QTY = shippingFreeProductRow.SFP_QTY.ToInt32(0);
				SURFACE = shippingFreeProductRow.SFP_SUR.ToDouble(0.0);
				WIDTH = shippingFreeProductRow.SPF_WDT.ToDouble(0.0);
				LENGTH = shippingFreeProductRow.SFP_LEN.ToDouble(0.0);
				// The same weight goes to both PDS_NET and PDS; PDS_NET routes it to the package
				// column when this row is a package.
				PDS_NET = shippingFreeProductRow.SFP_PDS.ToDouble(0.0);
				PDS = shippingFreeProductRow.SFP_PDS.ToDouble(0.0);
				DESCRIPTION = shippingFreeProductRow.SFP_NAM.ToString();
			}
		}

		#region IReadOnyPropertyObject implementation

		public bool IsReadOnlyProperty(string PropertyName)
		{
			// Every property is reported read-only except QTY_LFT, and the name comparison is
			// case-sensitive.
			if (PropertyName == "QTY_LFT")
				return false;

			return true;
		}

		#endregion IReadOnyPropertyObject implementation
		
		public bool CanDeleteObject()
		{
			// Assembly products are never deletable; any other row is deletable only when the
			// owning table is not ForPlanning.
			if (IsAssemblyProduct())
			{
				return false;
			}
			
			if (!((ShipmentDet_Table)Table).ForPlanning)
			{
				return true;
			}
			
			return false;
		}
		
		public int GetQuantityMajo()
		{
			int quantity = QTY.ToInt32(0);
			double percent = 0.0;

			// A zero, negative or missing PCE_MAJO returns QTY unchanged.
			if (PCE_MAJO.ToDouble(0) <= 0)
			{
				return quantity;
			}

			percent = PCE_MAJO.ToDouble(0);

			if (percent > 0.0)
			{
				double model = quantity;

				// PCE_MAJO is applied as a percentage. For example, QTY 7 at 10 gives 7 * 110 /
				// 100 = 7.7, which the ceiling rule turns into 8.
				model = model * (100 + percent) / 100;
				switch (this.ProjectProductsMajorationType)
				{
					case ProjectProductsMajorationType.Ceiling_rounding:
						quantity = (int)System.Math.Ceiling(model);
						break;
					case ProjectProductsMajorationType.Standard_rounding:
						quantity = (int)ValvoNia.Base.Tools.Math.Round(model, false);
						break;
					default:
						// Under the default rule, quantities under 100 have PCE_MAJO added as a
						// count rather than a percentage, so QTY 7 with PCE_MAJO 10 becomes 17.
						// From 100 up the rounded percentage is used, so 200 at 10 becomes 220.
						if (QTY.ToInt32(0) < 100)
						{
							quantity = quantity + PCE_MAJO.ToInt32(0);
						}
						else
						{
							quantity = (int)ValvoNia.Base.Tools.Math.Round(model, false);
						}
						break;
				}
			}
		
			return quantity;
		}
		
		#region IAmPropertiesBehaviorObject implementation

		public int MaxQty
		{ 
			get
			{
				// Always -1, whatever the row holds.
				return -1;
			}
		}
		
		#endregion IAmPropertiesBehaviorObject implementation
		
		#region IMagicWorkspaceBehaviorObject implementation
		public string JoinExpression
		{
			get
			{
				// Builds SQL call text with the ids inserted inline. Assemblies use the drawing
				// and assembly ids, parts add the piece id, and every other kind returns a fixed
				// call on column names rather than on values. A DBNull id formats as an empty
				// string.
				if (IsAssembly())
				{
					return string.Format("PRIROBEX_FN_ASSEMBLY_WORKSPACE_ID({0},{1})", DWG_ID, ASS_ID);
				}
				else if (IsPart())
				{
					return string.Format("PRIROBEX_FN_PIECE_WORKSPACE_ID({0},{1}, {2})", DWG_ID, ASS_ID, PCE_ID);
				}
				
				return "PRIROBEX_FN_BUYING_WORKSPACE_ID(SHIPPING_ID, SHIPPING_DETAIL_ID)";
			}
		}
		#endregion
		
		#region IProgressMonitorRow implementation
		
		/// <summary>
		/// Item level name
		/// </summary>
		public string Name
		{ 
			get
			{ 
				// Same text as DisplayedName, rebuilt on every read.
				return GetDisplayedName();
			}
		}
		
		/// <summary>
		/// Each dictionary entry needs a debug symbol to be able to uniquely identify the entry
		/// e.g. NTC_4B67_0_DESIGN_LOADED
		/// </summary>
		public Dictionary<string, ProgressMonitorData> ProgressMonitor
		{
			get
			{ 
				return pMonitoring;
			}
			set
			{ 
				pMonitoring = value;
			}
		}
		
		/// <summary>
		/// Row loading status
		/// </summary>
		public Dictionary<string, bool> Loaded 
		{ 
			get
			{ 
				return loaded;
			}
			set
			{ 
				loaded = value;
			}
		}
		
		/// <summary>
		/// Update progress monitor colors
		/// </summary>
		public void UpdateProgressMonitor()
		{
			// Raises a property change under this fixed name, so listeners can refresh the monitor
			// display.
			NotifyPropertyChanged("NTC_PROGRESSMONITOR_CHANGE");
		}
		
		#endregion IProgressMonitorRow implementation
	}
}
