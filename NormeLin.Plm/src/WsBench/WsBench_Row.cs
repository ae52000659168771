/*
 * Wraps one WS_BENCH data row with accessors that read and write its columns by name, and exposes
 * it to the Cam3D layer as a profile bench item. A row built from a DataTable is new and gets zero
 * defaults for WSB_POS_ROLLS and WSB_PMIN. A row built from an existing DataRow keeps its stored
 * values. GetManager creates one Cam3DBenchManager per row on first use and reuses it on later
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Cad.Cam3D;
using NormeLin.MetaData;
using NormeLin.Plm.Cam3D;

namespace NormeLin.Plm.WsBench
{
	[System.Diagnostics.DebuggerDisplay("WSB_ID={this.WSB_ID}, WS_ID={this.WS_ID}, WSB_TYP={this.WSB_TYP}, WSB_LIB={this.WSB_LIB}")]
	public class WsBench_Row : Row, IReadOnlyPropertyObject, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
	{
		/// <summary>
		/// Has no setter; WSB_ID is the key column declared by WsBench_Table.
		/// </summary>
		public object WSB_ID
		{
			get
			{
				return this["WSB_ID"];
			}
		}

		public object WS_ID
		{
			get
			{
				return this["WS_ID"];
			}
			set
			{
				this["WS_ID"] = value;
			}
		}

		public object WSB_LIB
		{
			get
			{
				return this["WSB_LIB"];
			}
			set
			{
				this["WSB_LIB"] = value;
			}
		}

		public object WSB_COD
		{
			get
			{
				return this["WSB_COD"];
			}
			set
			{
				this["WSB_COD"] = value;
			}
		}

		public object WSB_TYP
		{
			get
			{
				return this["WSB_TYP"];
			}
			set
			{
				this["WSB_TYP"] = value;
			}
		}

		public object WSB_WS_ID_OUT
		{
			get
			{
				return this["WSB_WS_ID_OUT"];
			}
			set
			{
				this["WSB_WS_ID_OUT"] = value;
			}
		}

		public object WSB_LEN
		{
			get
			{
				return this["WSB_LEN"];
			}
			set
			{
				this["WSB_LEN"] = value;
			}
		}

		public object WSB_WID
		{
			get
			{
				return this["WSB_WID"];
			}
			set
			{
				this["WSB_WID"] = value;
			}
		}

		public object WSB_PMIN
		{
			get
			{
				return this["WSB_PMIN"];
			}
			set
			{
				this["WSB_PMIN"] = value;
			}
		}

		public object WSB_POS_ROLLS
		{
			get
			{
				return this["WSB_POS_ROLLS"];
			}
			set
			{
				this["WSB_POS_ROLLS"] = value;
			}
		}

		/// <summary>
		/// Wraps an existing row without applying defaults, so loaded values are kept.
		/// </summary>
		public WsBench_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public WsBench_Row(DataTable dt) : base(dt)
		{
			this.SetDefaultValue();
		}

		public override void SetDefaultValue()
		{
			this["WSB_POS_ROLLS"] = 0;
			this["WSB_PMIN"] = 0;
		}

		public SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
		{
			return this.GetManager(null);
		}

		/// <summary>
		/// Every call overwrites BenchData, so calling GetCam3DRowManager after GetManager(list)
		/// resets the data to null. Every call also raises OnMetaDataLoaded with Success, not only
		/// the first.
		/// </summary>
		public Cam3DBenchManager GetManager(List<WSBenchData> data)
		{
			if (this.manager == null)
			{
				this.manager = new Cam3DBenchManager(this, null);
			}
			this.manager.BenchData = data;
			this.OnMetaDataLoaded(MetaDataRowStatus.Success);
			return this.manager;
		}

		public void NotifyCam3DPropertyChanged()
		{
		}

		public void NotifyCam3DManagerUpdated()
		{
		}

		#region Properties

		public Cam3DItemType Type => Cam3DItemType.ProfileBench;

		public Row Row => this;

		/// <summary>
		/// The row belongs to no Cam3D table item, so this is always null.
		/// </summary>
		public SOLVEVAN_Cam3DTableItem ItemTable => null;

		#endregion

		/// <summary>
		/// No property is reported read-only, whatever name is asked for.
		/// </summary>
		bool IReadOnlyPropertyObject.IsReadOnlyProperty(string a)
		{
			return false;
		}

		bool IReadOnlyPropertyObject.CanDeleteObject()
		{
			return true;
		}

		SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table => base.Table;

		protected Cam3DBenchManager manager;
	}
}
