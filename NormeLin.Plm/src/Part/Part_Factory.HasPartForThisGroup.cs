/*
 * Part database helpers built on ConnexionManager: most methods build a DbCommand from SQL text or
 * a stored procedure name, bind values with AddParameter, then run it as a reader, scalar or
 * non-query. The two Fix methods go through ConnexionManager.PlmMain, CheckPart delegates to
 * Project_Factory, and the rest use ConnexionManager.Default. BuildGuidPart, DeleteGuidPart and
 * ValidatePart read the static values CurrentUser.ID and, for the first two, Param.GestionRevision
 * and Env.MachineID at call time. GetCommandForClearUncheckedPart executes nothing; it returns a
 * command paired with a row so it can be run later.
 */
using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base;
using NormeLin.Base.Project;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
	{
        /// <summary>
        /// Answers whether the fabrication group has at least one part passing the query's filters,
        /// by checking HasRows alone; no column value is ever read.
        /// </summary>
        public static bool HasPartForThisGroup(int iIdGrpFab)
        {
            bool o;
            try
            {
                bool hasRows = true;
                DbDataReader dataReader = null;
                string strCmd = string.Empty;
                DbCommand command = null;
                strCmd = "";
                strCmd = strCmd + "SELECT p0.`PceId` " + Environment.NewLine;
                // Part, assembly and drawing state flags must each lie in 1..3, so a flag of 0 or
                // 4 drops the row. Counts and quantities must be positive and kit rows are
                // skipped. NOT EXISTS keeps only assemblies that no other assembly references
                // through AssAss. The inner join to grf0group_fabrication also drops drawings
                // whose IdGrpFab has no group row.
                strCmd = strCmd + @"FROM pce0part AS p0 
		                        INNER JOIN ass0assembly AS a0 ON p0.AssId= a0.AssId  
		                        INNER JOIN dwg0drawing AS d0 ON a0.DwgId= d0.DwgId  
		                        INNER JOIN grf0group_fabrication AS g0 ON d0.IdGrpFab= g0.GpfId 
		                        WHERE p0.PceIntExt = 0 AND p0.PceKit = 0 AND a0.AssKit = 0 
		                            AND p0.PceStateFlags < 4 AND p0.PceStateFlags > 0 
		                            AND a0.AssStateFlags < 4 AND a0.AssStateFlags > 0 
		                            AND d0.DwgStateFlags < 4 AND d0.DwgStateFlags > 0 
		                            AND a0.AssCount > 0 AND p0.PceQty > 0 AND d0.DwgQty > 0
		                            AND NOT EXISTS(SELECT * FROM ass0assembly a WHERE a0.AssId = a.AssAss) 
		                            And d0.IdGrpFab = @grf0_id_grp_fab" + Environment.NewLine;
                command = ConnexionManager.Default.GetCommand(strCmd);
                // The group id is bound as a typed parameter rather than concatenated into the
                // text.
                ConnexionManager.Default.AddParameter(command, "@grf0_id_grp_fab", DbType.Int32, iIdGrpFab);
                try
                {
                    using (dataReader = ConnexionManager.Default.GetReader(command))
                        hasRows = dataReader.HasRows;
                }
                finally
                {
                    // If GetReader throws, dataReader is still null and these calls do nothing;
                    // otherwise they run on a reader the using block has already disposed.
                    dataReader?.Close();
                    dataReader?.Dispose();
                }
                o = hasRows;
            }
            catch
            {
                // Any failure, whether connection or SQL, gives true, the same answer as finding a
                // part.
                o = true;
            }
            return o;
        }

		public static string CanDeletePart(int iDwgId, int iAssId, int iPceId)
		{
			string str = string.Empty;
			DbCommand command = default;
			
            command = ConnexionManager.Default.GetCommand("plm_delete_pce_revision");
            command.CommandType = CommandType.StoredProcedure;
            ConnexionManager.Default.AddParameter(command, "@p0_id_dwg", DbType.Int32, iDwgId);
            ConnexionManager.Default.AddParameter(command, "@p0_id_ass", DbType.Int32, iAssId);
            ConnexionManager.Default.AddParameter(command, "@p0_id_pce", DbType.Int32, iPceId);
            ConnexionManager.Default.AddParameter(command, "@p0_message", DbType.String, string.Empty);
            // ExecuteScalar returns null when the procedure yields no rows, and an empty message
            // is returned in that case.
            return command.ExecuteScalar()?.ToString().Trim() ?? string.Empty;
		}

		/// <summary>
		/// Runs sp_fix_pce_tool_revision on the PlmMain connection with no parameters, leaving
		/// CommandType as GetCommand set it and passing false to ExecDbCommandNonQuery.
		/// </summary>
		public static void FixPartToolRevisionError()
		{
            DbCommand dbCommand = null;
            string strCmd = "sp_fix_pce_tool_revision";

            dbCommand = ConnexionManager.PlmMain.GetCommand(strCmd);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
        }

		/// <summary>
		/// Same pattern as FixPartToolRevisionError, but for sp_fix_pce_revision_error.
		/// </summary>
		public static void FixPartRevisionError()
		{
            DbCommand dbCommand = null;
            string strCmd = "sp_fix_pce_revision_error";
            
            dbCommand = ConnexionManager.PlmMain.GetCommand(strCmd);
            ConnexionManager.PlmMain.ExecDbCommandNonQuery(dbCommand, false);
        }

		public static void CorrectPartItem()
		{
            DbCommand command = ConnexionManager.Default.GetCommand("sp_update_pce_item");
            command.CommandType = CommandType.StoredProcedure;
            // CommandTimeout is in seconds, so this procedure gets five minutes.
            command.CommandTimeout = 300;
            try
            {
                ConnexionManager.Default.ExecDbCommandNonQuery(command, true);
            }
            catch (Exception ex)
            {
                // Every exception is wrapped in SP_SQLDatabaseException with the original passed
                // in, so callers see one exception type.
                throw new SP_SQLDatabaseException(ex);
            }
        }

		/// <summary>
		/// Returns true when sp_exist_part_for_project yields any row for the project id and part
		/// name; unlike HasPartForThisGroup, exceptions reach the caller.
		/// </summary>
		public static bool ExistePartForProject(int comId, string pceNam)
		{
			bool checked_ = false;
			DbCommand command = default;
			DbDataReader reader = default;
			
				string strCmd = "sp_exist_part_for_project";
				command = ConnexionManager.Default.GetCommand(strCmd);
                ConnexionManager.Default.AddParameter(command, "@com_id", DbType.Int32, comId);
				ConnexionManager.Default.AddParameter(command, "@pce_name", DbType.String, pceNam);
				using (reader = ConnexionManager.Default.GetReader(command))
				{
					checked_ = reader.HasRows;
					reader.Close();
					reader.Dispose();
				}
			return checked_;
		}

		public static void BuildGuidPart(int pceId)
		{
			DbCommand command = ConnexionManager.Default.GetCommand("plm_build_guid_part");
            command.CommandType = CommandType.StoredProcedure;
            ConnexionManager.Default.AddParameter(command, "@p0_id_pce", DbType.Int32, pceId);
            // The revision flag, user id and machine id are read from static state at call time,
            // so two calls can send different values for the same pceId.
            ConnexionManager.Default.AddBooleanParameter(command, "@p0_gestion_revision", Param.GestionRevision);
            ConnexionManager.Default.AddParameter(command, "@p0_id_user", DbType.Int32, CurrentUser.ID);
            ConnexionManager.Default.AddParameter(command, "@p0_station_delete", DbType.String, Env.MachineID);
            try
            {
                ConnexionManager.Default.ExecDbCommandNonQuery(command, true);
            }
            catch (Exception ex)
            {
                throw new SP_SQLDatabaseException(ex);
            }
        }

		/// <summary>
		/// Sends the same four parameters as BuildGuidPart, but execution errors propagate
		/// unwrapped instead of becoming SP_SQLDatabaseException.
		/// </summary>
		public static void DeleteGuidPart(int pceId)
		{
			DbCommand command = ConnexionManager.Default.GetCommand(@"plm_delete_guid_part");
            command.CommandType = CommandType.StoredProcedure;
            ConnexionManager.Default.AddParameter(command, "@p0_id_pce", DbType.Int32, pceId);
            ConnexionManager.Default.AddBooleanParameter(command, "@p0_gestion_revision", Param.GestionRevision);
            ConnexionManager.Default.AddParameter(command, "@p0_id_user", DbType.Int32, CurrentUser.ID);
            ConnexionManager.Default.AddParameter(command, "@p0_station_delete", DbType.String, Env.MachineID);
            ConnexionManager.Default.ExecDbCommandNonQuery(command, true);
		}

		public static PartCheckState CheckPart(int pceId)
		{
            // Checks one part at item level with the AllParts filter.
            return Project_Factory.CheckPart(CheckPartLevel.Item, pceId, CheckPartFilter.AllParts);
		}
		
		/// <summary>
		/// Builds one batch of 16 fragments. Three of them depend on errorImport (q09/q10, q12/q13,
		/// q15/q16), so both modes send batches of the same length. Fragments q01, q03 and q07 each
		/// appear twice, and their order is the order of execution.
		/// </summary>
		public static PartCheckState ValidatePart(int pceId, bool errorImport)
		{
			DbCommand cmd = null;
			string strCmd = "";

			strCmd = strCmd + "/* validate_part_q01 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q02 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q03 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q04 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q05 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q06 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q07 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q08 */" + Environment.NewLine;
			if (errorImport)
				strCmd = strCmd + "/* validate_part_q09 */" + Environment.NewLine;
			else
				strCmd = strCmd + "/* validate_part_q10 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q01 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q11 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q03 */" + Environment.NewLine;
			if (errorImport)
				strCmd = strCmd + "/* validate_part_q12 */" + Environment.NewLine;
			else
				strCmd = strCmd + "/* validate_part_q13 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q07 */" + Environment.NewLine;
			strCmd = strCmd + "/* validate_part_q14 */" + Environment.NewLine;
			if (errorImport)
				strCmd = strCmd + "/* validate_part_q15 */" + Environment.NewLine;
			else
				strCmd = strCmd + "/* validate_part_q16 */" + Environment.NewLine;

			cmd = ConnexionManager.Default.GetCommand(strCmd);
            // Allows 200 seconds for the whole batch.
            cmd.CommandTimeout = 200;
			ConnexionManager.Default.AddParameter(cmd, "@p0_id_pce", DbType.Int32, pceId);
			ConnexionManager.Default.AddParameter(cmd, "@user_id", DbType.Int32, CurrentUser.ID);
			// DateTime.Now sends local machine time, not UTC.
			ConnexionManager.Default.AddParameter(cmd, "@check_date_time", DbType.DateTime, DateTime.Now);
			// The scalar from the batch becomes a PartCheckState through ToEnumType, with
			// PartWaitingImport passed as its argument.
			return ConnexionManager.Default.ExecDbCommandScalar(cmd, false).ToEnumType(PartCheckState.PartWaitingImport);
		}

        /// <summary>
        /// The text is four blocks of five fragments, each shaped c01, c02, X, c04, Y, where X and
        /// Y differ per block (c03/c05, c06/c07, c08/c09, c10/c11).
        /// </summary>
        public static DbRowCommand GetCommandForClearUncheckedPart(Part_Row partRow)
        {
            DbCommand command = default;
            string strCmd = "";
            strCmd = strCmd + "/* clear_unchecked_part_c01 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c02 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c03 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c04 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c05 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c01 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c02 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c06 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c04 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c07 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c01 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c02 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c08 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c04 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c09 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c01 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c02 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c10 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c04 */" + Environment.NewLine;
            strCmd = strCmd + "/* clear_unchecked_part_c11 */" + Environment.NewLine;
            command = ConnexionManager.Default.GetCommand(strCmd);
            
            // Instead of a fixed value, @pce_id gets the column name PceId and
            // DataRowVersion.Current. The command is then paired with partRow in a DbRowCommand,
            // so the id comes from that row's current PceId value.
            ConnexionManager.Default.AddParameter(command, "@pce_id", DbType.Int32,
                "PceId", DataRowVersion.Current);
            return new DbRowCommand(command, partRow);
        }
	}
}
