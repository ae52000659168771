/*
 * Static factory that loads and saves VelreviaPlateFeedback_Table through
 * VelreviaHelper.Connection. A single static adapter is filled by GetAll or GetEmptyTable and
 * reused by Save, so one of them must run before Save, and Dispose releases the adapter.
 */
using NormeLin;
using ValvoNia.Base;
using NormeLin.Base;
using Jalvavel.Interfaces.Velrevia.Base;
using System.Data.Common;

namespace Jalvavel.Interfaces.Velrevia.Data
{
	public static class VelreviaPlateFeedback_Factory
	{
		private static DbDataAdapter da = null;
		#region Methods

		public static VelreviaPlateFeedback_Table GetAll(string tableName)
		{
			// Always reads F4801X; tableName only names the wrapper table.
			return new VelreviaPlateFeedback_Table(VelreviaHelper.Connection.GetSPAll("F4801X", ref da), tableName);
		}
		public static VelreviaPlateFeedback_Table GetEmptyTable(string tableName)
		{
			return new VelreviaPlateFeedback_Table(VelreviaHelper.Connection.GetEmptyDataTable(tableName, ref da), tableName);
		}

		public static void Save(VelreviaPlateFeedback_Table tbl)
		{
			VelreviaHelper.Connection.SaveTable(da, tbl);
		}

		public static void Dispose()
		{
			if (da != null) da.Dispose();
		}
		#endregion
	}
}
