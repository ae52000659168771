/*
 * Loads tasks from M_TSK into Task_Table objects and writes them back, together with each task's
 * predecessor links and included resources. Each loader builds its query, binds its integer
 * filter, and gets both the table and a data adapter from ConnexionManager.PlmMain. The adapter is
 * kept in the shared static field m_dataAdapter. Save pushes table changes through that stored
 * adapter, then rewrites links and resources row by row. A table should therefore be saved before
 * another load replaces the adapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.SqlServer.Server;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;    // utilisation des méthode d'extensions au types de base
using NormeLin;

namespace NormeLin.Plm.Plan.Task
{
	#region Task: Factory
	public static partial class Task_Factory
	{
		/// <summary>
		/// Holds the adapter from the most recent load. Every loader overwrites it and Save uses
		/// whatever it holds, so it is shared by all callers of the class.
		/// </summary>
		private static DbDataAdapter m_dataAdapter;

		#region Récupère une tâche à partir de son Id
		
		/// <summary> 
		/// Récupère une tâche à partir de son Id 
		/// </summary>
		public static Task_Table GetById(int tskId, bool linkRows = true)
		{
			#region requete
			// GetSqlSpecific places this text between its fixed column list and its trailing join
			// and filter.
			var sql = GetSqlSpecific(@"-- Récupération d'un poste de charge à partir de son Id
			      SELECT *
					FROM M_TSK
					WHERE M_TSK.TSK_ID = @TSK_ID
					");
			#endregion

			var sel = ConnexionManager.PlmMain.GetCommand(sql);
			ConnexionManager.PlmMain.AddParameter(sel, "@TSK_ID", System.Data.DbType.Int32, tskId);

			// ATTENTION : vous pouvez modifier la table temporaire mais pas la table en retour 
			// .NEt Les tables issues de la DB sont en readonly
			NormeLin.SP_DataTable tbl = null;
            // This replaces any adapter kept from an earlier load, so a later Save goes through
            // this table's adapter.
            m_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sel, out tbl);
			// PLP_ID and REZ_ID are made writable so callers can move a task to another planning
			// project or resource in the returned table. Other columns keep the read-only flag
			// they were loaded with.
			tbl.Columns["PLP_ID"].ReadOnly = false ;
			tbl.Columns["REZ_ID"].ReadOnly = false ;

			var result = new Task_Table(tbl);

			// LinkRows runs only when linkRows is true, which is the default.
			if (linkRows)
				result.LinkRows();

			return result;
		}
		#endregion

		#region Retourne une ligne vide
		
		/// <summary> 
		/// Retourne une ligne vide avec la colonne identifiant bien posionnée
		/// </summary>
		public static Task_Table GetEmpty()
		{
			#region requete
			// The column list is written out here, and the query is not passed through
			// GetSqlSpecific.
			String sql = @"SELECT ";
			sql += "\tTSK_ID,";
			sql += "\tTSK_NAME,";
			sql += "\tTSK_COMMENT,";
			sql += "\tTSK_DATE_S,";
			sql += "\tTSK_DATE_E,";
			sql += "\tTSK_STATUS,";
			sql += "\tTSK_TYPE,";
			sql += "\tTSK_RSC_TYPE,";
			sql += "\tTSK_LEVEL,";
			sql += "\tTSK_ORDER,";
			sql += "\tTSK_DURATION,";
			sql += "\tTSK_CHARGE_S,";
			sql += "\tTSK_CHARGE_E,";
			sql += "\tTSK_PROGRESS,";
			sql += "\tPLP_ID,";
			sql += "\tREZ_ID,";
			sql += "\tCPY_ID,";
			sql += "\tPEX_ID,";
			sql += "\tTMT_ID,";
			sql += "\tDLV_UNIT,";
			sql += "\tCLC_STATUS,";
			sql += "\tOPE_ID";
			sql += " FROM M_TSK";
			// Filtering on TSK_ID -1 returns the column schema with no rows unless a task has that
			// id, giving an empty table for new tasks.
			sql += " WHERE TSK_ID = -1";
			#endregion

			var sel = ConnexionManager.PlmMain.GetCommand(sql);
			NormeLin.SP_DataTable tbl = null;
            // This also replaces the stored adapter, so saving rows added to this empty table goes
            // through it.
            m_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sel, out tbl);

			// Unlike the other loaders, this one unlocks no columns and makes no LinkRows call.
			return new Task_Table(tbl);
		}
		#endregion

		#region Récupère par le Id d'un planning projet
		/// <summary> 
		/// Récupère par le Id d'un planning projet
		/// </summary>
		public static Task_Table GetByPlpId(int PlpId, bool linkRows = true)
		{
			#region requete
			// Rows come back ordered by TSK_ORDER, so the table follows the project's task order.
			var sql = GetSqlSpecific(@"-- Récupération de Task par son item parent: M_PLP
					SELECT *
					FROM M_TSK
					WHERE M_TSK.PLP_ID = @PLP_ID
					ORDER BY M_TSK.TSK_ORDER
					");
			#endregion

			var sel = ConnexionManager.PlmMain.GetCommand(sql);
			ConnexionManager.PlmMain.AddParameter(sel, "@PLP_ID", System.Data.DbType.Int32, PlpId);

			NormeLin.SP_DataTable tbl = null;
            m_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sel, out tbl);

			// ATTENTION : vous pouvez modifier la table temporaire mais pas la table en retour 
			// .NEt Les tables issues de la DB sont en readonly

			tbl.Columns["PLP_ID"].ReadOnly = false ;
			tbl.Columns["REZ_ID"].ReadOnly = false ;

			var result = new Task_Table(tbl);
			if (linkRows)
				result.LinkRows();

			return result;
		}
		#endregion

		#region Récupère par le Id de société
		/// <summary> 
		/// Récupère par Id de société
		/// </summary>
		public static Task_Table GetByCpyId(int CpyId, bool provisional, bool linkRows = true, PlanningProjectKind plpKind = PlanningProjectKind.Both)
		{
			#region requete
			String sql = @"-- Récupérations des TSKs par CPY_ID
					SELECT M_TSK.*
					FROM M_TSK
					JOIN M_PLP ON M_TSK.PLP_ID = M_PLP.PLP_ID
					WHERE M_PLP.CPY_ID = @CPY_ID";
			// When provisional is true, only projects whose PLP_IS_VALUATED is not 1 are kept;
			// otherwise only those equal to 1. For example, provisional false with Normal appends
			// " AND M_PLP.PLP_IS_VALUATED = 1 AND PLP_KIND = 0".
			if (provisional == true)
				sql += " AND M_PLP.PLP_IS_VALUATED <> 1";
			else
				sql += " AND M_PLP.PLP_IS_VALUATED = 1";
			// Normal maps to PLP_KIND 0 and Standard to 1. Both, the default, or any other value
			// adds no kind filter.
			switch (plpKind)
			{
				case PlanningProjectKind.Normal:
					sql += " AND PLP_KIND = 0";
					break;
				case PlanningProjectKind.Standard:
					sql += " AND PLP_KIND = 1";
					break;
			}
			// The wrapping happens only after every filter is appended, so the complete condition
			// goes into GetSqlSpecific.
			sql = GetSqlSpecific(sql);
			#endregion

			var sel = ConnexionManager.PlmMain.GetCommand(sql);
			ConnexionManager.PlmMain.AddParameter(sel, "@CPY_ID", System.Data.DbType.Int32, CpyId);

			NormeLin.SP_DataTable tbl = null;
            m_dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sel, out tbl);

			// ATTENTION : vous pouvez modifier la table temporaire mais pas la table en retour 
			// .NEt Les tables issues de la DB sont en readonly

			tbl.Columns["PLP_ID"].ReadOnly = false ;
			tbl.Columns["REZ_ID"].ReadOnly = false ;

			var result = new Task_Table(tbl);
			if (linkRows)
				result.LinkRows();

			return result;
		}
		#endregion
	}
	#endregion

	#region Task: Méthodes "Basic"
	public static partial class Task_Factory
	{
		#region Supprime tous les éléments
		
		/// <summary> 
		/// Supprime tous les éléments de la table M_TSK
		/// </summary>
		public static void DeleteAll()
		{
			#region Suppression
			// Removes every row of M_TSK, with no filter.
			ConnexionManager.PlmMain.DeleteAll("M_TSK");
			#endregion
		}
		#endregion
		
		#region Retourne le nombre de ligne
		
		/// <summary> 
		/// Retourne le nombre de ligne
		/// </summary>
		public static int NbEnregistrement()
		{
			// The count covers the whole M_TSK table, not any loaded Task_Table.
			return ConnexionManager.PlmMain.GetRowCount("M_TSK");
		}
		#endregion
	}
	#endregion

	#region Task: Méthodes "Save" 
	public static partial class Task_Factory
	{
		#region Mets à jours la base de données
		
		/// <summary> 
		/// Mets à jours la base de données 
		/// </summary>
		public static void Save(Task_Table tblTask)
		{ 
			// Mettre à jour la DB à partir des modifs de la SP_Table 
			ConnexionManager.PlmMain.SaveTable(m_dataAdapter, tblTask);

			// Links and resources are written after SaveTable, with each row's TSK_ID read once
			// that update has run.
			SaveLinks(tblTask);
			SaveResources(tblTask);
		}

		#region Requête pour Specifique
		/// <summary>
		/// Emits a fixed column list drawn from the alias mc plus LIEN.*, and inserts requete after
		/// the FROM line when it is non-empty. It then appends a join on MAC and a subquery
		/// filtered by a positional ? parameter.
		/// </summary>
		private static String GetSqlSpecific(String requete)
		{
			var i = new System.Text.StringBuilder();
			i.AppendLine("SELECT MT.* ");
			i.AppendLine("       mc.MAC_ID as MAC_ID_HIDDEN,");
			i.AppendLine("       mc.MAC_CODE as M_TSK_MAC_CODE,");
			i.AppendLine("       mc.MAC_NAME as M_TSK_MAC_NAME,");
			i.AppendLine("       mc.MAC_LABEL_EXTERNE as M_TSK_MAC_LABEL_EXTERNE,");
			i.AppendLine("       mc.ATE_ID as M_TSK_ATE_NAME,");
			i.AppendLine("       mc.MAC_IS_OPERATION_SOUS_TRAITANT,");
			i.AppendLine("       mc.MAC_IS_LIVRAISON,");
			i.AppendLine("       mc.MAC_IS_INDICATEUR,");
			i.AppendLine("       mc.MAC_OF,");
			i.AppendLine("       mc.CPR_ID,");
			i.AppendLine("       mc.TIM_ID,");
			i.AppendLine("       mc.ACT_ID,");
			i.AppendLine("       mc.LIE_ID,");
			i.AppendLine("       mc.RZO_ID,");
			i.AppendLine("       mc.DOS_ID,");
			i.AppendLine("       mc.ITM_ID,");
			i.AppendLine("       mc.ICC_ID,");
			i.AppendLine("       LIEN.*");
			i.AppendLine("FROM Link LIEN ");
			// An empty requete is skipped, so the fixed parts are joined directly.
			if (requete.Length > 0)
				i.AppendLine(requete);
			i.AppendLine("MAC mc on mc.MAC_ID = MT.MAC_ID \r\n");
			i.AppendLine("WHERE MT.MTS_ID in ");
			i.AppendLine("(Select MTS_ID FROM MTS MT	");
			i.AppendLine("LEFT JOIN MAC MC on mc.MAC_ID = MT.MAC_ID ");
			i.AppendLine("WHERE ");
			i.AppendLine("mc.TSK_ID = ?)");
			return i.ToString();
		}
		#endregion

		#region Sauvegarde des liens
		private static void SaveLinks(Task_Table tblTask)
		{
			#region requete
			String sql = "DELETE FROM M_TLIE" + Environment.NewLine;
			sql += "WHERE TLIE_ID = @TSK_ID;" + Environment.NewLine;
			sql += "INSERT INTO M_TLIE (" + Environment.NewLine;
			sql += "TLIE_SUCC_ID," + Environment.NewLine;
			sql += "TLIE_PRED_ID," + Environment.NewLine;
			sql += "TLIE_TYPE," + Environment.NewLine;
			sql += "TLIE_LAG," + Environment.NewLine;
			sql += "ID_CREA," + Environment.NewLine;
			sql += "ID_MODIF," + Environment.NewLine;
			sql += "TLIE_ID)" + Environment.NewLine;
			sql += "SELECT TSK_SUCC_ID, TSK_PRED_ID, TSK_TYPE, TSK_LAG, @ID_USER, @ID_USER, @TSK_ID" + Environment.NewLine;
			sql += "FROM @TSK_TABLE;" + Environment.NewLine;
			#endregion

			// One command object is reused for every row.
			var addL = ConnexionManager.PlmMain.GetCommand(sql);
			foreach (Task_Row rw in tblTask)
			{
				// Parameters are cleared on each pass so the previous row's three parameters are
				// not added twice.
				addL.Parameters.Clear();
				ConnexionManager.PlmMain.AddParameter(addL, "@TSK_ID", System.Data.DbType.Int32, rw.TSK_ID.ToInt32(0));
				ConnexionManager.PlmMain.AddParameter(addL, "@ID_USER", System.Data.DbType.Int32, ValvoNia.Base.CurrentUser.ID);
				if (rw.Links.Predecessors.Count > 0)
				{
					// rw.Links is bound only when the row has at least one predecessor.
					ConnexionManager.PlmMain.AddTableParameter(addL, "@TSK_TABLE", rw.Links, "TSK_TABLE");
				}
				else
				{
					// The cast to List<SqlDataRecord> selects which AddTableParameter overload
					// receives the null.
					ConnexionManager.PlmMain.AddTableParameter(addL, "@TSK_TABLE", (List<SqlDataRecord>)null, "TSK_TABLE");
				}
				ConnexionManager.PlmMain.ExecDbCommandNonQuery(addL, false);
			}
		}
		#endregion

		#region Sauvegarde des ressources
		/// <summary>
		/// For each row, builds one batch: clear M_TRSC for the task, insert every id in InclRsc
		/// through chained SELECTs, then stamp ID_MODIF on the task.
		/// </summary>
		private static void SaveResources(Task_Table tblTask)
		{
			var cmdText = new System.Text.StringBuilder();
			// Starts as null and is reset to empty before each row's first id, so " UNION ALL"
			// goes only between SELECTs. With InclRsc {4, 7}, the result is "SELECT 4, @TSK_ID", "
			// UNION ALL", "SELECT 7, @TSK_ID".
			String separator = null;
			foreach (Task_Row rw in tblTask)
			{
				cmdText.Clear();

				// ressources incluses
				cmdText.AppendLine("DELETE from M_TRSC Where TSK_ID = @TSK_ID;");
				cmdText.AppendLine();
				// With no included resources, no INSERT is written, but the DELETE still clears
				// the task's existing rows.
				if (rw.InclRsc.Count > 0)
				{
					cmdText.AppendLine("INSERT into M_TRSC (REZ_ID,TSK_ID)");
					separator = "";
					foreach (int rezId in rw.InclRsc)
					{
						if (separator.Length > 0)
							cmdText.AppendLine(separator);
						// Resource ids are ints formatted straight into the text, while the task
						// id and user id stay parameters.
						cmdText.AppendFormat("SELECT {0}, @TSK_ID", rezId);
						separator = " UNION ALL";
					}
					cmdText.AppendLine();
					cmdText.AppendLine();
				}

				// tâche
				cmdText.AppendLine("UPDATE M_TSK");
				cmdText.AppendLine("SET ID_MODIF = @ID_USER");
				cmdText.AppendLine("WHERE TSK_ID = @TSK_ID;");

				// A new command is built per row because the text changes with the number of
				// resources.
				var ic = ConnexionManager.PlmMain.GetCommand(cmdText.ToString());
				ConnexionManager.PlmMain.AddParameter(ic, "@TSK_ID", System.Data.DbType.Int32, rw.TSK_ID.ToInt32(0));
				ConnexionManager.PlmMain.AddParameter(ic, "@ID_USER", System.Data.DbType.Int32, ValvoNia.Base.CurrentUser.ID);

				ConnexionManager.PlmMain.ExecDbCommandNonQuery(ic, true);
			}
		}
		#endregion
		#endregion
	}
	#endregion


}
