/*
 * Maps a row to WS_NAM and WS_ID plus the PCS_TIM, PCS_TIM_TOT, PCS_QTY and PRD_QTY columns. Each
 * is read and written through the NormeLin.Row helpers with a key from aps.aicm. It implements
 * IReadOnlyPropertyObject but not IProcessingRow. Unlike the other three row types, it has no
 * SCH_QTY, ANY_PARTIAL_QTY or computed display property.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Data;
using System.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public class SummaryRow : global::NormeLin.Row, IReadOnlyPropertyObject
	{
		public object WS_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181864));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181886));
			}
		}

		public object WS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181842));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181912));
			}
		}

		public object PCS_TIM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181918));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181019));
			}
		}

		public object PCS_TIM_TOT
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181091));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181103));
			}
		}

		public object PCS_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181063));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181086));
			}
		}

		public object PRD_QTY
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181158));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181173));
			}
		}

		public SummaryRow()
		{
		}

		public SummaryRow(DataRow dtRow)
			: base(dtRow)
		{
		}

		public SummaryRow(DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// Returns true for any name, so interface users treat every column of this row as
		/// read-only.
		/// </summary>
		public bool IsReadOnlyProperty(string propertyName)
		{
			return true;
		}

		/// <summary>
		/// Always false; rows of this type can never be deleted through the interface.
		/// </summary>
		public bool CanDeleteObject()
		{
			return false;
		}
	}
}
