/*
 * Typed table of SummaryRow, built from an SP_DataTable by Table<SummaryRow>.
 */
using NormeLin;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public class SummaryTable : Table<SummaryRow>
	{
		public SummaryTable(SP_DataTable dt)
			: base(dt)
		{
		}
	}
}
