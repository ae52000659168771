namespace NormeLin.Plm.Feedback.FeedbackEquivEmployee
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ValvoNia.Cn;


	/// <summary>
	/// Every read below stores its data adapter in one shared static field, and Save writes through
	/// whichever adapter was stored last. Load and save a table in that order, with no other read
	/// from this factory in between.
	/// </summary>
	public static class FeedbackEquivEmployee_Factory 
	{
		/// <summary>
		/// Replaced on every Get call. It is the only link between a loaded table and the command
		/// that Save uses to write it back.
		/// </summary>
		private static DbDataAdapter dataAdapter;

		/// <summary>
		/// Obtient toutes les données de la table FEEDBACK_EQUIV_EMPLOYEE
		/// </summary>
		public static FeedbackEquivEmployee_Table GetAll()
		{
			return new FeedbackEquivEmployee_Table(ConnexionManager.PlmMain.GetSPAll("FBK_SP_SelFeedbackEquivEmployee", ref dataAdapter));
		}

		/// <summary>
		/// Obtient un enregistrement de la table FEEDBACK_EQUIV_EMPLOYEE par fonction pour l'id
		/// </summary>
		public static FeedbackEquivEmployee_Table GetById(Int32 iIdFeedbackEquivEmployee)
		{
			// Returns a table rather than a single row, so a missing id gives an empty table, not
			// null.
			return new FeedbackEquivEmployee_Table(ConnexionManager.PlmMain.GetSPById("FBK_SP_SelFeedbackEquivEmployee_PAR_FEE_ID", "@FEE_ID", iIdFeedbackEquivEmployee, ref dataAdapter));
		}

		/// <summary>
		/// Obtient les enregistrements de la table FEEDBACK_EQUIV_EMPLOYEE pour l'id de société
		/// </summary>
        public static FeedbackEquivEmployee_Table GetByCpyId(int cpyId)
		{
            // Returns null on any failure, so callers must check for null.
            DbCommand cmd = null;
			//
			try
			{
				string req = string.Empty;
				//
				req = req + "SELECT * FROM [FEEDBACK_EQUIV_EMPLOYEE]" + Environment.NewLine;
				req = req + "WHERE CPY_ID = @CPY_ID" + Environment.NewLine;
				// Sorts by name length, then by name, so names made of digits come back in numeric
				// order. An empty name sorts first.
				req = req + "ORDER BY LEN(FEE_NAM), FEE_NAM" + Environment.NewLine;
				//
				cmd = ConnexionManager.PlmMain.GetCommand(req);
				//
				ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
				//
				SP_DataTable tbl = null;
				// Overwrites the shared adapter, so a later Save targets this query's result.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbl);
				//
				tbl.Columns["FEE_ID"].ReadOnly = false;
				// The key column is made writable and given a length so callers can set FEE_ID on
				// rows they add before saving.
				tbl.Columns["FEE_ID"].MaxLength = 64;
				//
				return new FeedbackEquivEmployee_Table(tbl);
			}
			catch (Exception ex)
			{
				// Every error, including a failed connection, is logged and gives a null result.
				ValvoNia.Base.Log.WriteLog(ex);
				return null;
			}
		}

		/// <summary>
		/// Obtient les enregistrements validés de la table FEEDBACK_EQUIV_EMPLOYEE pour l'id de société
		/// </summary>
		public static FeedbackEquivEmployee_Table GetValidatedByCpyId(int cpyId)
		{
			DbCommand cmd = null;
			//
			try
			{
				string req = string.Empty;
				//
				req += "SELECT * FROM (SELECT DISTINCT F.FEE_ID, F.FEE_NAM, E.EMP_NAM, F.FEE_LIB, F.EMP_ID" + Environment.NewLine;
				req += "FROM [FEEDBACK_EQUIV_EMPLOYEE] F" + Environment.NewLine;
				req += "LEFT JOIN EMPLOYEE E ON E.EMP_ID = F.EMP_ID" + Environment.NewLine;
				// Only rows of the company whose FEE_VAL is exactly 1 are returned.
				req += "WHERE FEE_VAL = 1 AND F.CPY_ID = @CPY_ID) D" + Environment.NewLine;
				// Uses the same sort key as GetByCpyId, so both lists come back in the same order.
				req += "ORDER BY LEN(D.FEE_NAM), D.FEE_NAM" + Environment.NewLine;
				//
				cmd = ConnexionManager.PlmMain.GetCommand(req);
				//
				// Paramètres
				ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);
				//
				SP_DataTable tbl = null;
				// Overwrites the shared adapter with this joined query, which Save will then use.
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbl);
				//
				tbl.Columns["FEE_ID"].ReadOnly = false;
				tbl.Columns["FEE_ID"].MaxLength = 64;
				//
				return new FeedbackEquivEmployee_Table(tbl);
			}
			catch (Exception ex)
			{
				ValvoNia.Base.Log.WriteLog(ex);
				return null;
			}
		}

		/// <summary>
		/// Remplit la table fournie avec toutes les données de la table FEEDBACK_EQUIV_EMPLOYEE
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
			// Also replaces the shared adapter, like the Get methods.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("FBK_SP_SelFeedbackEquivEmployee", ref dataAdapter));
		}

		/// <summary>
		/// Supprime la table FEEDBACK_EQUIV_EMPLOYEE en base de données
		/// </summary>
		public static void DeleteAll()
			{
				// Removes every row in the table, for all companies.
				ConnexionManager.PlmMain.DeleteAll("FBK_SP_DeleteALLFeedbackEquivEmployee");
		}

		/// <summary>
		/// Donne le nb d'enregistrement de la table FEEDBACK_EQUIV_EMPLOYEE
		/// </summary>
		public static int NbEnregistrement()
		{
			string requete = "FEEDBACK_EQUIV_EMPLOYEE";
			return ConnexionManager.PlmMain.GetRowCount(requete);
		}

		/// <summary>
		/// Sauve la table FEEDBACK_EQUIV_EMPLOYEE en base de données
		/// </summary>
		public static void Save(FeedbackEquivEmployee_Table tblFeedbackEquivEmployee)
		{
			//
			ConnexionManager.PlmMain.SaveTable(dataAdapter, tblFeedbackEquivEmployee);
		}
	}
}
