/*
 * Records work units in WorkUnit_Table and tracks each one by the GUID the database assigns on
 * insert. GetNewWorkUnit opens a dedicated connection per work unit and stores it in
 * dbConnections. UpdateProgress and CloseWorkUnit look that connection up and throw
 * InvalidOperationException when this instance is not tracking the GUID, so the expected order is
 * create, any progress updates, then close. GetProgress and GetResult read through the shared base
 * Connection instead, so they work for any GUID in the table, tracked or not.
 */
using System;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.WorkUnit;
using Jalvavel.Logic.Objects.WorkUnit;
using System.Collections.Concurrent;

namespace NormeLin.Plm.Providers.WorkUnit
{
    internal class WorkUnitProvider : ProviderBase, IWorkUnitProvider
    {
        /// <summary>
        /// Holds the connections of open work units, keyed by work unit GUID; an entry lives from
        /// GetNewWorkUnit until a CloseWorkUnit call that updates at least one row.
        /// </summary>
        ConcurrentDictionary<Guid, ParametredConnectionMsSql> dbConnections = new ConcurrentDictionary<Guid, ParametredConnectionMsSql>();


        public WorkUnitProvider (IDbParams dbParams) : base(dbParams)
        {
        }


        public Guid GetNewWorkUnit (Guid typeGuid, string label, WorkUnitProgressMode progressMode)
        {
            string sql;
            Guid res;

            // A fresh connection is built from dbParams rather than using the shared one, so each
            // open work unit keeps its own connection until it is closed.
            ParametredConnectionMsSql dbConnection =
                new ParametredConnectionMsSql(dbParams.DbServer,
                                              dbParams.DbDatabase,
                                              dbParams.DbUser,
                                              dbParams.DbPassword,
                                              dbParams.EmpId,
                                              dbParams.UserId);

            // OUTPUT INSERTED.[GUID] makes the insert return the key the database generated, which
            // the scalar call below reads and unboxes to Guid.
            sql = @"INSERT INTO [Data_Prod_A4J_Base].[dbo].[WorkUnit_Table] (WUTypeID, [Label], ProgressMode, [Timestamp])
			        OUTPUT INSERTED.[GUID]
			        VALUES (@TYPEGUID, @LABEL, @PROGRESSMODE, @TIMESTAMP)";

            System.Data.Common.DbCommand cmd = dbConnection.GetCommand(sql);
            dbConnection.AddGuidParameter(cmd, "@TYPEGUID", typeGuid);
            dbConnection.AddStringParameter(cmd, "@LABEL", label);
            dbConnection.AddIntParameter(cmd, "@PROGRESSMODE", (int)progressMode);
            dbConnection.AddDateTimeParameter(cmd, "@TIMESTAMP", DateTime.Now);

            res = (Guid) dbConnection.ExecDbCommandScalar(cmd, false);

            dbConnections.TryAdd(res, dbConnection);

            return res;
        }


        public void CloseWorkUnit (Guid guid, string result, string log)
        {
            System.Data.Common.DbCommand cmd;
            ParametredConnectionMsSql dbConnection = null;

            if (dbConnections.TryGetValue(guid, out dbConnection))
            {
                // The Log and Result fragments are chosen by the same null checks that later
                // decide whether @LOG and @RESULT are bound, so the SQL text and its parameters
                // must stay in step; each fragment ends with a comma because Timestamp is always
                // the last assignment. For example, with log null and result "OK", only @GUID,
                // @RESULT and @TIMESTAMP are bound.
                string sql = String.Format(
                @"UPDATE [Data_Prod_A4J_Base].[dbo].[WorkUnit_Table] 
                  SET
                    {0}
                    {1}
                    [Timestamp] = @TIMESTAMP
                  WHERE
                    [GUID] = @GUID",
                 "[Log] = @LOG,".If(log != null),
                 "[Result] = @RESULT,".If(result != null));

                cmd = dbConnection.GetCommand(sql);
                dbConnection.AddGuidParameter(cmd, "@GUID", guid);
                if (log != null)
                    dbConnection.AddStringParameter(cmd, "@LOG", log);
                if (result != null)
                    dbConnection.AddStringParameter(cmd, "@RESULT", result);
                dbConnection.AddDateTimeParameter(cmd, "@TIMESTAMP", DateTime.Now);

                // Only a matched row releases the connection: it is closed, dropped from
                // dbConnections and disposed. When no row matches, the exception leaves the entry
                // tracked.
                if (dbConnection.ExecDbCommandNonQuery(cmd, false) > 0)
                {
                    ParametredConnectionMsSql removedConnection;
                    dbConnection.CloseConnection ();
                    dbConnections.TryRemove (guid, out removedConnection);
                    dbConnection.Dispose ();
                    removedConnection = null;
                    return;
                }
                else
                    throw new InvalidOperationException();
            }
            else
                throw new InvalidOperationException();
        }


        public void UpdateProgress (Guid guid, int value)
        {
            System.Data.Common.DbCommand cmd;
            ParametredConnectionMsSql dbConnection = null;

            if (dbConnections.TryGetValue(guid, out dbConnection))
            {
                // The inclusive 0 to 100 check runs after the lookup, so an untracked GUID reports
                // InvalidOperationException even when the value is out of range.
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("progress");

                string sql = @"UPDATE [Data_Prod_A4J_Base].[dbo].[WorkUnit_Table]
                               SET
                                    [Progress] = @PROGRESS,
                                    [Timestamp] = @TIMESTAMP
                               WHERE
                                    [GUID] = @GUID";

                    cmd = dbConnection.GetCommand(sql);

                    dbConnection.AddGuidParameter(cmd, "@GUID", guid);
                    dbConnection.AddIntParameter(cmd, "@PROGRESS", value);
                    dbConnection.AddDateTimeParameter(cmd, "@TIMESTAMP", DateTime.Now);

                    // Zero affected rows means the tracked GUID no longer matches any row in the
                    // table.
                    if (dbConnection.ExecDbCommandNonQuery(cmd, false) == 0)
                        throw new InvalidOperationException();
            }
            else
                throw new InvalidOperationException();
        }


        public int GetProgress (Guid guid)
        {
            const string sql = @"SELECT [Progress] 
                                 FROM [Data_Prod_A4J_Base].[dbo].[WorkUnit_Table]
                                 WHERE [GUID] = @GUID";

            var cmd = base.Connection.GetCommand(sql);

            base.Connection.AddGuidParameter(cmd, "@GUID", guid);

            // The scalar is unboxed straight to int, with no handling for a missing row or a NULL
            // Progress.
            return (int) base.Connection.ExecDbCommandScalar(cmd, false);
        }


        public string GetResult (Guid guid)
        {
            const string sql = @"SELECT [Result] 
                                 FROM [Data_Prod_A4J_Base].[dbo].[WorkUnit_Table]
                                 WHERE [GUID] = @GUID";

            var cmd = base.Connection.GetCommand(sql);

            base.Connection.AddGuidParameter(cmd, "@GUID", guid);

            // The (string) cast lets a null scalar through as null, but any other non-string value
            // fails the cast.
            return (string) base.Connection.ExecDbCommandScalar(cmd, false);
        }

    }
}
