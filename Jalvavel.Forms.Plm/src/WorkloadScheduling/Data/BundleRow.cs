/*
 * Maps a row to typed properties, each reading or writing one column through the NormeLin.Row
 * helpers GetPropertyValue and SetPropertyValue with a key from aps.aicm. The property set matches
 * BarRow except that BDL_ORD replaces BAR_IDT. Every value is returned as object. The
 * IReadOnlyPropertyObject members mark all properties read-only and forbid deletion.
 * SCH_QTY_DISPLAY derives a label from one column through WorkloadSchedulingTool.
 */
using ValvoNia.Base.Extensions;
using System.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	/// <summary>
	/// Implements IProcessingRow, like BarRow and PartRow, so the same processing code can accept
	/// any of the three.
	/// </summary>
	public class BundleRow : global::NormeLin.Row, IProcessingRow, global::ValvoNia.Base.Data.IReadOnlyPropertyObject
	{
		/// <summary>
		/// No property here converts or validates; getters return the stored object and setters
		/// forward the value to SetPropertyValue unchanged.
		/// </summary>
		public object WS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145599));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145542));
			}
		}

		public object WS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145549));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145555));
			}
		}

		public object WS_ALIAS
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145561));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145634));
			}
		}

		public object MEF_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145600));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(145608));
			}
		}

		public object MEF_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145624));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182063));
			}
		}

		public object FAS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182070));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182078));
			}
		}

		public object FAS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182022));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182029));
			}
		}

		public object JOB_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182036));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182044));
			}
		}

		public object JOB_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182116));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182123));
			}
		}

		public object COM_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182130));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182138));
			}
		}

		public object COM_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182082));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182089));
			}
		}

		public object DWG_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182096));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182104));
			}
		}

		public object DWG_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182176));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182183));
			}
		}

		public object ASS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182190));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182198));
			}
		}

		public object NES_BON
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182206));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182150));
			}
		}

		/// <summary>
		/// Appears in this row type in place of BarRow's BAR_IDT and PartRow's PCE_NAM.
		/// </summary>
		public object BDL_ORD
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182158));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182166));
			}
		}

		public object PRF_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182174));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182246));
			}
		}

		public object MAT_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182254));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182262));
			}
		}

		public object PCS_TIM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182270));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182214));
			}
		}

		public object PCS_TIM_TOT
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(182222));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(182234));
			}
		}

		public object PCS_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181798));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181806));
			}
		}

		public object PRD_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(190179));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(189740));
			}
		}

		public object SCH_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(189854));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(189926));
			}
		}

		public object MEF_DAT_PROD
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(189941));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(189897));
			}
		}

		public object MEF_DAT_FIN_PROD
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(189910));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(189479));
			}
		}

		public object ANY_PARTIAL_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(189496));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(189456));
			}
		}

		public object SCH_QTY_DISPLAY => WorkloadSchedulingTool.GetLabelPartialQty(this[global::aps.aicm(189544)].ToDouble());

		public BundleRow()
		{
		}

		/// <summary>
		/// Both constructors only hand their argument to the NormeLin.Row base.
		/// </summary>
		public BundleRow(DataRow dtRow)
			: base(dtRow)
		{
		}

		public BundleRow(DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// The name is ignored and true is always returned, so every column, known or not, is
		/// reported read-only to interface users. Direct setter calls are not blocked by this.
		/// </summary>
		public bool IsReadOnlyProperty(string propertyName)
		{
			return true;
		}

		/// <summary>
		/// Returns false unconditionally, so interface users may never delete a row of this type.
		/// </summary>
		public bool CanDeleteObject()
		{
			return false;
		}
	}
}
