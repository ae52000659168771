/*
 * Reads and writes the feedback point-cloud table through ConnexionManager.PlmMain. GetAll,
 * GetById and SetAll run named stored procedures. GetExistingRawKey and GetByComId build a
 * parameterized SELECT of the same column list and pass it to GetSPTableEtDataAdapter. Every
 * loader leaves its adapter in m_da, so the most recent load decides what Save falls back on. The
 * two SQL loaders catch every exception and return null, while the other methods have no catch of
 * their own.
 */
using NormeLin;

namespace NormeLin.Plm.Feedback.FeedbackPntCsl
{
    /// <summary>
    /// Static, so every caller shares the data adapter kept in m_da; a table is saved through the
    /// adapter that filled it, and m_da serves only a table that carries none.
    /// </summary>
    public static class FeedbackPntCsl_Factory
    {
		/// <summary>
		/// Each load replaces this adapter. Save uses it only for a table that carries no adapter
		/// of its own.
		/// </summary>
		private static System.Data.Common.DbDataAdapter m_da;

		/// <summary>
		/// Loads every feedback row with no filter. It also sets m_da.
		/// </summary>
		public static FeedbackPntCsl_Table GetAll()
		{
			// m_da goes by reference so that GetSPAll can hand its adapter back into the shared
			// field.
			return new FeedbackPntCsl_Table( ConnexionManager.PlmMain.GetSPAll("SOLVEVAN_FEEDBACK_POINTCLOUD_SelectAll", ref m_da));
		}

		/// <summary>
		/// Although one id is asked for, the procedure result is wrapped as a whole table. The two
		/// empty strings are passed through unchanged, and m_da is passed by reference as in
		/// GetAll.
		/// </summary>
		public static FeedbackPntCsl_Table GetById(int iIdFeedbackPntCsl)
		{
			return new FeedbackPntCsl_Table( ConnexionManager.PlmMain.GetSPById("SOLVEVAN_FEEDBACK_POINTCLOUD_SelectById", "", iIdFeedbackPntCsl, ref m_da, ""));
		}

