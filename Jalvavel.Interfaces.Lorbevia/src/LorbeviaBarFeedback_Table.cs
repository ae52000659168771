/*
 * Maps the LORBEVIA_BAR_FEEDBACK table onto the shared Table base class and supplies the pieces
 * that base class calls back into: the column layout, the save hand-off and the insert command.
 * When a row is inserted, BuildInsertCommand copies the row's fields into the parameters of a
 * stored procedure and logs the command. Running the command is left to the caller. Saving is
 * handed to LorbeviaBarFeedback_Factory and is not done in this class.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;

using ValvoNia.UI;
using ValvoNia.Base.Collections;
using ElnoRa;
using NormeLin;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.GrpFab;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.Single;
using ValvoNia.Cad.Cam;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Enums;
using System.Data.SqlClient;

namespace Jalvavel.Interfaces.Lorbevia
{
    public class LorbeviaBarFeedback_Table : Table<LorbeviaBarFeedback_Row>
    {
        public LorbeviaBarFeedback_Table(SP_DataTable dt) : base(dt) { }

        public LorbeviaBarFeedback_Table() { }
       
        protected override void SetDescription()
        {
            nomTable = "LORBEVIA_BAR_FEEDBACK";

            // Declares the nine feedback columns. CreateKey and CreateStandardColumn then add the
            // key and the shared columns after them.
            CreateColumn(BD.LorbeviaBarFeedback.length , BD.LorbeviaBarFeedback.smartcutSchedId, BD.LorbeviaBarFeedback.cnc , BD.LorbeviaBarFeedback.heatNum
                , BD.LorbeviaBarFeedback.profile , BD.LorbeviaBarFeedback.remnant , BD.LorbeviaBarFeedback.endDate , BD.LorbeviaBarFeedback.endTime , BD.LorbeviaBarFeedback.spBarId);
            CreateKey();
            CreateStandardColumn();
        }
        protected override void GoFactorySave()
        {
            LorbeviaBarFeedback_Factory.Save(this);
        }

        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            SqlParameter prm;

            LorbeviaBarFeedback_Row DataRow = row.ToSpRow<LorbeviaBarFeedback_Row>();

            DbCommand cmd = ConnectionSQLServer.CurrentConnection.GetCommand(BD.LorbeviaBarFeedback.spInsert);

            cmd.CommandType = CommandType.StoredProcedure;

            // The two string fields that may be null, the bar id and the heat number, are replaced
            // by DBNull so the procedure receives SQL NULL. The other values are passed exactly as
            // read from the row.
            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spBarIdParam, DbType.String, DataRow.spBarId.IfNullValue(DBNull.Value));
            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spLengthParam, DbType.Double, DataRow.length);
            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spSchedIdParam, DbType.Int64, DataRow.tag);

            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spCncParam, DbType.Int32, DataRow.cnc);
            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spHeatParam, DbType.String, DataRow.heat.IfNullValue(DBNull.Value));
            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spRemnantParam, DbType.Double, DataRow.remnant);

            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spProfileParam, DbType.String, DataRow.profile);
            ConnectionSQLServer.CurrentConnection.AddParameter(cmd, BD.LorbeviaBarFeedback.spEndDateParam, DbType.Date, DataRow.endDate);

            // The end time is added as a raw SqlParameter typed SqlDbType.Time. The cast requires
            // the command to come from the SQL Server provider and throws InvalidCastException
            // otherwise.
            prm = (SqlParameter)cmd.CreateParameter();
            prm.ParameterName = BD.LorbeviaBarFeedback.spEndTimeParam;
            prm.SqlDbType = SqlDbType.Time;
            prm.Value = DataRow.endTime;
            cmd.Parameters.Add(prm);

            Log.WriteLog(LogEventType.Création_ProfileCad, "Insert bar feedback");

            Log.WriteDbCommand(cmd);

            return cmd;
        }
    }
}
