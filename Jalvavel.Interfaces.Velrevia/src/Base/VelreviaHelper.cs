/*
 * Static holder for one shared Velrevia connection and a cached profile table, both built on first
 * use and released by Dispose. ConnectionOptions must be set before Connection is first read. Once
 * the connection exists, later changes to the options have no effect until Dispose clears it.
 * DoConnectionTest opens its own short-lived connection, so options can be checked without
 * touching the shared one. The stock query runs through the shared connection.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Data.Common;
using NormeLin.Base.Profile;
using NormeLin;
using Jalvavel.Interfaces.Velrevia.Base;
using Jalvavel.Interfaces.Velrevia.Data;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    internal static class VelreviaHelper
    {
        public const string JDEwardsName = "JDEwards";
        public const string DateTimeFormat = "yyyyMMddHHmmss";
        public const string PrettyDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string LiteralDateFormat = "CYYDDD";

        /// <summary>
        /// Cached shared connection; it is null until Connection is first read, and null again
        /// after Dispose.
        /// </summary>
        private static VelreviaConnection velreviaConnection = null;
        private static Profile_Table profileTable = null;
        private static ConnectionOptions connectionOptions;
        public static ConnectionOptions ConnectionOptions
        {
            get { return connectionOptions; }
            set { connectionOptions = value; }
        }
        
        public static VelreviaConnection Connection
        {
            get
            {
                if (velreviaConnection == null)
                {
                    // Options are checked only here, when the connection is first created; a null
                    // value throws and leaves the cache empty, so a later read can try again.
                    if (ConnectionOptions == null) throw new ArgumentNullException("ConnectionOptions");
                    velreviaConnection = new VelreviaConnection(ConnectionOptions.Dsn, ConnectionOptions.User, ConnectionOptions.PasswordDecrypted);
                }
                return velreviaConnection;
            }
        }
        public static Profile_Table ProfileTable
        {
            get
            {
                if (profileTable == null)
                {
                    Log.WriteLog(LogEventType.Trace, "Loading profile...");
                    // Loaded once; the cached table is reused until Dispose resets it to null.
                    profileTable = Profile_Factory.GetAll();
                }
                return profileTable;
            }
        }

        public static bool DoConnectionTest(ConnectionOptions options)
        {
            VelreviaConnection tmpConnection = null;
            try
            {
                tmpConnection = new VelreviaConnection(options.Dsn, options.User, options.PasswordDecrypted);
                using (DbCommand cmd = tmpConnection.GetCommand("SELECT SYSUSER"))
                {
                    Log.WriteLog(LogEventType.Trace, "Testing connection with SQL query: " + cmd.CommandText);
                    object result = tmpConnection.ExecDbCommandScalar(cmd, false);
                    Log.WriteLog(LogEventType.Trace, "Result: " + ((result ?? "null")?.ToString()));
                    // Only a non-null scalar counts as success; a null result returns false
                    // instead of throwing.
                    return result != null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Closing the temporary connection is best effort: a failure here is swallowed so
                // it cannot replace the test's result or exception.
                try
                {
                    if (tmpConnection != null) tmpConnection.CloseConnexion();
                }
                catch { }
            }
        }

        public static DbDataReader GetStockReaderWithAggregate(string company, string[] itemCodes)
        {
            DbCommand cmd = null;
            // Each item code gets its own named parameter, numbered by position; for codes
            // {"A","B"} the clause becomes PCIC1 IN (@ITEMCODE0,@ITEMCODE1), and each name is
            // bound to its code below.
            string[] itemCodeParams = itemCodes.Select((code, index) => "@ITEMCODE" + index).ToArray();
            string commandStr = "SELECT * FROM " + TableConstants.StockTable + " WHERE PCIC1 IN (" + string.Join(",", itemCodeParams) + ")";
            commandStr = commandStr.Replace("@PART_LENGTH_MM", (25.4).ToString());
            commandStr = commandStr.Replace("@END_SURFACE_MM2", (12).ToString());
            cmd = Connection.GetCommand(commandStr);
            Connection.AddParameter(cmd, "@COMPANYID", company);
            for (int i = 0; i < itemCodes.Length; i++)
                Connection.AddParameter(cmd, itemCodeParams[i], itemCodes[i]);
            // The reader is returned open on the shared connection; closing it is left to the
            // caller.
            return Connection.GetReader(cmd);
        }
                
        public static void Dispose()
        {
            // The connection is closed before the field is cleared, and then the plate feedback
            // factory and the profile cache are reset, so the next Connection or ProfileTable read
            // builds them again.
            if (velreviaConnection != null)
            {
                velreviaConnection.CloseConnexion();
                velreviaConnection = null;
            }
            Data.VelreviaPlateFeedback_Factory.Dispose();
            profileTable = null;
        }
    }
}