		/// <summary>
		/// Returns the feedback rows whose company id, date and time integers match exactly and
		/// whose joined Component row has the given CNC_NAME, ordered by FPC_ID.
		/// </summary>
		public static FeedbackPntCsl_Table GetExistingRawKey(int cpyId, string cnc, int dat, int tim)
		{
			try
			{
				System.Data.Common.DbCommand cmd;

				// This is the same column list as in GetByComId, but CPY_ID and COM_ID carry the
				// feedback table name. The common referential join is appended, and the WHERE
				// clause shows that it brings in Component, so unqualified names could clash with
				// same-named joined columns.
				string request = "SELECT FPC_ID, tbl_FEEDBACK_POINTCLOUD.CPY_ID, WS_ID, tbl_FEEDBACK_POINTCLOUD.COM_ID, DWG_ID, ASS_ID, PCE_ID, " +
								 "FPC_DAT, FPC_TIM, FPC_DAT_DEB, FPC_COM, FPC_DWG, FPC_ASS, FPC_PCE, FPC_V1X, FPC_V1Y, FPC_V2X, FPC_V2Y, " +
								 "FPC_V3X, FPC_V3Y, FPC_V4X, FPC_V4Y, FPC_CP1X, FPC_CP1Y, FPC_CP1Z, FPC_CP1R, FPC_CP2X, FPC_CP2Y, FPC_CP2Z, " +
								 "FPC_CP2R, FPC_CP3X, FPC_CP3Y, FPC_CP3Z, FPC_CP3R, FPC_CP4X, FPC_CP4Y, FPC_CP4Z, FPC_CP4R, FPC_CP5X, FPC_CP5Y, " +
								 "FPC_CP5Z, FPC_CP5R, FPC_CP6X, FPC_CP6Y, FPC_CP6Z, FPC_CP6R, FPC_CP7X, FPC_CP7Y, FPC_CP7Z, FPC_CP7R, FPC_CP8X, " +
								 "FPC_CP8Y, FPC_CP8Z, FPC_CP8R, FPC_CP9X, FPC_CP9Y, FPC_CP9Z, FPC_CP9R, FPC_SP1X, FPC_SP1Y, FPC_SP1Z, FPC_SP1R, " +
								 "FPC_SP2X, FPC_SP2Y, FPC_SP2Z, FPC_SP2R, FPC_SP3X, FPC_SP3Y, FPC_SP3Z, FPC_SP3R, FPC_SP4X, FPC_SP4Y, FPC_SP4Z, " +
								 "FPC_SP4R, FPC_SP5X, FPC_SP5Y, FPC_SP5Z, FPC_SP5R, FPC_SP6X, FPC_SP6Y, FPC_SP6Z, FPC_SP6R, FPC_SP7X, FPC_SP7Y, " +
								 "FPC_SP7Z, FPC_SP7R, FPC_SP8X, FPC_SP8Y, FPC_SP8Z, FPC_SP8R, FPC_SP9X, FPC_SP9Y, FPC_SP9Z, FPC_SP9R, FPC_OX, FPC_OY, " +
								 "FPC_OZ, FPC_OA, FPC_LB, FPC_RI, FPC_RF, FPC_SP1ZB, FPC_SP2ZB, FPC_SP3ZB, FPC_SP4ZB, FPC_SP5ZB, FPC_SP6ZB, FPC_SP7ZB, FPC_SP8ZB, FPC_SP9ZB " +
								 "FROM " + NormeLin.Plm.Feedback.FeedbackPntCsl.FeedbackPntCsl_Table.c_kTableName + 
								 NormeLin.Plm.Component.Component_Factory.LeftJoinCommonReferentialSql(System.Environment.NewLine) + " " +
                                 System.Environment.NewLine;

				// Each condition sits on its own line after the join text. Every value arrives as
				// a parameter rather than being spliced into the string.
				request = request + "WHERE tbl_FEEDBACK_POINTCLOUD.CPY_ID = @cpyId" + System.Environment.NewLine; 									
				request = request + "AND Component.CNC_NAME = @cnc" + System.Environment.NewLine;					 
				request = request + "AND FPC_DAT = @dat" + System.Environment.NewLine;
				request = request + "AND FPC_TIM = @tim" + System.Environment.NewLine;				
				request = request + " ORDER BY FPC_ID";

				cmd = ConnexionManager.PlmMain.GetCommand(request);
				// The parameters are added as cpyId, dat, tim, then cnc, which differs from the
				// WHERE order, so they must bind by their @ names.
				ConnexionManager.PlmMain.AddParameter(cmd, "@cpyId", System.Data.DbType.Int32, cpyId);
				ConnexionManager.PlmMain.AddParameter(cmd, "@dat", System.Data.DbType.Int32, dat);
				ConnexionManager.PlmMain.AddParameter(cmd, "@tim", System.Data.DbType.Int32, tim);
				ConnexionManager.PlmMain.AddParameter(cmd, "@cnc", System.Data.DbType.String, cnc);
				
				// Starts as null and is filled through the ref argument of the adapter call below.
				SP_DataTable dt = null;
				// Replaces m_da with the adapter for this filtered query; the table keeps it too.
				m_da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
				return new FeedbackPntCsl_Table(dt);
			}
			catch
			{
				// Any failure lands here, from building the command to filling the table. If it
				// comes before the adapter call returns, m_da keeps the adapter it already held.
				return null;
			}
		}

