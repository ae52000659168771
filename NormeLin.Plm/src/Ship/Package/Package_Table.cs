/*
 * Holds PACKAGE rows as typed Package_Row items and supplies their column names, field lengths,
 * lookups and save behaviour. SetDescription registers the columns and the key the base table
 * works with, and GoFactorySave hands the whole table to Package_Factory to persist it. Before a
 * save, OnBeforeSave walks the modified rows and queues follow-up commands against shipment
 * detail, shipment and carriage records. Those commands react to changes in a package's document
 * flag and net weight. Next package numbers are computed from the rows already loaded in the
 * table.
 */
using NormeLin.Plm.Ws;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin.Plm.Ship.PackageType;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Objects;

namespace NormeLin.Plm.Ship.Package
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
	public class Package_Table : Table<Package_Row>, Commons.IPackage_Table
	{
		public const string Name = "PACKAGE";

		public const string PKG_ID = "PKG_ID";
		public const string PKG_TYP_ID = "PKG_TYP_ID";
		public const string COM_ID = "COM_ID";
		public const string COM_NAM = "COM_NAM";
		public const string PKG_NUM = "PKG_NUM";
		public const string PKG_GRP = "PKG_GRP";
		public const string PKG_DES = "PKG_DES";
		public const string PKG_STA = "PKG_STA";
		public const string PKG_NET_WGT = "PKG_NET_WGT";
		public const string PKG_GRS_WGT = "PKG_GRS_WGT";
		public const string PKG_NET_LEN = "PKG_NET_LEN";
		public const string PKG_GRS_LEN = "PKG_GRS_LEN";
		public const string PKG_NET_WDT = "PKG_NET_WDT";
		public const string PKG_GRS_WDT = "PKG_GRS_WDT";
		public const string PKG_NET_HGT = "PKG_NET_HGT";
		public const string PKG_GRS_HGT = "PKG_GRS_HGT";
		public const string PKG_CMT1 = "PKG_CMT1";
		public const string PKG_CMT2 = "PKG_CMT2";
		public const string PKG_CMT3 = "PKG_CMT3";
		public const string PKG_CMP = "PKG_CMP";
		public const string PKG_CHK = "PKG_CHK";
		public const string PKG_TAR_WGT = "PKG_TAR_WGT";
		public const string PKG_MAX_WGT = "PKG_MAX_WGT";
		public const string WS_ID = "WS_ID";
		public const string PKG_DOC_FLG = "PKG_DOC_FLG";
		public const string PKG_TYP_WGT = "PKG_TYP_WGT";
		public const string PKG_QTY = "PKG_QTY";
		public const string PKG_DEP_FCAST = "PKG_DEP_FCAST";
		public const string SHP_CAT_ID = "SHP_CAT_ID";
		public const string PKG_INFO = "PKG_INFO";
		public const string PKG_DAT_PREP = "PKG_DAT_PREP";
		/// <summary>
		/// Starts null and is only filled through the setter.
		/// </summary>
		PackageType_Table _PackageTypeTable = null;
		public PackageType_Table PackageTypeTable { get => _PackageTypeTable; set => _PackageTypeTable = value; }
		Ws_Table _WsTable = null;
		/// <summary>
		/// Loaded on first read for the current company and cached in _WsTable, so later reads
		/// reuse it even if the current company changes.
		/// </summary>
		public Ws_Table WsTable { get { if (_WsTable == null) _WsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID); return _WsTable; } }

		public Package_Table(SP_DataTable dt) : base(dt) { }
		public Package_Table() : base() { }

		/// <summary>
		/// Maximum lengths of the package number, description, group and comment fields.
		/// </summary>
		public static int PKG_NUM_LENGTH { get { return 80; } }
		public static int PKG_DES_LENGTH { get { return 250; } }
		public static int PKG_GRP_LENGTH { get { return 31; } }
		public static int PKG_CMT_LENGTH { get { return 512; } }

		public Package_Row FindName(string name)
		{
			// The name is escaped for the row filter. With several matches the first one wins, and
			// no match gives null.
			var dsR = SelectDataRows("PKG_NUM = '"+StringFunctions.StringToRowFilter(name)+"'");
			if (dsR.Length > 0)
				return dsR[0].ToSpRow() as Package_Row;
			return null;
		}

		public Package_Row GetByPkgId(int pkgId)
		{
			// Only an exact single match is returned, so zero or duplicate PKG_ID rows give null.
			var drs = SelectDataRows("PKG_ID=" + pkgId.ToString());
			if (drs.Length == 1)
				return drs[0].ToSpRow() as Package_Row;
			return null;
		}

		/// <summary>
		/// Returns one more than the largest positive PKG_SPG_NUM among loaded rows, or 1 when
		/// there is none; for example, values 3, 0 and 7 give 8. Only WITHIN_COMPANY limits the
		/// rows to comId, and any other mode leaves the filter empty and scans all rows.
		/// </summary>
		public long GetPackageNextNum(int comId, PackageAutoNumMode packageAutoNumMode)
		{
			var pkgNums = new List<long>();
			var filterWs = "";
			if (packageAutoNumMode == PackageAutoNumMode.WITHIN_COMPANY)
				filterWs = "COM_ID=" + comId.ToString();

			var drs = SelectDataRows(filterWs);
			long n;

			for (int i = 0; i < drs.Length; i++)
			{
				n = drs[i]["PKG_SPG_NUM"].ToLong();
				if (n > 0)
					pkgNums.Add(n);
			}
			if (pkgNums.Count <= 0)
				return 1;
			return pkgNums.Max() + 1;
		}

		/// <summary>
		/// When true, OnBeforeSave does nothing at all, including the base class step, so no
		/// follow-up commands are queued.
		/// </summary>
		bool _DisableBeforeSave = false;
		public bool DisableBeforeSave { get => _DisableBeforeSave; set => _DisableBeforeSave = value; }

		/// <summary>
		/// Registers the data columns, the PKG_ID key and the standard audit columns, and marks
		/// PKG_ID as the identifier field.
		/// </summary>
		protected override void SetDescription()
		{
			nomTable = "PACKAGE";

			base.CreateColumn(
				"PKG_TYP_ID",
				"COM_ID",
				"COM_NAM",
				"PKG_NUM",
				"PKG_GRP",
				"PKG_DES",
				"PKG_STA",
				"PKG_NET_WGT",
				"PKG_GRS_WGT",
				"PKG_NET_LEN",
				"PKG_GRS_LEN",
				"PKG_NET_WDT",
				"PKG_GRS_WDT",
				"PKG_NET_HGT",
				"PKG_GRS_HGT",
				"PKG_CMT1",
				"PKG_CMT2",
				"PKG_CMT3",
				"PKG_CMP",
				"PKG_CHK",
				"PKG_TAR_WGT",
				"PKG_MAX_WGT",
				"WS_ID",
				"PKG_DOC_FLG",
				"PKG_TYP_WGT",
				"PKG_QTY",
				"PKG_DEP_FCAST",
				"SHP_CAT_ID",
				"PKG_INFO",
				"PKG_DAT_PREP");
			base.CreateKey("PKG_ID");
			base.CreateStandardColumn("PKG_RES_PGM", "PKG_CRE_DAT", "PKG_CRE_USR", "PKG_UPD_DAT");

			this.sChampId = "PKG_ID";
		}

		protected override void GoFactorySave()
		{
			#region Simple Save
			Package_Factory.Save(this, null);
			#endregion
		}
		protected override void OnBeforeSave()
		{
			if (!DisableBeforeSave)
			{

				// Emptied first so that commands queued by an earlier save are not run again with
				// this one.
				dbRowCommandExecAfterCollection.Clear();

				for (int i = 0; i < this.Items.Count; i++)
				{
					#region Update doc

					if (this.Items[i].State == System.Data.DataRowState.Modified)
					{

						// This is the value from before this edit, so the check applies to
						// packages whose flag was already at 32 or higher.
						var nDocStatus = base.GetColumnValue(this.Items[i].DataRow, "PKG_DOC_FLG", System.Data.DataRowVersion.Original).ToInt32();
						#region Update shipment state
						if (nDocStatus >= 32)
						{
							// Only a package whose current PKG_CHK is 0 queues the shipment detail
							// update, with PKG_CHK cast to PackageStatus, and the shipment check
							// update.
							if (this.Items[i].PKG_CHK.ToInt32()==0)
							{
								DbRowCommand cmd = new DbRowCommand(Ship.ShipmentDet.ShipmentDet_Factory.GetCommandUpdateByPkgId(this.Items[i].PKG_ID.ToInt32(), (PackageStatus)this.Items[i].PKG_CHK.ToInt32(), this.connectionObject),this.Items[i]);
								dbRowCommandExecAfterCollection.Add(cmd);

								DbRowCommand cmdShip = new DbRowCommand(Ship.Shipment.Shipment_Factory.GetCommandUpdateChkByPkgId(this.Items[i].PKG_ID.ToInt32(), this.connectionObject), this.Items[i]);
								dbRowCommandExecAfterCollection.Add(cmdShip);
							}
						}
						#endregion


						double lOldNetWgt = base.GetColumnValue(this.Items[i].DataRow, "PKG_NET_WGT", System.Data.DataRowVersion.Original).ToDouble();
						double lCurrentNetWgt;
						double lOldGrsWgt;
						double lNewGrsWgt = 0, lNewNetWgt;

						#region Update weight into shipment header
						// Deltas are queued only when the net weight changed and its original
						// value was positive, so a package starting at 0 net weight, or an edit to
						// gross weight alone, sends nothing. For example, net 10 to 12 and gross
						// 15 to 18 send +3 gross and +2 net to both the shipment and the carriage.
						if (lOldNetWgt != (lCurrentNetWgt = base.GetColumnValue(this.Items[i].DataRow, "PKG_NET_WGT").ToDouble()) && lOldNetWgt > 0)
						{
							
							lOldGrsWgt = base.GetColumnValue(this.Items[i].DataRow, "PKG_GRS_WGT", System.Data.DataRowVersion.Original).ToDouble();
							lNewGrsWgt = base.GetColumnValue(this.Items[i].DataRow, "PKG_GRS_WGT").ToDouble() - lOldGrsWgt;
							lNewNetWgt = lCurrentNetWgt - lOldNetWgt;

							DbRowCommand updateCmd = new DbRowCommand(Ship.Shipment.Shipment_Factory.GetCommandUpdateWgtByPkgId(this.Items[i].PKG_ID.ToInt32(), lNewGrsWgt, lNewNetWgt, connectionObject), this.Items[i]);
							dbRowCommandExecAfterCollection.Add(updateCmd);
							DbRowCommand cmdCrg = new DbRowCommand(Ship.Carriage.Carriage_Factory.GetCommandUpdateWgtByPkgId(this.Items[i].PKG_ID.ToInt32(), lNewGrsWgt, lNewNetWgt, connectionObject), this.Items[i]);
							dbRowCommandExecAfterCollection.Add(cmdCrg);
						}
						#endregion

						#region Update weight in current row
						// Zeroing goes through the row indexer with bRaisePropertyChanged forced
						// on, and the finally block restores the earlier setting even if an
						// assignment throws.
						if (!CompareFunctions.NullOrDbNull(this.Items[i]["PKG_WGT_TYP"])) // Update package weight ? I test this because it is otherwise used as a locking method
						{
							var bIsModified = bRaisePropertyChanged;
							bRaisePropertyChanged = true;
							try
							{
								this.Items[i]["PKG_TAR_WGT"] = 0;
								this.Items[i]["PKG_MAX_WGT"] = 0;
							}
							finally
							{
								bRaisePropertyChanged = bIsModified;
							}
						}
						#endregion
					}
					#endregion

				}
				base.OnBeforeSave();
			}
			
		}

		/// <summary>
		/// Links package documents to this table by mapping PKG_ID to the package document key.
		/// </summary>
		protected override Dictionary<string, string> DocumentKeyFields()
		{
			return new Dictionary<string, string>()
			{
				{ "PKG_ID", Documents.DocBrief.Key.Package.ToString() }
			};
		}
	}
}
