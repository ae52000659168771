/*
 * Typed table of BarRow, built by handing an SP_DataTable to Table<BarRow>.
 */
using NormeLin;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public class BarTable : Table<BarRow>
	{
		public BarTable(SP_DataTable dt)
			: base(dt)
		{
		}
	}
}
