using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Feedback.FeedbackEquivTreatment
{
	public static class FeedbackEquivTreatment_Factory
	{

        /// <summary>
        /// Shared by every load method, so Save uses the adapter of the most recent load.
        /// </summary>
        private static DbDataAdapter dbDataAdapter;
        /// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivTreatment.
		/// </summary>
		public static FeedbackEquivTreatment_Table GetAll()
		{
			return new FeedbackEquivTreatment_Table(ConnexionManager.PlmMain.GetSPAll("pl_FeedbackEquivTreatment_GetAll",ref dbDataAdapter));
        }

        /// <summary>
		/// Récupère l'enregistrement à partir de la clé primaire de la table FeedbackEquivTreatment.
		/// </summary>
		public static FeedbackEquivTreatment_Table GetById(Int32 iIdFeedbackEquivTreatment)
		{
			// Replaces the shared adapter with the one for this single-row query.
			return new FeedbackEquivTreatment_Table(ConnexionManager.PlmMain.GetSPById("pl_FeedbackEquivTreatment_GetById" ,"@iIdFeedbackEquivTreatment" , iIdFeedbackEquivTreatment ,ref dbDataAdapter,""));
		}

		/// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivTreatment by CpyId.
		/// </summary>
		public static FeedbackEquivTreatment_Table GetByCpyId(int cpyId)
		{
			try
			{

				DbCommand dbCommand;
				string sCmd = "SELECT * FROM FeedbackEquivTreatment" + Environment.NewLine;
				// Status below 3 for the given company; the company id goes in as a parameter.
				sCmd += "WHERE FET_STA < 3 AND CPY_ID=@CpyId" + Environment.NewLine;
				sCmd += "ORDER BY FET_STA , FET_NAM" + Environment.NewLine;
				dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);

				ConnexionManager.PlmMain.AddParameter(dbCommand, "@CpyId", DbType.Int32, cpyId);

				SP_DataTable dtResult = null;
				dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand,out dtResult);

				// Unlike the workstation factory, FET_STA is left as loaded; only the key and name
				// are made writable.
				dtResult.Columns["FET_ID"].ReadOnly = false;
				dtResult.Columns["FET_NAM"].ReadOnly = false;
				dtResult.Columns["FET_NAM"].MaxLength = 32;
				// Any failure in the try block returns null instead of an exception.
				return new FeedbackEquivTreatment_Table(dtResult);

			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(ex, "FeedbackEquivTreatment_Factory.GetByCpyId");
			}
			return null;
		}
		/// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivTreatment valide by CpyId.
		/// </summary>
		public static FeedbackEquivTreatment_Table GetValidatedByCpyId(int cpyId)
		{
			try
			{

				DbCommand dbCommand;
				string sCmd = "SELECT * FROM FeedbackEquivTreatment" + Environment.NewLine;
				// Only status 0, a subset of GetByCpyId's rows.
				sCmd += "WHERE FET_STA = 0 AND CPY_ID=@CpyId" + Environment.NewLine;
				sCmd += "ORDER BY FET_NAM" + Environment.NewLine;
				dbCommand = ConnexionManager.PlmMain.GetCommand(sCmd);

				ConnexionManager.PlmMain.AddParameter(dbCommand, "@CpyId", DbType.Int32, cpyId);

				SP_DataTable dtResult = null;
				dbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbCommand,out dtResult);

				dtResult.Columns["FET_ID"].ReadOnly = false;
				// FET_NAM is capped at 32 characters but not made writable here, unlike in
				// GetByCpyId.
				dtResult.Columns["FET_NAM"].MaxLength = 32;

				return new FeedbackEquivTreatment_Table(dtResult);

			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(ex, "FeedbackEquivTreatment_Factory.GetValidatedByCpyId");
			}
			return null;
		}
		/// <summary>
		/// Récupère tous les enregistrements de la table FeedbackEquivTreatment.
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("pl_FeedbackEquivTreatment_GetAll",ref dbDataAdapter));
        }

        /// <summary>
		/// Supprime tous les enregistrements de la table FeedbackEquivTreatment.
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("pl_FeedbackEquivTreatment_DeleteAll");
		}

		/// <summary>
		///  Nombre d'enregistrements de la table FeedbackEquivTreatment.
		/// </summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("pl_FeedbackEquivTreatment_NbEnregistrement");
		}

		/// <summary>
		/// Sauvegarde les enregistrements de la table FeedbackEquivTreatment.
		/// </summary>
		public static void Save(FeedbackEquivTreatment_Table tblFeedbackEquivTreatment)
		{
            // Saves through whatever adapter the latest load stored, whichever table is passed in.
            ConnexionManager.PlmMain.SaveTable(dbDataAdapter, tblFeedbackEquivTreatment);
		}
	}
}
