using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackEquivWorkstation
{
	public static class FeedbackEquivWorkstation_Factory
	{

        /// <summary>
        /// Shared by every load method in this class, so Save always uses the adapter of whichever
        /// load ran last, whatever table it is given.
        /// </summary>
        private static DbDataAdapter dbDataAdapter;
        /// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivWorkstation.
		/// </summary>
		public static FeedbackEquivWorkstation_Table GetAll()
		{
			// Overwrites the shared adapter, so a later Save on any table from this factory goes
			// through this adapter.
			return new FeedbackEquivWorkstation_Table(ConnexionManager.PlmMain.GetSPAll("pl_FeedbackEquivWorkstation_GetAll",ref dbDataAdapter));
        }

        /// <summary>
		/// Récupère l'enregistrement à partir de la clé primaire de la table FeedbackEquivWorkstation.
		/// </summary>
		public static FeedbackEquivWorkstation_Table GetById(Int32 iIdFeedbackEquivWorkstation)
		{
			return new FeedbackEquivWorkstation_Table(ConnexionManager.PlmMain.GetSPById("pl_FeedbackEquivWorkstation_GetById" ,"@iIdFeedbackEquivWorkstation" , iIdFeedbackEquivWorkstation ,ref dbDataAdapter,""));
		}

		/// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivWorkstation by CpyId.
		/// </summary>
		public static FeedbackEquivWorkstation_Table GetByCpyId(Int32 CpyId)
		{
			try
			{
				DbCommand dbCommand;
				// Only CpyId is a parameter; the rest of the query text is fixed.
				string sCmd = "SELECT * FROM FeedbackEquivWorkstation " + Environment.NewLine;
				// Keeps rows whose status is below 3; the company id is passed as a parameter, not
				// concatenated.
				sCmd += "WHERE FEW_STA < 3 AND CPY_ID=@CpyId " + Environment.NewLine;
				// Sorting on status first groups the rows by status, with names in order within
				// each status.
				sCmd += "ORDER BY FEW_STA , FEW_NAM" + Environment.NewLine;
				dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);

				ConnexionManager.PlmMain.AddParameter(dbCommand, "@CpyId", DbType.Int32, CpyId);

				SP_DataTable dtResult = null;
                dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand,out dtResult);

				// The key and status columns are made writable so loaded rows can be edited before
				// Save.
				dtResult.Columns["FEW_ID"].ReadOnly = false;
				// Names longer than 32 characters are rejected in memory, before reaching the
				// database.
				dtResult.Columns["FEW_NAM"].MaxLength = 32;
				dtResult.Columns["FEW_STA"].ReadOnly = false;

				return new FeedbackEquivWorkstation_Table(dtResult);
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(ex);
			}
			// Any failure in building, running or adjusting the query ends here, so callers must
			// handle null rather than an exception.
			return null;
		}
		/// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivWorkstation validé by CpyId.
		/// </summary>
		public static FeedbackEquivWorkstation_Table GetValidatedByCpyId(Int32 CpyId)
		{
			try
			{
				DbCommand dbCommand;
				string sCmd = "SELECT * FROM FeedbackEquivWorkstation " + Environment.NewLine;
				// Only status 0 is kept, the "validated" subset of what GetByCpyId returns.
				sCmd += "WHERE FEW_STA = 0 AND CPY_ID=@CpyId " + Environment.NewLine;
				sCmd += "ORDER BY FEW_NAM" + Environment.NewLine;
				dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);

				ConnexionManager.PlmMain.AddParameter(dbCommand, "@CpyId", DbType.Int32, CpyId);

				SP_DataTable dtResult = null;
                dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand,out dtResult);

				dtResult.Columns["FEW_ID"].ReadOnly = false;
				dtResult.Columns["FEW_NAM"].MaxLength = 32;
				dtResult.Columns["FEW_STA"].ReadOnly = false;

				return new FeedbackEquivWorkstation_Table(dtResult);
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(ex);
			}
			return null;
		}
		/// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivWorkstation.
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
            // Fills an existing table instead of creating one, and also replaces the shared
            // adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("pl_FeedbackEquivWorkstation_GetAll",ref dbDataAdapter));
        }

        /// <summary>
		/// Supprime tous les enregistrements de la table FeedbackEquivWorkstation.
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("pl_FeedbackEquivWorkstation_DeleteAll");
		}

		/// <summary>
		///  Nombre d'enregistrements de la table FeedbackEquivWorkstation.
		/// </summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("pl_FeedbackEquivWorkstation_NbEnregistrement");
		}

		/// <summary>
		/// Sauvegarde les enregistrements de la table FeedbackEquivWorkstation.
		/// </summary>
		public static void Save(FeedbackEquivWorkstation_Table tblFeedbackEquivWorkstation)
		{
            // The table is not matched to the adapter; saving a table loaded by a different call
            // uses whatever adapter was stored last.
            ConnexionManager.PlmMain.SaveTable(dbDataAdapter, tblFeedbackEquivWorkstation);
		}
	}
}
