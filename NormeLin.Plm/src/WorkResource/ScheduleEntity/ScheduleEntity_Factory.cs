/*
 * Reads, counts, deletes and saves Schedule_Entity rows through ConnexionManager.PlmMain. Save
 * writes through the static adapter that GetAll, GetById or GetByScheduling set up, so the adapter
 * of the most recent read decides how changes are sent.
 */
using System;
using System.Data.Common;

namespace NormeLin.Plm.WorkResource.ScheduleEntity
{
	public static class ScheduleEntity_Factory
	{
		private static DbDataAdapter Mydap = null;

		public static ScheduleEntity_Table GetAll()
		{
			return new ScheduleEntity_Table(ConnexionManager.PlmMain.GetSPAll("ScheduleEntity",ref Mydap));
		}

		public static ScheduleEntity_Table GetById(int sceId)
		{
			var tab = ConnexionManager.PlmMain.GetSPById("ScheduleEntity", "SCE_ID", sceId, ref Mydap);
			// SCE_ID comes back read-only, and clearing the flag lets callers set the id on rows
			// of this table.
			tab.Columns["SCE_ID"].ReadOnly = false;
			return new ScheduleEntity_Table(tab);
		}

		public static ScheduleEntity_Table GetByScheduling()
		{
			var sSQL = string.Empty;
			DbCommand cmd;
			SP_DataTable dt = null;

			sSQL += "SELECT SCE_ID, SCE_TYPE FROM SCHEDULE_ENTITY" + Environment.NewLine;

			cmd = ConnexionManager.PlmMain.GetCommand(sSQL);

			// This replaces the shared adapter with one built for this two-column select, so a
			// later Save goes through this query's adapter.
			Mydap = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

			return new ScheduleEntity_Table(dt);
		}

		/// <summary>
		/// Supprimer toute la table Scedule Entity
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("Schedule_Entity");
		}

		/// <summary>
		/// Retourne le nombre d'enregistrement de la Table Scedule Entity
		/// </summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("Schedule_Entity");
		}

		public static void Save(ScheduleEntity_Table tblScheduleEntity)
		{
			ConnexionManager.PlmMain.SaveTable(Mydap,tblScheduleEntity);
		}
	}
}
