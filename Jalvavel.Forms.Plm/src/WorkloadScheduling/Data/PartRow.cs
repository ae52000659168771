/*
 * Maps a row to typed properties, each bound to one column through GetPropertyValue and
 * SetPropertyValue on NormeLin.Row, with keys from aps.aicm. It has PCE_NAM where BarRow has
 * BAR_IDT, and it has no NES_BON column. All values are untyped objects. Via
 * IReadOnlyPropertyObject, every property is read-only and the row can't be deleted.
 * SCH_QTY_DISPLAY is a computed label built by WorkloadSchedulingTool.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Data;
using System.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public class PartRow : global::NormeLin.Row, IProcessingRow, IReadOnlyPropertyObject
	{
		/// <summary>
		/// Getters return the stored object and setters forward the value as given; any type
		/// conversion is left to callers.
		/// </summary>
		public object WS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146020));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146097));
			}
		}

		public object WS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146104));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146110));
			}
		}

		public object WS_ALIAS
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146052));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146061));
			}
		}

		public object MEF_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146070));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146078));
			}
		}

		public object MEF_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146150));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146157));
			}
		}

		public object FAS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146164));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146172));
			}
		}

		public object FAS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146116));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146123));
			}
		}

		public object JOB_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146130));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146138));
			}
		}

		public object JOB_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145698));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145705));
			}
		}

		public object COM_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145712));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145720));
			}
		}

		public object COM_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145664));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145671));
			}
		}

		public object DWG_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145678));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145686));
			}
		}

		public object DWG_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145694));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145765));
			}
		}

		public object ASS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145736));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145744));
			}
		}

		/// <summary>
		/// Appears in this row type in place of BarRow's BAR_IDT and BundleRow's BDL_ORD.
		/// </summary>
		public object PCE_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145759));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145831));
			}
		}

		public object PRF_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145839));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145847));
			}
		}

		public object MAT_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145855));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145799));
			}
		}

		public object PCS_TIM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145807));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145815));
			}
		}

		public object PCS_TIM_TOT
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145823));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145899));
			}
		}

		public object PCS_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145911));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145919));
			}
		}

		public object PRD_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145863));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145871));
			}
		}

		public object SCH_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145879));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145887));
			}
		}

		public object MEF_DAT_PROD
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145447));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145460));
			}
		}

		public object MEF_DAT_FIN_PROD
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145409));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145513));
			}
		}

		public object ANY_PARTIAL_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145532));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145484));
			}
		}

		public object SCH_QTY_DISPLAY => WorkloadSchedulingTool.GetLabelPartialQty(this[global::aps.aicm(145500)].ToDouble());

		public PartRow()
		{
		}

		/// <summary>
		/// These constructors forward the DataRow or DataTable to NormeLin.Row and do nothing else.
		/// </summary>
		public PartRow(DataRow dtRow)
			: base(dtRow)
		{
		}

		public PartRow(DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// Always true whatever the name, so interface users must not offer edits on any column;
		/// code can still call the setters.
		/// </summary>
		public bool IsReadOnlyProperty(string propertyName)
		{
			return true;
		}

		/// <summary>
		/// Returns false for every row, so deletion through the interface is never allowed.
		/// </summary>
		public bool CanDeleteObject()
		{
			return false;
		}
	}
}
