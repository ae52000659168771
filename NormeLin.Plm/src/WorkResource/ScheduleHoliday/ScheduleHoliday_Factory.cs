/*
 * Links schedules to company holidays: it loads and saves SCHEDULE_HOLIDAY rows through
 * ConnexionManager.PlmMain and works out which holidays apply to a schedule. ScheduleYearsHolidays
 * chains three lookups: the schedule gives its company, that company's holidays for the year are
 * fetched, and the schedule's links filter them. Read methods fill the shared static adapter that
 * Save then uses, and the GetByCalendarId call inside ScheduleYearsHolidays replaces it too.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Holidays;

namespace NormeLin.Plm.WorkResource.ScheduleHoliday
{
	public static class ScheduleHoliday_Factory
	{
		private static DbDataAdapter Mydap = null;

		public static ScheduleHoliday_Table GetAll()
		{
			return new ScheduleHoliday_Table(ConnexionManager.PlmMain.GetSPAll("ScheduleHoliday",ref Mydap));
		}

		public static ScheduleHoliday_Table GetByCalendarId(int iIdScheduleHoliday)
		{
			return new ScheduleHoliday_Table(ConnexionManager.PlmMain.GetSPById("ScheduleHoliday", "SCD_ID", iIdScheduleHoliday, ref Mydap));
		}

		/// <summary>
		/// Returns the holiday rows linked to any schedule of the company, so a holiday linked to
		/// two of its schedules appears twice.
		/// </summary>
		public static DataTable GetHolidaysForScheduleByCpyId(int cpyId)
		{

			DbCommand cmd;
			SP_DataTable dt = null;
			string sSQL = Environment.NewLine;

			sSQL += "SELECT hld.* "+ Environment.NewLine;
			sSQL += "FROM HOLIDAYS hld "+ Environment.NewLine;
			sSQL += "INNER JOIN SCHEDULE_HOLIDAY schelhld ON hld.HLD_ID = schelhld.HLD_ID "+ Environment.NewLine; 
			sSQL += "INNER JOIN SCHEDULE sch ON sch.SCD_ID = schelhld.SCD_ID "+ Environment.NewLine; 
			sSQL += "INNER JOIN COMPANY cpy ON cpy.CPY_ID = sch.CPY_ID "+ Environment.NewLine; 
			sSQL += "WHERE cpy.CPY_ID = @CPY_ID "+ Environment.NewLine; 

			cmd = ConnexionManager.PlmMain.GetCommand(sSQL);
			// The company id goes in as a parameter rather than being concatenated into the SQL.
			ConnexionManager.PlmMain.AddParameter(cmd, "CPY_ID", DbType.Int32,cpyId);

			// This also replaces the shared adapter, so a Save after this call goes through the
			// adapter of this joined query.
			Mydap = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

			return dt;
		}

		/// <summary>
		/// Fills a table the caller supplies with all schedule-holiday rows instead of creating a
		/// ScheduleHoliday_Table.
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("ScheduleHoliday",ref Mydap));
		}

		/// <summary>
		/// Supprimer toute la table Scedule Holiday
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("Schedule_Holiday");
		}

		/// <summary>
		/// Retourne le nombre d'enregistrement de la Table Scedule Holiday
		/// </summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("Schedule_Holiday");
		}

		public static void Save(ScheduleHoliday_Table tblScheduleHoliday)
		{
			ConnexionManager.PlmMain.SaveTable(Mydap,tblScheduleHoliday);
		}

		/// <summary>
		/// Retourne les jours fériés de l'année qui sont associés à l'horaire
		/// </summary>
		/// <param name="scdId"></param>
		/// <param name="year"></param>
		public static Dictionary<int, HolidayIdDateName> ScheduleYearsHolidays(int scdId, int year)
		{
			var dict = new Dictionary<int, HolidayIdDateName>();
			ScheduleHoliday_Table tbl;

			Schedule.Schedule_Table tblSchedule = Schedule.Schedule_Factory.GetById(scdId);
			// An unknown schedule gives an empty result rather than an exception.
			if (tblSchedule == null || tblSchedule.Count <= 0)
				return new Dictionary<int, HolidayIdDateName>();

			var allHolidays = Holidays_Factory.YearsHolidaysById(tblSchedule[0].CPY_ID.ToInt32(0), year);
			if (allHolidays.Count <= 0)
				return dict;

			tbl = ScheduleHoliday_Factory.GetByCalendarId(scdId);
			if (tbl.Count <= 0)
				return dict;

			for (int i = 0; i < tbl.Count; i++) 
			{
				int hldId = tbl[i].HLD_ID.ToInt32(0);

				// Only links whose holiday falls in the requested year are kept: links to holidays
				// 3 and 8, with only 3 in that year, give one entry keyed 3.
				if (allHolidays.ContainsKey(hldId))
					dict.Add(hldId, allHolidays[hldId]);
			}

			return dict;
		}
	}
}
