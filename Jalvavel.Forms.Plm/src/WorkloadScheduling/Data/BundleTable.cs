/*
 * Typed table of BundleRow, built from an SP_DataTable by Table<BundleRow>.
 */
using NormeLin;

namespace Jalvavel.Forms.Plm.WorkloadScheduling.Data
{
	public class BundleTable : Table<BundleRow>
	{
		public BundleTable(SP_DataTable dt)
			: base(dt)
		{
		}
	}
}