		/// <summary>
		/// Returns every feedback row with the given COM_ID, ascending by FPC_ID. There is no join
		/// here, so the column names need no table prefix.
		/// </summary>
		public static FeedbackPntCsl_Table GetByComId(int comId)
		{
			try
			{
				System.Data.Common.DbCommand cmd;

				string request = "SELECT FPC_ID, CPY_ID, WS_ID, COM_ID, DWG_ID, ASS_ID, PCE_ID, " +
								 "FPC_DAT, FPC_TIM, FPC_DAT_DEB, FPC_COM, FPC_DWG, FPC_ASS, FPC_PCE, FPC_V1X, FPC_V1Y, FPC_V2X, FPC_V2Y, " +
								 "FPC_V3X, FPC_V3Y, FPC_V4X, FPC_V4Y, FPC_CP1X, FPC_CP1Y, FPC_CP1Z, FPC_CP1R, FPC_CP2X, FPC_CP2Y, FPC_CP2Z, " +
								 "FPC_CP2R, FPC_CP3X, FPC_CP3Y, FPC_CP3Z, FPC_CP3R, FPC_CP4X, FPC_CP4Y, FPC_CP4Z, FPC_CP4R, FPC_CP5X, FPC_CP5Y, " +
								 "FPC_CP5Z, FPC_CP5R, FPC_CP6X, FPC_CP6Y, FPC_CP6Z, FPC_CP6R, FPC_CP7X, FPC_CP7Y, FPC_CP7Z, FPC_CP7R, FPC_CP8X, " +
								 "FPC_CP8Y, FPC_CP8Z, FPC_CP8R, FPC_CP9X, FPC_CP9Y, FPC_CP9Z, FPC_CP9R, FPC_SP1X, FPC_SP1Y, FPC_SP1Z, FPC_SP1R, " +
								 "FPC_SP2X, FPC_SP2Y, FPC_SP2Z, FPC_SP2R, FPC_SP3X, FPC_SP3Y, FPC_SP3Z, FPC_SP3R, FPC_SP4X, FPC_SP4Y, FPC_SP4Z, " +
								 "FPC_SP4R, FPC_SP5X, FPC_SP5Y, FPC_SP5Z, FPC_SP5R, FPC_SP6X, FPC_SP6Y, FPC_SP6Z, FPC_SP6R, FPC_SP7X, FPC_SP7Y, " +
								 "FPC_SP7Z, FPC_SP7R, FPC_SP8X, FPC_SP8Y, FPC_SP8Z, FPC_SP8R, FPC_SP9X, FPC_SP9Y, FPC_SP9Z, FPC_SP9R, FPC_OX, FPC_OY, " +
								 "FPC_OZ, FPC_OA, FPC_LB, FPC_RI, FPC_RF, FPC_SP1ZB, FPC_SP2ZB, FPC_SP3ZB, FPC_SP4ZB, FPC_SP5ZB, FPC_SP6ZB, FPC_SP7ZB, FPC_SP8ZB, FPC_SP9ZB " +
								 "FROM " + NormeLin.Plm.Feedback.FeedbackPntCsl.FeedbackPntCsl_Table.c_kTableName + " " +
                                 System.Environment.NewLine;

				// The tab after WHERE is plain whitespace to SQL.
				request = request + "WHERE 	COM_ID = @comId" + System.Environment.NewLine;
				request = request + " ORDER BY FPC_ID";

				cmd = ConnexionManager.PlmMain.GetCommand(request);
				ConnexionManager.PlmMain.AddParameter(cmd, "@comId", System.Data.DbType.Int32, comId);

				SP_DataTable dt = null;
				// Replaces m_da in the same way as GetExistingRawKey, so a later Save of a table
				// that carries no adapter goes through this one.
				m_da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
				return new FeedbackPntCsl_Table(dt);
			}
			catch
			{
				// Callers get null rather than an empty table on failure and must check for it.
				return null;
			}
		}

		/// <summary>
		/// Refills a table object that the caller already holds, using the same procedure as
		/// GetAll. m_da is updated the same way.
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable( ConnexionManager.PlmMain.GetSPAll("SOLVEVAN_FEEDBACK_POINTCLOUD_SelectAll", ref m_da));
		}

		public static void DeleteAll()
		{
			// Runs the procedure without arguments. No table object is involved and m_da is left
			// as it is.
			ConnexionManager.PlmMain.DeleteAll("SOLVEVAN_FEEDBACK_POINTCLOUD_DeleteAll");
		}

		public static int NbEnregistrement()
		{
			// Counts the rows of the whole table by its name, independent of m_da and of any
			// loaded table.
			return ConnexionManager.PlmMain.GetRowCount(NormeLin.Plm.Feedback.FeedbackPntCsl.FeedbackPntCsl_Table.c_kTableName);
		}

		public static void Save(FeedbackPntCsl_Table tblFeedbackPntCsl)
		{
			// Writes pending inserts, updates and deletes of the table through the adapter that
			// filled it, or through m_da when the table carries none.
			ConnexionManager.PlmMain.SaveTable(tblFeedbackPntCsl.DbDataAdapter ?? m_da, tblFeedbackPntCsl);
		}
    }
 }
