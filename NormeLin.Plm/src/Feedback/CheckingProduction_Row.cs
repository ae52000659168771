/*
 * Wraps one CHECKING_PRODUCTION data row, exposing each column as an untyped property read and
 * written through the base indexer. New rows get defaults from SetDefaultValue, which also creates
 * the attached break and infos child tables. The three state checks combine the row's CHP_DAT_FIN
 * with the breaks' CHB_DAT_FIN, counting a break as open when its end date tests IsNullOrDbNull.
 */
using System;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// Classe Row pour CHECKING_PRODUCTION
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("CHP_ID={this.CHP_ID}, EMP_ID={this.EMP_ID}, CHJ_ID={this.CHJ_ID}, CHP_DAT_DEB={this.CHP_DAT_DEB}, CHP_DAT_FIN={this.CHP_DAT_FIN}")]
    public partial class CheckingProduction_Row : Row
    {
		private CheckingProductionBreak_Table _checkingProductionBreakTable;
		private CheckingProductionInfos_Table _checkingProductionInfosTable;

		public object CHP_ID 
		{
			get { return this["CHP_ID"]; }
			set { this["CHP_ID"] = value;  }
		}

		public object CHP_DAT_DEB 
		{
			get { return this["CHP_DAT_DEB"]; }
			set { this["CHP_DAT_DEB"] = value;  }
		}

		public object CHP_DAT_FIN 
		{
			get { return this["CHP_DAT_FIN"]; }
			set { this["CHP_DAT_FIN"] = value;  }
		}

		public object EMP_ID 
		{
			get { return this["EMP_ID"]; }
			set { this["EMP_ID"] = value;  }
		}

		public object CHJ_ID 
		{
			get { return this["CHJ_ID"]; }
			set { this["CHJ_ID"] = value;  }
		}

		public object WS_ID 
		{
			get { return this["WS_ID"]; }
			set { this["WS_ID"] = value;  }
		}

		public object CHP_CMT 
		{
			get { return this["CHP_CMT"]; }
			set { this["CHP_CMT"] = value;  }
		}

		public object PCS_ID 
		{
			get { return this["PCS_ID"]; }
			set { this["PCS_ID"] = value;  }
		}

		/// <summary>
		/// Read-only. A null or DBNull KEYRI_ID (and KEYDI_ID below) is returned as -1 rather than
		/// the stored value.
		/// </summary>
		public object KEYRI_ID 
		{
			get 
			{
				if (null == this["KEYRI_ID"] || this["KEYRI_ID"] == DBNull.Value)
				{
					return -1;
				}

				return this["KEYRI_ID"];				
			}
		}

		public object KEYDI_ID 
		{
			get 
			{
				if (null == this["KEYDI_ID"] || this["KEYDI_ID"] == DBNull.Value)
				{
					return -1;
				}

				return this["KEYDI_ID"];				
			}
		}

		/// <summary>
		/// Unlike the two keys above, a missing PREASSI_ID falls back to 0, not -1.
		/// </summary>
		public object PREASSI_ID 
		{
			get 
			{
				if (null == this["PREASSI_ID"] || this["PREASSI_ID"] == DBNull.Value)
				{
					return 0;
				}

				return this["PREASSI_ID"];				
			}
		}

    public CheckingProduction_Row(System.Data.DataRow dtRow) : base(dtRow) { }
       
    public CheckingProduction_Row(System.Data.DataTable dt) : base(dt) { }
	
	public CheckingProductionBreak_Table CheckingProductionBreakTable 
	{ 
		get { return this._checkingProductionBreakTable; }
		set { this._checkingProductionBreakTable = value; }
	}

	public CheckingProductionInfos_Table CheckingProductionInfosTable 
	{
		get { return this._checkingProductionInfosTable; }
		set { this._checkingProductionInfosTable = value; }
	}

	/// <summary>
	/// Renseigne les valeurs par défaut de la ligne
	/// </summary>
	public override void SetDefaultValue()
	{
		// Records the current user as employee and creator, and stamps both dates with now.
		// Clearing CHP_DAT_FIN makes a fresh row count as in progress.
		this["EMP_ID"] = ValvoNia.Base.CurrentUser.ID;
		
		this["DATE_CREATION"] = System.DateTime.Now;
		this["DATE_MODIFICATION"] = System.DateTime.Now;
		this["MODIFICATEUR_ID"] = 0;
		this["ID_CREATEUR"] = ValvoNia.Base.CurrentUser.ID;
		this["WS_ID"] = 0;
		this["CHP_DAT_FIN"] = DBNull.Value;

		// The child tables are created only here. Rows built through the constructors keep null
		// tables until the setters assign them, and the state checks allow for that.
		this._checkingProductionBreakTable = new CheckingProductionBreak_Table();
		this._checkingProductionInfosTable = new CheckingProductionInfos_Table();
	}

	/// <summary>
	/// True when CHP_DAT_FIN is unset and no break is open. For example, an unset end date with one
	/// break whose CHB_DAT_FIN is set gives true.
	/// </summary>
	public bool IsInProgress()
	{
		return  CHP_DAT_FIN.IsNullOrDbNull() &&
				(CheckingProductionBreakTable == null || CheckingProductionBreakTable.Count() == 0 ||
				!CheckingProductionBreakTable.Any(c => c.CHB_DAT_FIN.IsNullOrDbNull()));
	}

	public bool IsStopped()
	{
		// Stopped requires an end date and no open break.
		if(!CHP_DAT_FIN.IsNullOrDbNull())
			if(CheckingProductionBreakTable == null || CheckingProductionBreakTable.Count() == 0 ||
			!CheckingProductionBreakTable.Any(c => c.CHB_DAT_FIN.IsNullOrDbNull()))
				return true;

		return false;		
	}

	public bool IsInPause()
	{
		// True whenever any break is open, even if CHP_DAT_FIN is set, so such a row is neither in
		// progress nor stopped. A null table gives false because the lifted comparison null > 0 is
		// false.
		return CheckingProductionBreakTable?.Count > 0 && CheckingProductionBreakTable.Any(c => c.CHB_DAT_FIN.IsNullOrDbNull());
	}
  }
}
