/*
 * Reads, counts, deletes and saves holiday rows through stored procedures on
 * ConnexionManager.PlmMain, and wraps the rows it reads in Holidays_Table. Each query that returns
 * rows stores its data adapter in one shared static field. Save writes through whichever adapter
 * the latest query left there, so a table should be saved before another query replaces that
 * adapter. YearsHolidaysById loads a company's rows once and turns them into dated entries in
 * three passes: day/month rows, rows placed relative to Easter, and rows that carry their own
 * year.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base.Calendar;

using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Holidays
{
	public static class Holidays_Factory
	{
        #region Méthodes

        /// <summary>
        /// Shared by all methods and threads. Each row-returning query replaces it, either by
        /// assignment or through the ref argument, and Save uses it, so it is tied to no single
        /// table.
        /// </summary>
        private static DbDataAdapter m_dataAdapterHolidays;

		public static Holidays_Table GetAll()
		{
			return new Holidays_Table(ConnexionManager.PlmMain.GetSPAll("HLD_Holidays_Sel", ref m_dataAdapterHolidays));
		}

		/// <summary>
		/// Like GetAll, this replaces the shared adapter through the ref argument.
		/// </summary>
		public static Holidays_Table GetById(int iIdHolidays)
		{
			return new Holidays_Table(ConnexionManager.PlmMain.GetSPById("HLD_Holidays_SelById", "IdHolidays", iIdHolidays, ref m_dataAdapterHolidays, ""));
		}

		/// <summary>
		/// Méthode qui permet de récupérer les jours de repos d'une société donnée en paramètre.
		/// </summary>
		/// <param name="CPY_ID">Identifiant de la société.</param>
		/// <returns>Retourne une liste des jours de repos de la société en paramètre.</returns>
		public static Holidays_Table GetByCPY_ID(int CPY_ID)
		{
			DbCommand dbCmd;
			Holidays_Table tblHolidays;
			SP_DataTable dt = null;

			const string sSql = "HLD_Holidays_SelByCPY_ID" + "\n";
			
			dbCmd = ConnexionManager.PlmMain.GetCommand(sSql);
			ConnexionManager.PlmMain.AddParameter(dbCmd, "CPY_ID", DbType.Int32, CPY_ID);
			// Fills dt by ref and returns the adapter, which overwrites the one kept from any
			// earlier query.
			m_dataAdapterHolidays = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
			tblHolidays = new Holidays_Table(dt);
			return tblHolidays;
		}

        /// <summary>
        /// Retours tous les jours fériés
        /// </summary>
        public static Holidays_Table GetByCpyIdBetweenDates(int cpyId, DateTime startDate, DateTime endDate)
		{
			DbCommand dbCmd;
			Holidays_Table tblHolidays;
			SP_DataTable dt = null;

			string sSql = "HLD_Holidays_SelByCpyIdBetweenDates" + "\n";
			
			dbCmd = ConnexionManager.PlmMain.GetCommand(sSql);
			ConnexionManager.PlmMain.AddParameter(dbCmd, "CPY_ID", DbType.Int32, cpyId);
			ConnexionManager.PlmMain.AddParameter(dbCmd, "START_DATE", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(dbCmd, "END_DATE", DbType.DateTime, endDate);
			    m_dataAdapterHolidays = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
			tblHolidays = new Holidays_Table(dt);
			return tblHolidays;
		}

        /// <summary>
        /// Retours tous les jours fériés
        /// </summary>
        public static Holidays_Table GetByScdIdBetweenDates(int scdId, DateTime startDate, DateTime endDate)
		{
			DbCommand dbCmd;
			Holidays_Table tblHolidays;
			SP_DataTable dt = null;

			string sSql = "HLD_Holidays_SelByScdIdBetweenDates" + "\n";
			
			dbCmd = ConnexionManager.PlmMain.GetCommand(sSql);
			ConnexionManager.PlmMain.AddParameter(dbCmd, "SCD_ID", DbType.Int32, scdId);
			ConnexionManager.PlmMain.AddParameter(dbCmd, "START_DATE", DbType.DateTime, startDate);
                ConnexionManager.PlmMain.AddParameter(dbCmd, "END_DATE", DbType.DateTime, endDate);
			    m_dataAdapterHolidays =
				ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
			tblHolidays = new Holidays_Table(dt);
			return tblHolidays;
		}
        /// <summary>
        /// Récupérer les jours fériés d'une société
        /// </summary>
        public static DataTable GetDataTableByCpyId(int cpyId)
        {
            string sSql;
            DbCommand dbCmd;
            SP_DataTable dt = null;

            // Any exception from building or running the command is swallowed and null is
            // returned, so callers must test for null rather than catch.
            try
            {
                sSql = "HLD_Holidays_SelCpyIdDataTable" + "\n";

                dbCmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(dbCmd, "CPY_ID", DbType.Int32, cpyId);
                m_dataAdapterHolidays =  ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCmd, ref dt);
            }
            catch
            {
                dt = null;
            }

            return dt;
        }

        /// <summary>
        /// Fills an existing table instead of creating one, but still replaces the shared adapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("HLD_Holidays_Sel", ref m_dataAdapterHolidays));
		}

        public static void MergeByCpyIdBetweenDates(Holidays_Table hTable, int cpyId, DateTime startDate, DateTime endDate)
        {
        }

        public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("HLD_Holidays_DelAll");
		}

		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("HLD_Holidays_CountAll");
		}

		/// <summary>
		/// Pairs tblHolidays with whatever adapter the most recent query stored, which need not be
		/// the one that loaded this table.
		/// </summary>
		public static void Save(Holidays_Table tblHolidays)
		{
            ConnexionManager.PlmMain.SaveTable(m_dataAdapterHolidays, tblHolidays);
		}
        #endregion

        /// <summary>
        /// Returns company idSoc's holidays for one year, keyed by HLD_ID. When two rows share an
        /// id, only the first one added is kept, because the later Add throws and the empty catch
        /// ignores it.
        /// </summary>
        public static Dictionary<int, HolidayIdDateName> YearsHolidaysById(int idSoc, int year)
        {
            // GetByCPY_ID throws on failure, so the next select is made on this result
            // without a check.
            var hTable = GetByCPY_ID(idSoc);
            var dict = new Dictionary<int, HolidayIdDateName>();
            DataRow[] rows;
            var idFile = 1;
            SP_DataRow dr;

            var d = 1;
            var m = 1;
            
            // First pass: rows with a day and month that either recur every year or belong to this
            // year. Each gets file index 1. A row with day 31 and month 2 passes the range check,
            // but the DateTime constructor throws and the catch drops the row.
            var rowsMois = hTable.SelectDataRows(string.Format("(HLD_YEAR IS NULL OR HLD_YEAR = {0}) AND HLD_DAY_MONTH IS NOT NULL", year));
            for (var i = 0; i < rowsMois.Length; i++)
            {
                dr = (SP_DataRow)rowsMois[i];
                d = dr["HLD_DAY"].ToInt32(0);
                m = dr["HLD_MONTH"].ToInt32(0);
                if (d > 0 && d <= 31 && m > 0 && m <= 12)
                {
                    try
                    {
                        dict.Add(dr["HLD_ID"].ToInt32(0),
                                new HolidayIdDateName(dr["HLD_ID"].ToInt32(0), new DateTime(year, m, d),
                                    dr["HLD_NAM"].ToString(), idFile));
                    }
                    catch
                    {
                    }
                }
            }
            // Second pass: rows with neither year nor day/month and HLD_LOADING = 0. Only rows
            // with an offset in HLD_NUM_EASTER_DIFF get an entry, dated by
            // Easter.EasterRelativeHoliday for the requested year. Rows without an offset are
            // skipped.
            rows = hTable.SelectDataRows("HLD_YEAR IS NULL AND HLD_DAY_MONTH IS NULL AND HLD_LOADING = 0");
            for (var i = 0; i < rows.Length; i++)
            {
                dr = (SP_DataRow)rows[i];
                if (dr["HLD_NUM_EASTER_DIFF"] != DBNull.Value)
                {
                    var diff = dr["HLD_NUM_EASTER_DIFF"].ToInt32(0);
                    try
                    {
                        dict.Add(dr["HLD_ID"].ToInt32(0),
                            new HolidayIdDateName(dr["HLD_ID"].ToInt32(0), Easter.EasterRelativeHoliday(year, diff),
                                dr["HLD_NAM"].ToString(), idFile));
                    }
                    catch
                    {
                    }
                }
            }

            // Third pass: rows with their own year, not limited to the requested one. Here
            // HLD_NUM_EASTER_DIFF is read as the file index, with 1 when it is null. A row whose
            // HLD_YEAR equals year and whose HLD_LOADING is 0 was already added in the first pass,
            // so here it hits a duplicate key and keeps index 1.
            var tblPrevious = hTable.SelectDataRows("HLD_YEAR IS NOT NULL AND HLD_DAY_MONTH IS NOT NULL AND HLD_LOADING = 0");
            
            for (var i = 0; i < tblPrevious.Length; i++)
            {
                dr = (SP_DataRow)tblPrevious[i];
                idFile = dr["HLD_NUM_EASTER_DIFF"].IsNullOrDbNull() ? 1 : dr["HLD_NUM_EASTER_DIFF"].ToInt32(0);
                d = dr["HLD_DAY"].ToInt32(0);
                m = dr["HLD_MONTH"].ToInt32(0);
                var y = dr["HLD_YEAR"].ToInt32(0);
                // Rows with a year of 1980 or earlier, or with a day or month out of range, are
                // skipped.
                if (y > 1980 && y <= 9999 && m > 0 && m <= 12 && d > 0 && d <= 31)
                {
                    try
                    {
                        dict.Add(dr["HLD_ID"].ToInt32(0),
                            new HolidayIdDateName(dr["HLD_ID"].ToInt32(0), new DateTime(y, m, d),
                                dr["HLD_NAM"].ToString(), idFile));
                    }
                    catch
                    {
                    }
                }
            }
            return dict;
        }
    }
}
