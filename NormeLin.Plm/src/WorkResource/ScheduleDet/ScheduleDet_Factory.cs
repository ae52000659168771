/*
 * Loads schedule-detail rows through ConnexionManager.PlmMain and writes them back with Save,
 * which uses the static adapter filled by the read methods, so a read must come before Save.
 */
using System.Data.Common;

namespace NormeLin.Plm.WorkResource.ScheduleDet
{
	public static class ScheduleDet_Factory
	{
		private static DbDataAdapter Mydap = null;

		public static ScheduleDet_Table GetAll()
		{
			return new ScheduleDet_Table(ConnexionManager.PlmMain.GetSPAll("ScheduleDet",ref Mydap));
		}

		public static ScheduleDet_Table GetByCalendarId(int calendarId)
		{
			// Filters on SCD_ID, the schedule id, so this returns the detail rows of one schedule,
			// not a single detail row.
			return new ScheduleDet_Table(ConnexionManager.PlmMain.GetSPById("ScheduleDet", "SCD_ID", calendarId, ref Mydap));
		}

		public static void Save(ScheduleDet_Table tblScheduleDet)
		{
			ConnexionManager.PlmMain.SaveTable(Mydap,tblScheduleDet);
		}

	}
}
