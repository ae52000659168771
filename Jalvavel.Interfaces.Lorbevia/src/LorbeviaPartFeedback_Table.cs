/*
 * Describes the LorbeviaPartFeedback table: its name, its columns, its key and the standard
 * columns. Saving is sent to LorbeviaPartFeedback_Factory.Save, which uses the adapter kept from
 * the last GetEmptyTable call. Each new row is written by calling the LorbeviaPartFeedback_Insert
 * stored procedure, and both the built command and a log message are logged.
 */
using System;
using NormeLin;
using System.Data;

namespace Jalvavel.Interfaces.Lorbevia
{
    public class LorbeviaPartFeedback_Table : Table<LorbeviaPartFeedback_Row>
    {
        public LorbeviaPartFeedback_Table(SP_DataTable dt) : base(dt)
        {
        }

        public LorbeviaPartFeedback_Table()
        {
        }

        protected override void SetDescription()
        {
            this.nomTable = "[dbo].[LorbeviaPartFeedback]";
            // These column names must match the names used by LorbeviaPartFeedback_Row's
            // properties and by the insert parameters.
            this.CreateColumn("spBarId", "soLineId", "batch", "sequence", "part", "reject", "endDate", "endTime");
            this.CreateKey();
            this.CreateStandardColumn();
        }

        /// <summary>
        /// Saving depends on the factory's static adapter, so the table should come from
        /// LorbeviaPartFeedback_Factory.GetEmptyTable.
        /// </summary>
        protected override void GoFactorySave()
        {
            LorbeviaPartFeedback_Factory.Save(this);
        }

        protected override System.Data.Common.DbCommand BuildInsertCommand(SP_DataRow row)
        {
            System.Data.SqlClient.SqlParameter parameter;
            // The row is viewed as a LorbeviaPartFeedback_Row so its typed getters, such as
            // endTime's zero default, supply the values.
            LorbeviaPartFeedback_Row r = row.ToSpRow<LorbeviaPartFeedback_Row>();
            System.Data.Common.DbCommand result = ConnectionSQLServer.CurrentConnection.GetCommand("[dbo].[LorbeviaPartFeedback_Insert]");
            result.CommandType = System.Data.CommandType.StoredProcedure;
            // A null spBarId is sent as DBNull.Value rather than as a null reference.
            ConnectionSQLServer.CurrentConnection.AddParameter(result, "@sp_spBarId", System.Data.DbType.String, r.spBarId != null ? (object)r.spBarId : System.DBNull.Value);
            ConnectionSQLServer.CurrentConnection.AddParameter(result, "@sp_endDate", System.Data.DbType.Date, r.endDate);
            ConnectionSQLServer.CurrentConnection.AddParameter(result, "@sp_sequence", System.Data.DbType.Int32, r.sequence);
            // endTime needs the SQL Server Time type, which DbType does not express here, so this
            // parameter is built directly as a SqlParameter and added to the command further down.
            parameter = (System.Data.SqlClient.SqlParameter)result.CreateParameter();
            parameter.Value = r.endTime;
            parameter.SqlDbType = System.Data.SqlDbType.Time;
            parameter.ParameterName = "@sp_endTime";
            ConnectionSQLServer.CurrentConnection.AddParameter(result, "@sp_soLineId", System.Data.DbType.Int64, r.soLineId);
            result.Parameters.Add(parameter);
            ConnectionSQLServer.CurrentConnection.AddParameter(result, "@sp_part", System.Data.DbType.String, r.part);
            ConnectionSQLServer.CurrentConnection.AddParameter(result, "@sp_batch", System.Data.DbType.Int64, r.batch);
            ConnectionSQLServer.CurrentConnection.AddParameter(result, "@sp_reject", System.Data.DbType.Boolean, r.reject);
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, "LorbeviaPartFeedback insert command built", "", "");
            ValvoNia.Base.Log.WriteDbCommand(result);
            return result;
        }
    }
}
