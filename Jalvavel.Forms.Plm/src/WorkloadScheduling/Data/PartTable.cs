/*
 * Typed table of PartRow, built from an SP_DataTable by Table<PartRow>.
 */
using NormeLin;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public class PartTable : Table<PartRow>
	{
		public PartTable(SP_DataTable dt)
			: base(dt)
		{
		}
	}
}
