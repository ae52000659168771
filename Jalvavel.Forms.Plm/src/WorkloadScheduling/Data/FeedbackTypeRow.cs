/*
 * Maps a row to two untyped columns, WS_ID and FDB_TYP_NAM, read and written through the
 * NormeLin.Row helpers. Unlike the other row types here, it implements neither IProcessingRow nor
 * IReadOnlyPropertyObject, so it makes no read-only or delete claims.
 */
using System.Data;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public class FeedbackTypeRow : global::NormeLin.Row
	{
		public object WS_ID
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(145593));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181814));
			}
		}

		public object FDB_TYP_NAM
		{
			get
			{
				return base.GetPropertyValue(global::aps.aicm(181820));
			}
			set
			{
				base.SetPropertyValue(value, global::aps.aicm(181768));
			}
		}

		public FeedbackTypeRow()
		{
		}

		public FeedbackTypeRow(DataRow dtRow)
			: base(dtRow)
		{
		}

		public FeedbackTypeRow(DataTable dt)
			: base(dt)
		{
		}
	}
}
