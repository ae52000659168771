using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia.Base;
using NormeLin;
using ValvoNia.Cn;


namespace NormeLin.Plm.Feedback
{
	/// <summary>
	/// Manage the query in the table FEEDBACK_FBK_CSL_DET.
	/// </summary>
	public static class FeedbackFbkCslDetail_Factory
	{
		/// <summary>
		/// This adapter is separate from the break factory's, but it is shared by every method of
		/// this factory; Save uses the adapter left by the most recent load or empty-table call.
		/// </summary>
		static DbDataAdapter da;
		/// <summary>
		/// Get all the elements in table FEEDBACK_FBK_CSL_DET.
		/// </summary>
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		public static FeedbackFbkCslDetail_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			var dt = cnxObject.GetSPAll(lm.iwe(1366548), ref da);
			return new FeedbackFbkCslDetail_Table(dt);
		}
		/// <summary>
		/// Get the element whose ID = idFeedbackFbkCslDetail
		/// in table FEEDBACK_FBK_CSL_DET.
		/// <param name="idFeedbackFbkCslDetail"></param>
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static FeedbackFbkCslDetail_Table GetById(int idFeedbackFbkCslDetail, ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			// Fetches by ID through the same shared adapter, replacing the one left by any earlier
			// load.
			var dt = cnxObject.GetSPById(lm.iwe(1367550), lm.iwe(1367491), idFeedbackFbkCslDetail, ref da, "");
			return new FeedbackFbkCslDetail_Table(dt);

		}
		/// <summary>
		/// Get an empty table FEEDBACK_FBK_CSL_DET.
		/// </summary>
		public static FeedbackFbkCslDetail_Table GetEmptyTable()
		{
			// Always uses PlmMain, whatever connection the caller later passes to Save.
			var dt = ConnexionManager.PlmMain.GetEmptyDataTable(lm.iwe(1367514), ref da);
			return new FeedbackFbkCslDetail_Table(dt);
		}
		/// <summary>
		/// Erase all the elements in the table FEEDBACK_FBK_CSL_DET.
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			// Removes every row of the table on the chosen connection; a null connection means the
			// default one.
			cnxObject.DeleteAll(lm.iwe(1367471));

		}
		/// <summary>
		/// Get the number of elements in the table FEEDBACK_FBK_CSL_DET.
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			return cnxObject.GetRowCount(lm.iwe(1367476));
		}
		/// <summary>
		/// Save the table FEEDBACK_FBK_CSL_DET in the DataBase.
		/// <param name="cnxObject">DataBase connection (if none, use default connection).</param>
		/// </summary>
		public static void Save(FeedbackFbkCslDetail_Table tblFeedbackFbkCslDetail, ConnectionFlavorBase cnxObject = null)
		{
			cnxObject = cnxObject ?? ConnexionManager.Default;
			// Which adapter is used depends on the last GetAll, GetById or GetEmptyTable call made
			// on this factory.
			cnxObject.SaveTable(da, tblFeedbackFbkCslDetail);
		}
	}
}
