/*
 * Maps a data row to typed properties. Each property reads or writes one column through the
 * NormeLin.Row helpers GetPropertyValue and SetPropertyValue, with the column key given by
 * aps.aicm. Every value comes back as object, so callers do their own conversion. Through
 * IReadOnlyPropertyObject the row reports all properties as read-only and itself as not deletable.
 * SCH_QTY_DISPLAY is the only derived value: it turns one column into a label through
 * WorkloadSchedulingTool.GetLabelPartialQty.
 */
using ValvoNia.Base.Extensions;
using System.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	/// <summary>
	/// Shares most columns with BundleRow and PartRow, but carries BAR_IDT where BundleRow has
	/// BDL_ORD and PartRow has PCE_NAM.
	/// </summary>
	public class BarRow : global::NormeLin.Row, IProcessingRow, global::ValvoNia.Base.Data.IReadOnlyPropertyObject
	{
		/// <summary>
		/// Each column property is untyped: the getter returns what the base holds, and the setter
		/// passes the value straight to SetPropertyValue with no conversion or check here.
		/// </summary>
		public object WS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146719));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146782));
			}
		}

		public object WS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146853));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146859));
			}
		}

		public object WS_ALIAS
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146865));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146876));
			}
		}

		public object MEF_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146823));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146831));
			}
		}

		public object MEF_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146839));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146846));
			}
		}

		public object FAS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146917));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146925));
			}
		}

		public object FAS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146933));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146940));
			}
		}

		public object JOB_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146891));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146432));
			}
		}

		public object JOB_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146440));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146447));
			}
		}

		public object COM_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146454));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146462));
			}
		}

		public object COM_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146534));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146541));
			}
		}

		public object DWG_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146548));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146556));
			}
		}

		public object DWG_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146500));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146507));
			}
		}

		public object ASS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146514));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146522));
			}
		}

		public object NES_BON
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146594));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146602));
			}
		}

		/// <summary>
		/// Appears only on this row type among those in the Data folder.
		/// </summary>
		public object BAR_IDT
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146610));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146618));
			}
		}

		public object PRF_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146562));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146570));
			}
		}

		public object MAT_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146578));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146586));
			}
		}

		public object PCS_TIM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146658));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146666));
			}
		}

		public object PCS_TIM_TOT
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146674));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146686));
			}
		}

		public object PCS_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146634));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146642));
			}
		}

		public object PRD_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146650));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146210));
			}
		}

		public object SCH_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146218));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146226));
			}
		}

		public object MEF_DAT_PROD
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146234));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146192));
			}
		}

		public object MEF_DAT_FIN_PROD
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146260));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146341));
			}
		}

		public object ANY_PARTIAL_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(146358));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(146310));
			}
		}

		public object SCH_QTY_DISPLAY => WorkloadSchedulingTool.GetLabelPartialQty(this[global::aps.aicm(146377)].ToDouble());

		public BarRow()
		{
		}

		/// <summary>
		/// The DataRow and DataTable constructors only forward their argument to NormeLin.Row; they
		/// add no logic of their own.
		/// </summary>
		public BarRow(DataRow dtRow)
			: base(dtRow)
		{
		}

		public BarRow(DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// Returns true for any name, including names that match no property. Interface users
		/// therefore treat the whole row as read-only, although the setters still work when called
		/// from code.
		/// </summary>
		public bool IsReadOnlyProperty(string propertyName)
		{
			return true;
		}

		/// <summary>
		/// Returns false for every instance, so no row of this type may be deleted through the
		/// interface.
		/// </summary>
		public bool CanDeleteObject()
		{
			return false;
		}
	}
}
