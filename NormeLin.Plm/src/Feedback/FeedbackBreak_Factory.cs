using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia.Base;
using NormeLin;
using ValvoNia.Cn;


namespace NormeLin.Plm.Feedback
{
	/// <summary>
	/// Manage the query in the table FEEDBACK_BREAK.
	/// </summary>
	public static class FeedbackBreak_Factory
	{
		/// <summary>
		/// A single adapter is shared by every method of this factory. Save uses whichever adapter
		/// the last load or empty-table call left here, so a table should be saved only after a
		/// load from this factory.
		/// </summary>
		static DbDataAdapter da;
		/// <summary>
		/// Get all the elements in table FEEDBACK_BREAK.
		/// </summary>
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		public static FeedbackBreak_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
			// A null connection falls back to the default connection.
			cnxObject = cnxObject ?? ConnexionManager.Default;
			var dt = cnxObject.GetSPAll(lm.iwe(1366446), ref da);
			return new FeedbackBreak_Table(dt);
		}
		/// <summary>
		/// Get the element whose ID = idFeedbackBreak
		/// in table FEEDBACK_BREAK.
		/// <param name="idFeedbackBreak"></param>
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static FeedbackBreak_Table GetById(int idFeedbackBreak, ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			var dt = cnxObject.GetSPById(lm.iwe(1366431), lm.iwe(1366395), idFeedbackBreak, ref da, "");
			return new FeedbackBreak_Table(dt);

		}
		/// <summary>
		/// Get an empty table FEEDBACK_BREAK.
		/// </summary>
		public static FeedbackBreak_Table GetEmptyTable()
		{
			// Always uses the PlmMain connection, with no override, yet it still replaces the
			// shared adapter used by a later Save.
			var dt = ConnexionManager.PlmMain.GetEmptyDataTable(lm.iwe(1366386), ref da);
			return new FeedbackBreak_Table(dt);
		}
		/// <summary>
		/// Erase all the elements in the table FEEDBACK_BREAK.
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			cnxObject.DeleteAll(lm.iwe(1366361));

		}
		/// <summary>
		/// Get the number of elements in the table FEEDBACK_BREAK.
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			return cnxObject.GetRowCount(lm.iwe(1366335));
		}
		/// <summary>
		/// Save the table FEEDBACK_BREAK in the DataBase.
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static void Save(FeedbackBreak_Table tblFeedbackBreak, ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			// Saves through the shared adapter rather than one tied to this table, so a load of a
			// different result in between changes which adapter is used.
			cnxObject.SaveTable(da, tblFeedbackBreak);
		}
		/// <summary>
		/// Returns the active entries. Unlike the other methods, a null connection here falls back
		/// to PlmMain instead of the default connection.
		/// </summary>
		public static FeedbackBreak_Table GetAllActive(ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.PlmMain;
			var rqt = lm.iwe(1366190);
			// Also replaces the shared adapter, so a later Save goes through this query's adapter.
			var dt = cnxObject.GetSP(ref da, rqt);
			return new FeedbackBreak_Table(dt);
		}
	}
}
