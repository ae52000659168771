using System;

namespace Jalvavel.Processes.Plm.Production
{
	public partial class ExportToProductionProcess
	{
		/// <summary>
		/// The cutting-sheet printing of another version (its report over the CAM folder, per workstation); no part holds it
		/// (143's and 112's callers have the same gap), so the print throws.
		/// </summary>
		private static class FicheDebit
		{
			public static void Print(string camPath, string reportName, string wsName)
			{
				throw new NotSupportedException("FicheDebit.Print: the cutting-sheet printing is in no part");
			}
		}
	}
}
