namespace NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar
{
	using System;
	using System.Data.Common;
	using ValvoNia.Cn;
	using System.Collections.Generic;

	/// <summary>
	/// As in the other factory, one static adapter is shared by every read and then used by Save.
	/// </summary>
	public static class Processing_Monitor_Man_Bar_Factory
	{

		/// <summary>
		/// Overwritten by GetAll, GetEmptyTable and GetById. Save uses whichever of these ran last.
		/// </summary>
		private static DbDataAdapter dataAdapter;

		/// <summary>
		/// Obtient toutes les données de la table PROCESSING_MONITOR_MAN_BAR
		/// </summary>
		public static Processing_Monitor_Man_Bar_Table GetAll()
		{
			return new Processing_Monitor_Man_Bar_Table(ConnexionManager.PlmMain.GetSPAll("FBK_SP_SelProcessing_Monitor_Man_Bar", ref dataAdapter));
		}


		/// <summary>
		/// Obtient toutes les colonnes structures (définition des colonne d'une table)
		/// </summary>
		public static Processing_Monitor_Man_Bar_Table GetEmptyTable()
		{
			// Loads the schema only, with no rows, and still replaces the shared adapter. This
			// makes it a valid starting point for inserting new rows.
			return new Processing_Monitor_Man_Bar_Table(ConnexionManager.PlmMain.GetEmptyDataTable("PROCESSING_MONITOR_MAN_BAR", ref dataAdapter));
		}
		
		/// <summary>
		/// Obtient un enregistrement de la table PROCESSING_MONITOR_MAN_BAR par fonction pour l'id
		/// </summary>
		public static Processing_Monitor_Man_Bar_Table GetById(Int32 pmbId)
		{
			// Returns a table holding zero or one row, never null on a miss.
			return new Processing_Monitor_Man_Bar_Table(ConnexionManager.PlmMain.GetSPById("FBK_SP_SelProcessing_Monitor_Man_Bar_PAR_IDentifiant", "@PMB_ID", pmbId, ref dataAdapter));
		}

		/// <summary>
		/// Supprime la table PROCESSING_MONITOR_MAN_BAR en base de données
		/// </summary>
		public static void DeleteAll(ConnectionFlavorBase cnxObject=null)
			{
			// When no connection is given, the default connection is used rather than PlmMain,
			// unlike the other factories.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			// Removes every row, with no filter.
			cnxObject.DeleteAll("DeleteALLProcessing_Monitor_Man_Bar");
		}

		/// <summary>
		/// Donne le nb d'enregistrement de la table PROCESSING_MONITOR_MAN_BAR
		/// </summary>
		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			// Counts rows over the same optional connection that DeleteAll and Save use.
			const string requete = "PROCESSING_MONITOR_MAN_BAR";
			return cnxObject.GetRowCount(requete);
		}

		/// <summary>
		/// Sauve la PROCESSING_MONITOR_MAN_BAR en base de données pour l'id
		/// </summary>
		public static void Save(Processing_Monitor_Man_Bar_Table tblProcessing_Monitor_Man_Bar, ConnectionFlavorBase cnxObject = null)
		{
			//
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}

			// The adapter must come from an earlier read in this factory, or the save has no
			// command mapping to use.
			cnxObject.SaveTable(dataAdapter, tblProcessing_Monitor_Man_Bar);
		}
		



/// <summary>
/// Accepts a set of ids and currently changes nothing.
/// </summary>
public static void DefaultValues(HashSet<int> pceIdList)
		{
		}
		
			}
}
