/*
 * Reads rows of NESTDET_WS_TOOL, joined to NESTDET_DET to bring in NED_GUID, through the PlmMain
 * connection, and writes edited tables back. Each query method builds its SQL from Select plus an
 * optional WHERE clause, runs it, wraps the filled SP_DataTable in a Nestdet_Ws_Tool_Table, and
 * returns null if any step throws. Every query stores its data adapter in one static field that
 * Save reuses, so a later query replaces the adapter for all callers.
 */
namespace NormeLin.Plm.Nestdet_Ws_Tool {
	using System;
    using System.Data.Common;
	using System.Data;
	using System.Linq;
	using System.Text;

    using NormeLin;

	/// <summary>
	/// Provides access to the database table NESTDET_WS_TOOL.
	/// </summary>
	public class Nestdet_Ws_Tool_Factory {
		/// <summary>
		/// Holds the adapter of whichever query ran last; it stays null until a query has filled a
		/// table.
		/// </summary>
		private static DbDataAdapter dataAdapter;

		/// <summary>
		/// Uses the adapter from the most recent query, so the table passed in should come from
		/// that query's result.
		/// </summary>
		static public void Save (Nestdet_Ws_Tool_Table table) {
			ConnexionManager.PlmMain.SaveTable(dataAdapter, table);
		}

		/// <summary>
		/// Gets all Nestdet_Ws_Tool rows from database.
		/// </summary>
		/// <returns>Result in a <see cref="Nestdet_Ws_Tool_Table"/>.</returns>
		static public Nestdet_Ws_Tool_Table GetAll() {
			DbCommand cmd = null;
			Nestdet_Ws_Tool_Table output = null;
			SP_DataTable table = null;

			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(Select());

				cmd = ConnexionManager.PlmMain.GetCommand(sb.ToString());
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);

				table.TableName = "Nestdet_Ws_Tool";
				output = new Nestdet_Ws_Tool_Table(table);
			} catch (Exception ex) {
				// Any failure, such as a connection or SQL error, yields null instead of an
				// exception, so callers must check the result for null.
				output = null;
			}
			return output;
		}

		/// <summary>
		/// Gets all rows from database where <see cref="Nestdet_Ws_Tool_Row.NED_ID"/> = nesId.
		/// </summary>
		/// <param name="nesId">The search identifier of item.</param>
		/// <param name="withEmptyQuantity">True: get also empty quantity</param>
		/// <returns>Result in a <see cref="Nestdet_Ws_Tool_Table"/>.</returns>
		static public Nestdet_Ws_Tool_Table GetByNesId(int nesId, bool withEmptyQuantity = true) {
			DbCommand cmd = null;
			Nestdet_Ws_Tool_Table output = null;
			SP_DataTable table = null;

			try {
				StringBuilder sb = new StringBuilder();
				sb.Append(Select());
				// Filters on the foreign key to NESTDET_DET and binds nesId as a parameter rather
				// than putting it into the SQL text.
				sb.AppendLine("WHERE   NWT_NED_ID = @NWT_NED_ID");
                if (!withEmptyQuantity) {
                    // Keeps only rows whose quantity is non-null and numeric according to
                    // ISNUMERIC: '3' stays, while NULL or 'abc' are dropped.
                    sb.AppendLine(" AND     NWT_QTY is not null and 1 = isnumeric(NWT_QTY)");
                };


                cmd = ConnexionManager.PlmMain.GetCommand(sb.ToString());
				ConnexionManager.PlmMain.AddParameter(cmd, "NWT_NED_ID", DbType.Int32, nesId);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table);

				table.TableName = "Nestdet_Ws_Tool";
				output = new Nestdet_Ws_Tool_Table(table);
				// Unlike GetAll, this sets NWT_ID as the primary key so that rows can be found by
				// key.
				output.SetPrimaryKey(new string[] { "NWT_ID" });
			} catch (Exception ex) {
				output = null;
			}
			return output;
		}

		/// <summary>
		/// Gets all rows from database for the workstation and material of the material form mefId.
		/// </summary>
		/// <param name="mefId">The search identifier of item.</param>
		/// <returns>Result in a <see cref="Nestdet_Ws_Tool_Table"/>.</returns>
		static public Nestdet_Ws_Tool_Table GetByMefId(int mefId) {
			DbCommand cmd = null;
			Nestdet_Ws_Tool_Table output = null;
			SP_DataTable table = null;

			try {
				// Yields the material GUID of form MEF_ID; each copy of this text and the
				// workstation lookup share the single @MEF_ID parameter.
				string subSelectStr = @"(	SELECT 		MEF_MAT_GUID
											FROM		MTF_MATERIAU_FORME
											WHERE 		MEF_ID = @MEF_ID
										)";

				// Matches a row whose type is 'M', 'N' or the form's material GUID with NED_GUID
				// 'NOT_DEFINED', or whose type and NED_GUID both equal that GUID with a zero
				// quantity, meaning numeric 0, NULL or the text '0'.
				string subCriteriaStr = @"(			(NWT_TYP = 'M' AND NED_GUID = 'NOT_DEFINED') 
										OR			(NWT_TYP = 'N' AND NED_GUID = 'NOT_DEFINED') 
										OR 			(NWT_TYP = " + subSelectStr + " AND NED_GUID = 'NOT_DEFINED') 	 " + Environment.NewLine +

										"OR			(NWT_TYP = " + subSelectStr + " AND NED_GUID = " + subSelectStr + "  " + Environment.NewLine +
										"			AND ( (isnumeric(NWT_QTY) = 1 AND cast (NWT_QTY as float) = 0) OR ISNULL([NWT_QTY],'0') = '0' ) )    " + Environment.NewLine +
										")";

				// Limits rows to the workstation stored for MEF_ID; with '=' a subquery returning
				// several WS_ID values raises an SQL error, which the catch turns into null, and
				// one returning none gives an empty table.
				string postSelectStr = @" WHERE	WS_ID = (SELECT	WS_ID
														 FROM		Posnes_Ws_Mode_Cal_Ref
														 WHERE		MEF_ID = @MEF_ID
													   )AND	" + subCriteriaStr;

								
				StringBuilder sb = new StringBuilder();
				sb.Append(Select());
				sb.AppendLine(postSelectStr);

				cmd = ConnexionManager.PlmMain.GetCommand(sb.ToString());
				ConnexionManager.PlmMain.AddParameter(cmd, "MEF_ID", DbType.Int32, mefId);
				dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table);

				table.TableName = "Nestdet_Ws_Tool";
				output = new Nestdet_Ws_Tool_Table(table);
				output.SetPrimaryKey(new string[] { "NWT_ID" });
			} catch (Exception ex) {
				output = null;
			}
			return output;
		}

		/// <summary>
		/// Holds the column list and join used by every query; callers append their WHERE after its
		/// last line, and top10 inserts TOP 10.
		/// </summary>
		private static string Select(bool top10 = false) {
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT ");
			if (top10) sb.Append("TOP 10 ");
			sb.AppendLine("NWT_ID");
			sb.AppendLine("      ,[NWT_NED_ID]");
			sb.AppendLine("      ,[NWT_NAM]");
			sb.AppendLine("      ,[NWT_TYP]");
			sb.AppendLine("      ,[NWT_DES]");
			sb.AppendLine("      ,[NWT_QTY]");
			sb.AppendLine("      ,[NED_GUID]");
			sb.AppendLine("FROM [NESTDET_WS_TOOL]");
			sb.AppendLine("JOIN [NESTDET_DET] on NWT_NED_ID = NED_ID");
			return sb.ToString();
		}
	}
}
