/*
 * Builds a snapshot of SQL Server sessions that hold locks and links each one to an application
 * user. LockSummary_Table declares five columns and a key with no field.
 * LockSummary_Factory.GetAll runs one query over the server's dynamic management views, fills an
 * SP_DataTable through PlmMain, marks the server-derived columns read-only and wraps the result.
 * The adapter for that fill is kept in a static field shared by all calls.
 */
using NormeLin.Base;
using System;
using System.Data.SqlClient;
using System.Windows;
using static NormeLin.ConnexionManager;
using System.Data.Common;
using ValvoNia.Base.Tools;


namespace NormeLin.Base.LockSummary
{
    public class LockSummary_Table : Table<LockSummary_Row>
    {
        public LockSummary_Table(SP_DataTable dt) : base(dt) { }
        public LockSummary_Table() : base() { }

        protected override void SetDescription()
        {
            nomTable = "LOCKSUMMARY"; 
            sChampId = "";
            this.CreateColumn(new string[] { "USR_ID", "EMP_ID", "USR_NAM", "COMPUTER", "CONNECTED" });
            this.CreateKey();
        }
    }


    public static class LockSummary_Factory
    {
        /// <summary>
        /// Overwritten by each GetAll call that reaches the fill, so it holds only the most recent
        /// adapter.
        /// </summary>
        static DbDataAdapter dataAdapter;

        public static LockSummary_Table GetAll()
        {
            DbCommand selectCommand = null;
            SP_DataTable dt = null;

            try
            {
                string sqlQuery = "SELECT *" + Environment.NewLine;
                sqlQuery += "FROM" + Environment.NewLine;
                sqlQuery += "(" + Environment.NewLine;
                // Because every join is inner, only sessions with locks, a current request, an
                // open transaction and a connection survive. The sysprocesses subquery further
                // keeps only spids whose kpid is above zero.
                sqlQuery += "	SELECT lcks.SPID" + Environment.NewLine;
                sqlQuery += "		, sess.program_name AS LOGIN_NAME" + Environment.NewLine;
                sqlQuery += "		, sess.host_name AS COMPUTER" + Environment.NewLine;
                sqlQuery += "		, sess.login_name AS CONNECTED" + Environment.NewLine;
                sqlQuery += "	FROM sys.dm_tran_locks locks" + Environment.NewLine;
                sqlQuery += "	INNER JOIN sys.dm_exec_requests reqs" + Environment.NewLine;
                sqlQuery += "		ON locks.request_session_id = reqs.session_id" + Environment.NewLine;
                sqlQuery += "	INNER JOIN sys.dm_tran_session_transactions tsn" + Environment.NewLine;
                sqlQuery += "		ON reqs.session_id = tsn.session_id" + Environment.NewLine;
                sqlQuery += "	INNER JOIN sys.dm_exec_connections conns" + Environment.NewLine;
                sqlQuery += "		ON conns.session_id = tsn.session_id" + Environment.NewLine;
                sqlQuery += "	INNER JOIN sys.dm_exec_sessions sess" + Environment.NewLine;
                sqlQuery += "		ON sess.session_id = conns.session_id" + Environment.NewLine;
                sqlQuery += "	INNER JOIN (" + Environment.NewLine;
                sqlQuery += "		SELECT DISTINCT(spid)" + Environment.NewLine;
                sqlQuery += "		FROM sys.sysprocesses" + Environment.NewLine;
                sqlQuery += "		WHERE kpid>0) lcks" + Environment.NewLine;
                sqlQuery += "			ON lcks.spid = sess.session_id" + Environment.NewLine;
                // Grouping collapses the many lock rows of one session into a single row per spid,
                // command, login, program and host.
                sqlQuery += "	GROUP BY lcks.spid, reqs.command" + Environment.NewLine;
                sqlQuery += "			, sess.login_name, sess.program_name, sess.host_name" + Environment.NewLine;
                sqlQuery += ") lcks" + Environment.NewLine;
                // The left join keeps sessions that match no user, leaving USR_ID, USR_NAM and
                // EMP_ID null for them. Users with an empty USR_USRWIN take no part in the match.
                sqlQuery += "LEFT JOIN (" + Environment.NewLine;
                sqlQuery += "	SELECT usr.*" + Environment.NewLine;
                sqlQuery += "		, emp.emp_id" + Environment.NewLine;
                sqlQuery += "	FROM" + Environment.NewLine;
                sqlQuery += "	(" + Environment.NewLine;
                sqlQuery += "		SELECT usr_id" + Environment.NewLine;
                sqlQuery += "			,USR_USRWIN AS LOGIN_NAME" + Environment.NewLine;
                sqlQuery += "			,USR_NAM" + Environment.NewLine;
                sqlQuery += "		FROM USER_X" + Environment.NewLine;
                sqlQuery += "		WHERE USR_USRWIN!=''" + Environment.NewLine;
                sqlQuery += "	) usr" + Environment.NewLine;
                // Employees are paired with users when EMP_USRWIN equals USR_USRWIN; a user with
                // no such employee keeps a null emp_id.
                sqlQuery += "	LEFT JOIN (" + Environment.NewLine;
                sqlQuery += "		SELECT emp.emp_id" + Environment.NewLine;
                sqlQuery += "			,EMP_USRWIN AS LOGIN_NAME" + Environment.NewLine;
                sqlQuery += "		FROM EMPLOYE emp" + Environment.NewLine;
                sqlQuery += "		WHERE EMP_USRWIN!=''" + Environment.NewLine;
                sqlQuery += "	) emp ON usr.LOGIN_NAME = emp.LOGIN_NAME" + Environment.NewLine;
                // The session side is matched on its column aliased LOGIN_NAME, which the inner
                // query takes from sess.program_name.
                sqlQuery += ") usrs ON lcks.LOGIN_NAME = usrs.LOGIN_NAME" + Environment.NewLine;

                selectCommand = ConnexionManager.PlmMain.GetCommand(sqlQuery);
                dataAdapter = PlmMain.GetSPTableEtDataAdapter(selectCommand, ref dt);

                // These three columns come from the session views; with ReadOnly set, assigning
                // them on a row already in the table throws.
                dt.Columns["CONNECTED"].ReadOnly = true;
                dt.Columns["LOGIN_NAME"].ReadOnly = true;
                dt.Columns["COMPUTER"].ReadOnly = true;

                return new LockSummary_Table(dt);
            }
            catch
            {
                // Any exception while building the command, filling or setting up the columns ends
                // in null, so callers must check the result.
                return null;
            }
        }

      
    }

}
