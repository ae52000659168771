/*
 * Reads and writes workstation attendance records (the WORKSTATION_ACTIVITY table) through the
 * main connection or one passed by the caller, returning results wrapped in WsActivity_Table. Read
 * methods either call stored procedures or build SQL line by line, then fill an SP_DataTable and
 * keep the data adapter they used in the shared static field _daT. Save writes a table back
 * through whatever adapter is stored in _daT at that moment, so it must follow the read that
 * produced that table, with no other read in between. Check-in inserts an open record; check-out
 * loads the newest open provisional record, or creates one, and closes it with an out time. The
 * presence helpers turn the newest open record into a localized present/absent text, and
 * GetActivityInfo reads the last and today's attendance durations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WsActivity;
using ActivityRecordStatus = ValvoNia.Base.Enums.ActivityRecordStatus;

namespace NormeLin.Plm.WsActivity
{
	public static class WsActivity_Factory
	{

		/// <summary>
		/// Adapter from the most recent read; every query method below overwrites it and Save uses
		/// it, so calls on different threads or interleaved reads change which adapter Save gets.
		/// </summary>
		private static DbDataAdapter _daT;

		public static WsActivity_Table GetAll()
		{
			SP_DataTable dataTable = ConnexionManager.PlmMain.GetSPAll("SP_WSA_ALL", ref _daT);
			return new WsActivity_Table(dataTable);
		}

		/// <summary>
		/// Builds an empty table with the column layout of the SP_WSA_BYWSID procedure, and leaves
		/// that procedure's adapter in _daT for a later Save.
		/// </summary>
		public static WsActivity_Table GetEmptyTable()
		{
			SP_DataTable emptyDataTable = ConnexionManager.PlmMain.GetEmptyDataTable("SP_WSA_BYWSID", ref _daT);
			return new WsActivity_Table(emptyDataTable);
		}

		/// <summary>
		/// Returns every activity of the workstations that belong to company cpyId, found by
		/// joining each activity to its WORKSTATION row on WS_ID.
		/// </summary>
		public static WsActivity_Table GetByCpyId(int cpyId)
		{
			string str ="";
			str = string.Concat(str, "SELECT    ACT.*" ,Environment.NewLine );
			str = string.Concat(str, " FROM        WORKSTATION_ACTIVITY  ACT " ,Environment.NewLine );
			str = string.Concat(str, " INNER JOIN   WORKSTATION ON ACT.WS_ID       = WORKSTATION.WS_ID  " ,Environment.NewLine );
			str = string.Concat(str, "WHERE" ,Environment.NewLine );
			str = string.Concat(str, "WORKSTATION.CPY_ID    = @CPYID " ,Environment.NewLine );
			str = string.Concat(str, " " ,Environment.NewLine );
			str = string.Concat(str, " " ,Environment.NewLine );
			DbCommand command = ConnexionManager.PlmMain.GetCommand(str);

			SP_DataTable dataTable = null;

			ConnexionManager.PlmMain.AddParameter(command, "@CPYID", DbType.Int32, cpyId);
			WsActivity_Factory._daT = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
			return new WsActivity_Table(dataTable);
		}

		/// <summary>
		/// Selects activities of company cpyId whose status is 2, whose automatic out value is 2 or
		/// 3 and which have no manual out value, ordered by in time oldest first; wsId narrows the
		/// result to one workstation only when it is above zero.
		/// </summary>
		public static WsActivity_Table GetByCpyIdAndWsIdForFixAttendance(int cpyId, int wsId)
		{
			string str ="";
			str = string.Concat(str, "SELECT WORKSTATION_ACTIVITY.*" ,Environment.NewLine );
			str = string.Concat(str, "FROM" ,Environment.NewLine );
			str = string.Concat(str, "WORKSTATION_ACTIVITY" ,Environment.NewLine );
			str = string.Concat(str, "INNER JOIN WORKSTATION  ON WORKSTATION_ACTIVITY.WS_ID = WORKSTATION.WS_ID" ,Environment.NewLine );
			str = string.Concat(str, "WHERE" ,Environment.NewLine );
			str = string.Concat(str, "(WORKSTATION.CPY_ID = @CPYID)" ,Environment.NewLine );
			// The literal 2 is appended as text, so the status test is written into the SQL rather
			// than bound as a parameter; the closing parenthesis follows on the next line.
			str = string.Concat(str, "AND(WORKSTATION_ACTIVITY.WSA_STATUS = ", 2 ,Environment.NewLine );
			str = string.Concat(str, ")" ,Environment.NewLine );
			str = string.Concat(str, "AND(WORKSTATION_ACTIVITY.WSA_OUT_AUTOMATIC=2 or WORKSTATION_ACTIVITY.WSA_OUT_AUTOMATIC=3)" ,Environment.NewLine );
			str = string.Concat(str, "AND(WORKSTATION_ACTIVITY.WSA_OUT_MANUAL is NULL)" ,Environment.NewLine );
			if (wsId > 0)
			{
				str = string.Concat(str, "AND (WORKSTATION_ACTIVITY.WS_ID=@WSID)", Environment.NewLine);
			}
			str = string.Concat(str, "ORDER BY" ,Environment.NewLine );
			str = string.Concat(str, "WORKSTATION_ACTIVITY.WSA_DAT_IN", Environment.NewLine);
			DbCommand command = ConnexionManager.PlmMain.GetCommand(str);

			SP_DataTable dataTable = null;

			ConnexionManager.PlmMain.AddParameter(command, "@CPYID", DbType.Int32, cpyId);
			// @WSID is bound even when wsId is zero or less and the WS_ID clause was left out; in
			// that case the query text does not use it.
			ConnexionManager.PlmMain.AddParameter(command, "@WSID", DbType.Int32, wsId);
			WsActivity_Factory._daT = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
			return new WsActivity_Table(dataTable);
		}

        /// <summary>
        /// Returns the open (no out time) activities of status 1 for one workstation, newest in
        /// time first. The inner UNION reads each activity twice, once with DATC cut to its date
        /// and once with the full DATC; the two copies differ unless DATC is exactly midnight, in
        /// which case UNION keeps one. For the same record the full DATC is never lower than the
        /// date-only one, so DATC DESC puts the full copy first; for example 14:30 sorts before
        /// 00:00 of that day. Callers such as GetLastWorkstationActivity take only the first row.
        /// </summary>
        public static WsActivity_Table GetLastPresenceProvisionalForWorkstation(int wsId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            string str ="";
			str = string.Concat(str, "SELECT * FROM ( ",Environment.NewLine );
			str = string.Concat(str, "SELECT" ,Environment.NewLine );
			str = string.Concat(str, "     WSA_ID," ,Environment.NewLine );
			str = string.Concat(str, "     CPY_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WS_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_IN," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_OUT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_STATUS," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_COMMENT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_ORDER," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DUR," ,Environment.NewLine );
			str = string.Concat(str, "     NEWNAME AS DATC, " ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDC, " ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDM, " ,Environment.NewLine );
			str = string.Concat(str, "     DATM " ,Environment.NewLine );
			str = string.Concat(str, "    FROM ( " ,Environment.NewLine );
			str = string.Concat(str, "    SELECT WORKSTATION_ACTIVITY.*, " ,Environment.NewLine );
			str = string.Concat(str, "    CONVERT(DATE, WORKSTATION_ACTIVITY.DATC) as NEWNAME " ,Environment.NewLine );
			str = string.Concat(str, "    FROM WORKSTATION_ACTIVITY " ,Environment.NewLine );
			str = string.Concat(str, ")AS NEWTABLE  WHERE NEWTABLE.WS_ID=@WSID" ,Environment.NewLine );
			str = string.Concat(str, " " ,Environment.NewLine );
			str = string.Concat(str, "UNION " ,Environment.NewLine );
			str = string.Concat(str, "SELECT" ,Environment.NewLine );
			str = string.Concat(str, "     WSA_ID," ,Environment.NewLine );
			str = string.Concat(str, "     CPY_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WS_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_IN," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_OUT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_STATUS," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_COMMENT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_ORDER," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DUR," ,Environment.NewLine );
			str = string.Concat(str, "     DATC, " ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDC, " ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDM, " ,Environment.NewLine );
			str = string.Concat(str, "     DATM " ,Environment.NewLine );
			str = string.Concat(str, "    FROM ( " ,Environment.NewLine );
			str = string.Concat(str, "    SELECT WORKSTATION_ACTIVITY.*, " ,Environment.NewLine );
			str = string.Concat(str, "    (WORKSTATION_ACTIVITY.DATC) " ,Environment.NewLine );
			str = string.Concat(str, "    AS NEWNAME " ,Environment.NewLine );
			str = string.Concat(str, "    FROM WORKSTATION_ACTIVITY " ,Environment.NewLine );
			str = string.Concat(str, ")AS NEWTABLE  WHERE NEWTABLE.WS_ID=@WSID" ,Environment.NewLine );
			str = string.Concat(str, " " ,Environment.NewLine );
			str = string.Concat(str, "" ,Environment.NewLine );
			str = string.Concat(str, ") AS NEWTABLE" ,Environment.NewLine );
			str = string.Concat(str, "WHERE" ,Environment.NewLine );
			str = string.Concat(str, "WSA_DAT_OUT IS NULL AND " ,Environment.NewLine );
			// The byte 1 becomes the text "1" in the SQL, so only status-1 records count as
			// provisional presences here.
			str = string.Concat(str, "WSA_STATUS=" + ((byte)1) ,Environment.NewLine );
			str = string.Concat(str, "ORDER" ,Environment.NewLine );
			str = string.Concat(str, "BY" ,Environment.NewLine );
			str = string.Concat(str, "WSA_DAT_IN DESC, " ,Environment.NewLine );
			str = string.Concat(str, "NEWTABLE.DATC DESC" ,Environment.NewLine );
			DbCommand command = cnxObject.GetCommand(str);
			// Both branches of the UNION refer to the same @WSID, so one parameter is enough.
			cnxObject.AddIntParameter(command, "WSID", wsId);

			SP_DataTable dataTable = null;

			WsActivity_Factory._daT = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);
			return new WsActivity_Table(dataTable);
		}

		/// <summary>
		/// Returns at most one row per workstation: ROW_NUMBER numbers each WS_ID's open status-1
		/// records by in time, then DATC, both descending, and only number 1 is kept. For example,
		/// a workstation with open records entered at 08:00 and 10:00 yields only the 10:00 one.
		/// The filter to the workstations in wsIds goes through the parameter added by
		/// AddIdListParameter.
		/// </summary>
		public static WsActivity_Table GetLastPresenceProvisionalForWorkstations(HashSet<int> wsIds, ConnectionFlavorBase cnxObject = null)
		{
            string str = "";
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
			str = string.Concat(str, "SELECT" ,Environment.NewLine );
			str = string.Concat(str, "     WSA_ID," ,Environment.NewLine );
			str = string.Concat(str, "     CPY_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WS_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_IN," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_OUT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_STATUS," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_COMMENT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_ORDER," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DUR," ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDC," ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDM, " ,Environment.NewLine );
			str = string.Concat(str, "     DATM, " ,Environment.NewLine );
			str = string.Concat(str, "     DATC " ,Environment.NewLine );
			str = string.Concat(str, "FROM" ,Environment.NewLine );
			str = string.Concat(str, "  (SELECT" ,Environment.NewLine );
			str = string.Concat(str, "     WSA_ID," ,Environment.NewLine );
			str = string.Concat(str, "     CPY_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WS_ID," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_IN," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_OUT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_STATUS," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_COMMENT," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_ORDER," ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DUR," ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDC," ,Environment.NewLine );
			str = string.Concat(str, "     USR_IDM," ,Environment.NewLine );
			str = string.Concat(str, "     DATM," ,Environment.NewLine );
			str = string.Concat(str, "     DATC," ,Environment.NewLine );
			str = string.Concat(str, "     ROW_NUMBER() OVER(PARTITION BY WS_ID ORDER BY WSA_DAT_IN DESC,DATC DESC) AS RN" ,Environment.NewLine );
			str = string.Concat(str, "  FROM" ,Environment.NewLine );
			str = string.Concat(str, "    (SELECT WORKSTATION_ACTIVITY.*, CONVERT(DATE, WORKSTATION_ACTIVITY.DATC) AS NEWNAME FROM WORKSTATION_ACTIVITY" ,Environment.NewLine );
			str = string.Concat(str, "    )AS NEWTABLE WHERE " ,Environment.NewLine );
			str = string.Concat(str, "     WSA_DAT_OUT IS NULL AND" ,Environment.NewLine );
			str = string.Concat(str, "     WSA_STATUS=" + ((byte)1) + " and" ,Environment.NewLine );
			str = string.Concat(str, "     @WSID like '%'" + " --{0},{1}" ,Environment.NewLine );
			str = string.Concat(str, "  )AS PARTITIONED" ,Environment.NewLine );
			str = string.Concat(str, "WHERE RN=1", Environment.NewLine);

			DbCommand command = cnxObject.GetCommand(str);
			(ConnexionManager.PlmMain as ConnectionMsSqlBase).AddIdListParameter(command, wsIds, "WSID");

			SP_DataTable dataTable = null;

			WsActivity_Factory._daT = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);
			return new WsActivity_Table(dataTable);
		}

		public static WsActivity_Table GetLastPresenceForWorkstation(int wsId)
		{
			string str = "SP_WSA_BY_WS_ID_LAST_PRESENCE";
			SP_DataTable dataTable = ConnexionManager.PlmMain.GetSP(ref _daT, str, new object[]
			{
				"@WSID",
				wsId
			});
			return new WsActivity_Table(dataTable);
		}

		/// <summary>
		/// Fills the given table with every activity row from SP_WSA_ALL, and leaves that adapter
		/// in _daT.
		/// </summary>
		public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SP_WSA_ALL", ref _daT));
		}

		/// <summary>
		/// Returns the activities that overlap the period from startDate to endDate: each one
		/// entered no later than endDate and either still open or left no earlier than startDate.
		/// With a period from Monday to Friday, a record entered Sunday and left Tuesday is kept,
		/// and one left Sunday is not. WSA_DUR is a duration in seconds: in to out for closed
		/// records. For open records it is in to the current server time only when the record was
		/// entered more than seven days before endDate; otherwise DATEDIFF compares the in time
		/// with itself and gives 0.
		/// </summary>
		public static WsActivity_Table GetWsActivity(DateTime startDate, DateTime endDate)
		{
			string str ="";
			str = string.Concat(str, "SELECT * FROM" ,Environment.NewLine );
			str = string.Concat(str, " (" ,Environment.NewLine );
			str = string.Concat(str, " SELECT" ,Environment.NewLine );
			str = string.Concat(str, "        WORKSTATION_ACTIVITY.WSA_ID," ,Environment.NewLine );
			str = string.Concat(str, "        WORKSTATION_ACTIVITY.WS_ID," ,Environment.NewLine );
			str = string.Concat(str, "        WORKSTATION_ACTIVITY.WSA_DAT_IN," ,Environment.NewLine );
			str = string.Concat(str, "        WORKSTATION_ACTIVITY.WSA_DAT_OUT," ,Environment.NewLine );
			str = string.Concat(str, "        CASE WHEN" ,Environment.NewLine );
			str = string.Concat(str, "       WORKSTATION_ACTIVITY.WSA_DAT_OUT IS NULL" ,Environment.NewLine );
			str = string.Concat(str, "       THEN" ,Environment.NewLine );
			str = string.Concat(str, "       (Case When WORKSTATION_ACTIVITY.WSA_DAT_IN<DATEADD(d,-7,@DATEMAX) THEN DATEDIFF(s,WORKSTATION_ACTIVITY.WSA_DAT_IN,CURRENT_TIMESTAMP)" ,Environment.NewLine );
			str = string.Concat(str, "       ELSE DATEDIFF(s,WORKSTATION_ACTIVITY.WSA_DAT_IN,WORKSTATION_ACTIVITY.WSA_DAT_IN)" ,Environment.NewLine );
			str = string.Concat(str, "                    END)" ,Environment.NewLine );
			str = string.Concat(str, "       ELSE DATEDIFF(s,WORKSTATION_ACTIVITY.WSA_DAT_IN,WORKSTATION_ACTIVITY.WSA_DAT_OUT)" ,Environment.NewLine );
			str = string.Concat(str, "        END AS WSA_DUR," ,Environment.NewLine );
			str = string.Concat(str, "        WORKSTATION_ACTIVITY.WSA_STATUS" ,Environment.NewLine );
			str = string.Concat(str, " FROM" ,Environment.NewLine );
			str = string.Concat(str, " WORKSTATION_ACTIVITY" ,Environment.NewLine );
			str = string.Concat(str, " WHERE" ,Environment.NewLine );
			str = string.Concat(str, " WORKSTATION_ACTIVITY.WSA_DAT_IN  < =  @DATEMAX" ,Environment.NewLine );
			str = string.Concat(str, " AND (WORKSTATION_ACTIVITY.WSA_DAT_OUT IS NULL" ,Environment.NewLine );
			str = string.Concat(str, " OR WORKSTATION_ACTIVITY.WSA_DAT_OUT  > =  @DATEMIN)" ,Environment.NewLine );
			str = string.Concat(str, " )AS WSA" ,Environment.NewLine );
			str = string.Concat(str, " ORDER BY" ,Environment.NewLine );
			str = string.Concat(str, " WSA_ID" ,Environment.NewLine );
			DbCommand command = ConnexionManager.PlmMain.GetCommand(str);
			ConnexionManager.PlmMain.AddDateTimeParameter(command, "@DATEMIN", startDate);
			ConnexionManager.PlmMain.AddDateTimeParameter(command, "@DATEMAX", endDate);

			SP_DataTable dataTable = null;

			WsActivity_Factory._daT = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);
			// The duration column comes from a CASE expression; both columns are made writable so
			// callers can assign WSA_DUR and WSA_STATUS on the returned rows.
			dataTable.Columns["WSA_DUR"].ReadOnly = false;
			dataTable.Columns["WSA_STATUS"].ReadOnly = false;
			return new WsActivity_Table(dataTable);
		}

		/// <summary>
		/// Gives an empty string when the workstation has no open provisional record or its first
		/// record has no in time, the SMS.PRESENT text when that record has an in time but no out
		/// time, and the SMS.ABSENT text when it has an out time.
		/// </summary>
		public static string GetLastWorkstationActivity(int wsId, ConnectionFlavorBase cnxObject = null)
		{
			string result = null;
			WsActivity_Row first = WsActivity_Factory.GetLastPresenceProvisionalForWorkstation(wsId, cnxObject).GetFirst();
			if (first.IsNullOrDbNull())
			{
				result = "";
			}
			else
			{
				if (first.WSA_DAT_OUT.IsNullOrDbNull())
				{
					if (first.WSA_DAT_IN.IsNullOrDbNull())
					{
						result = "";
					}
					else
					{
						result = UI.GetResource("SMS.PRESENT", new Enum[0]);
					}
				}
				else
				{
					result = UI.GetResource("SMS.ABSENT", new Enum[0]);
				}
			}
			return result;
		}

		/// <summary>
		/// Applies the same rules as the single-workstation overload to each row of
		/// GetLastPresenceProvisionalForWorkstations. It returns null, not an empty dictionary,
		/// when that query gives no table or no rows, so callers must test for null.
		/// </summary>
		public static Dictionary<int, string> GetLastWorkstationActivity(HashSet<int> wsIds, ConnectionFlavorBase cnxObject = null)
		{
			Dictionary<int, string> dictionary = null;
			WsActivity_Table wsActivity_Table = WsActivity_Factory.GetLastPresenceProvisionalForWorkstations(wsIds, cnxObject);
			if (wsActivity_Table != null)
			{
				if (wsActivity_Table.Count > 0)
				{
					dictionary = new Dictionary<int, string>();
					foreach (WsActivity_Row current in wsActivity_Table)
					{
						string value = string.Empty;
						if (current.IsNullOrDbNull())
						{
							value = "";
						}
						else
						{
							if (current.WSA_DAT_OUT.IsNullOrDbNull())
							{
								if (current.WSA_DAT_IN.IsNullOrDbNull())
								{
									value = "";
								}
								else
								{
									value = UI.GetResource("SMS.PRESENT", new Enum[0]);
								}
							}
							else
							{
								value = UI.GetResource("SMS.ABSENT", new Enum[0]);
							}
						}
						// A missing WS_ID converts to key 0, and a repeated WS_ID keeps the value
						// of the last row read.
						dictionary[current.WS_ID.ToInt32(0)] = value;
					}
				}
			}
			return dictionary;
		}

		/// <summary>
		/// Writes the table's changes through the adapter held in _daT, which belongs to the last
		/// read performed by this class; read the table that will be saved immediately before
		/// calling this.
		/// </summary>
		public static void Save(WsActivity_Table tblWSActivity)
		{
			ConnexionManager.PlmMain.SaveTable(_daT, tblWSActivity);
		}

		/// <summary>
		/// Inserts one open activity for wsId with company 1 and status 1. Without startDate the in
		/// time is the server's CURRENT_TIMESTAMP; DATC always is. The creating user is userIdc
		/// when above zero, otherwise the current user when that ID is above zero, otherwise
		/// database NULL.
		/// </summary>
		public static void CheckInWorkstation(int wsId, DateTime? startDate = null, ConnectionFlavorBase cnxObject = null, int userIdc = -1)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

            if (userIdc <= 0)
			{
				if (CurrentUser.ID > 0)
				{
					userIdc = CurrentUser.ID;
				}
			}
			// Only the in-time placeholder changes with startDate, so @DAT is bound only when the
			// SQL refers to it.
			string text = "INSERT INTO WORKSTATION_ACTIVITY (WS_ID, CPY_ID, WSA_DAT_IN, WSA_STATUS, DATC, USR_IDC) VALUES (@WSID,  1, " + ((!startDate.HasValue) ? "CURRENT_TIMESTAMP": "@DAT") + ", 1, CURRENT_TIMESTAMP, @USRIDC)";
			DbCommand command = cnxObject.GetCommand(text);
			if (startDate.HasValue)
			{
				cnxObject.AddDateTimeParameter(command, "@DAT", startDate.Value);
			}
			cnxObject.AddIntParameter(command, "@WSID", wsId);
			cnxObject.AddParameter(command, "@USRIDC", DbType.Int32, userIdc > 0 ? (object)userIdc : DBNull.Value);
			cnxObject.ExecDbCommandNonQuery(command, true);
		}

		/// <summary>
		/// Closes the newest open provisional record of wsId, loading it when no table is passed,
		/// and saves it through an SP_Database. When that table is empty a new row is added for
		/// wsId with status Sortie. When rows exist only the first one is changed and its status
		/// set to Entrée. In both cases row 0 gets the out time (endDate, or the local clock), a
		/// manual out source, the modifying user and DATM. A passed table must therefore hold the
		/// record to close in row 0.
		/// </summary>
		public static void CheckOutWorkstation(int wsId, DateTime? endDate = null, WsActivity_Table wsActivityTable = null, ConnectionFlavorBase cnxObject = null, int? userIdc = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}

			if (wsActivityTable == null)
			{
				wsActivityTable = WsActivity_Factory.GetLastPresenceProvisionalForWorkstation(wsId, cnxObject);
			}

			// A null, zero or negative userIdc falls back to the current user, and to null when no
			// user is logged in, so USR_IDC and USR_IDM become empty rather than a negative ID.
			if (userIdc.ToInt32(0)<=0)
			{
				if(CurrentUser.ID > 0)
				{
					userIdc = CurrentUser.ID;
				}
				else
				{
					userIdc = null;
				}
			}

			SP_Database database = new SP_Database(null);
			try
			{
				// The table is registered with the database object before any change so that
				// database.Save writes the new or edited row; Dispose in finally runs even when
				// the save throws.
				database.Add(wsActivityTable);
				//Si Table Vide
				if(wsActivityTable.Count <= 0) 
				{
					WsActivity_Row wsActivity_Row = new WsActivity_Row(wsActivityTable.GetTable());
					wsActivityTable.NewRow(wsActivity_Row);
					wsActivity_Row.WS_ID = wsId;
					// DATC here uses the client's DateTime.Now, while CheckInWorkstation uses the
					// server's CURRENT_TIMESTAMP.
					wsActivity_Row.DATC = DateTime.Now;
					wsActivity_Row.USR_IDC = userIdc;
					wsActivity_Row.USR_IDM = userIdc;

					wsActivity_Row.WSA_STATUS = ActivityRecordStatus.Sortie;
				}
				else 
				{
					wsActivityTable[0].WSA_STATUS = ActivityRecordStatus.Entrée;
				}

				if (endDate.HasValue)
				{
					wsActivityTable[0].WSA_DAT_OUT = endDate.Value;
				}
				else
				{
					wsActivityTable[0].WSA_DAT_OUT = DateTime.Now;
				}
			    wsActivityTable[0].WSA_OUT_MANUAL = InformationSourceType.Manual;

				wsActivityTable[0].USR_IDM = userIdc;
				wsActivityTable[0].DATM = DateTime.Now;
				database.Save(null);
			}
			finally
			{
				if (database!=null)
				{
					database.Dispose();
				}
			}
		}

		/// <summary>
		/// Reads the two newest activities of wsId that have an in time, keeping only workstations
		/// whose category is linked to the resource named RSC_ID_TRACA_WORKSTATION. A record
		/// without an out time is labelled Last and one with an out time Today. Duration is the
		/// seconds from the in time, or from today's midnight when the record started on an earlier
		/// day, to the out time or now. The result is null when no row matches or when anything
		/// fails, because every exception is caught and ignored.
		/// </summary>
		public static WsActivityInfo GetActivityInfo(int wsId)
		{
			// Duration example: a record entered yesterday at 22:00 and still open at 09:00 today
			// measures from 00:00 today, giving 32400 seconds. The outer GROUP BY with MIN merges
			// rows that the left joins repeat for the same record.
			string comString = "select\r\n\t\t\t\t\tRowType,\r\n\t\t\t\t\tDuration,\r\n\t\t\t\t\tMIN(LIB) as LIB,\r\n\t\t\t\t\tWS_ID,\r\n\t\t\t\t\tMIN(WSA_DAT_IN) as WSA_DAT_IN,\r\n\t\t\t\t\tMIN(WSA_DAT_OUT) as WSA_DAT_OUT,\r\n\t\t\t\t\tPRD_ID,\r\n\t\t\t\t\tMIN(PRD_MARK) as PRD_MARK,\r\n\t\t\t\t\tPRD_CODE,\r\n\t\t\t\t\tPRD_NAME,\r\n\t\t\t\t\tPPH3_ID,\r\n\t\t\t\t\tWSA_STATUS_CODE\r\n\t\t\t\t FROM\r\n\t\t\t\t (\r\n\t\t\t\tSELECT \r\n\t\t\t\ttop 2\r\n\t\t\t\t(CASE WHEN a.[WSA_DAT_OUT] IS NULL THEN 'Last' ELSE 'Today' END) as [RowType],\r\n\t\t\t\t\"Duration\" = CONVERT(int,(DATEDIFF(SECOND,\r\n\t\t\t\tCASE \r\n\t\t\t\tWHEN DATEDIFF(d,a.[WSA_DAT_IN], getdate())>=1 THEN CAST(CONVERT(varchar(10), getdate(), 103) + ' 00:00:00' As DATETIME) ELSE a.[WSA_DAT_IN] END ,\r\n\t\t\t\t \r\n\t\t\t\tISNULL(a.[WSA_DAT_OUT],GETDATE()))\r\n\t\t\t\t)),\r\n\t\t\t\tdbo.Fc_C_GET_LIB(d.SWO_CODE,d.SWO_ID,1)  as [LIB],\r\n\t\t\t\tw.WS_ID  as [WS_ID],\r\n\t\t\t\ta.[WSA_DAT_IN],\r\n\t\t\t\ta.[WSA_DAT_OUT],\r\n\t\t\t\tp.PRD_ID,\r\n\t\t\t\tp.PRD_MARK,\r\n\t\t\t\tp.[PRD_CODE],\r\n\t\t\t\tp.[PRD_NAME],\r\n\t\t\t\tpe.PPH3_ID,\r\n\t\t\t\tsst.WSA_STATUS_CODE \r\n\t\t\t FROM [WORKSTATION_ACTIVITY]  a \r\n                                        JOIN [WORKSTATION] w on a.WS_ID =w.WS_ID \r\n\t\t\t\t INNER JOIN WSR_CATEGORY_LINK wscl on wscl.WS_CATEGORY_ID=w.CAT_IDC AND wscl.RSC_ID=(select dbo.Fc_Rsc_Factory_getInt('RSC_ID_TRACA_WORKSTATION')) \r\n                                        LEFT JOIN [SWJOBS_PLM_PROD_THEO] t on a.ORDER_NO=t.ORDER_NO \r\n                                        LEFT JOIN [SWJOBS] j on t.SJ_ID =j.SJ_ID \r\n                                        LEFT JOIN [SWJOBS_ORDER] o on t.SWO_ID =o.SWO_ID \r\n                                        LEFT JOIN [SWJOBS_ETAPE] e on o.SWO_ID =e.SWO_ID \r\n                                        LEFT JOIN [SWJOBS_DEFAULT_OPERATION] d on e.SWDO_ID =d.SWDO_ID \r\n                                        LEFT JOIN [SWJOBS_GABARIT] b ON o.SWO_ID=b.SWO_ID \r\n                                        LEFT JOIN [PRODUCT_THEO_TREE] c ON b.SWJSTT_TYPE=c.PPH3_ID \r\n                                        LEFT JOIN [SWJOBS_ENTITIES] f WITH (NOLOCK) ON o.SWO_ID=f.SWO_ID \r\n                                        LEFT JOIN [PLM_PRODUCT_THEO] p WITH (NOLOCK) ON t.PRD_ID=p.PRD_ID \r\n                                        LEFT JOIN [PLM_PRODUCT_ENTITIES] pe WITH (NOLOCK) ON t.PRD_ID=pe.PRD_ID \r\n                                        LEFT JOIN [WORKSTATION_ACTIVITY_STATUS] sst on sst.WSA_STATUS=a.WSA_STATUS \r\n\t\t\t\tWHERE a.[WS_ID]=@P1 and a.WSA_DAT_IN IS NOT NULL \r\n                                         \r\n\t\t\t\torder by a.WSA_DAT_IN DESC\r\n\t\t\t )AS AGGR\r\n\t\t\t group by RowType,Duration,WS_ID,PRD_ID,PRD_CODE,PRD_NAME,PPH3_ID,WSA_STATUS_CODE\r\n\r\n\t\t\t";
			DbCommand command = null;
			DbDataReader reader = null;
			WsActivityInfo info = null;
			try
			{
				command = ConnexionManager.PlmMain.GetCommand(comString);
				ConnexionManager.PlmMain.AddIntParameter(command, "P1", wsId);
				reader = ConnexionManager.PlmMain.GetReader(command);

				while (reader.Read())
				{

					// The info object is created only on the first row read, so with no rows the
					// method returns null rather than an object with zero durations.
					if(null == info)
					{
						info = new WsActivityInfo() { WsId = wsId };
					}
					string rowType = reader["RowType"].ToTrim();
					int duration = reader["Duration"].ToInt32(0);

					// When both of the two rows have the same RowType, the later one, which is the
					// older record because rows are sorted by in time descending, overwrites the
					// value.
					if (rowType == "Last")
					{
						info.LastAttendanceDuration = duration;
					}
					else if (rowType == "Today")
					{
						info.TodayAttendanceDuration = duration;
					}
				}
			}
			catch { }
			finally
			{
				if (reader != null)
				{
					reader.Dispose();
				}
			}
			return info;
		}

	}
}
