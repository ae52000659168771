/*
 * Loads message groups from MESSAGE_GROUP into MessageGroup_Table objects and writes edits back
 * through one shared data adapter. Each loader builds SQL with a GetHierarchyQuery overload, binds
 * parameters on a command from ConnexionManager.PlmMain, fills a table and stores the adapter in
 * the static field, which Save then reuses. Every load replaces that adapter, so Save writes
 * through whichever one the latest load created. ReassignParentCommand only builds an update
 * command, and running it is left to the caller.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace NormeLin.Base.Messagerie
{
    public static class MessageGroup_Factory
    {
        /// <summary>
        /// Stays null until a load gets past its fill call, and each later load overwrites it.
        /// </summary>
        private static DbDataAdapter adapter;
        /// <summary>
        /// The table passed in should be the one returned by the most recent load, because this
        /// uses that load's adapter.
        /// </summary>
        public static void Save(MessageGroup_Table table)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, table);
        }

        /// <summary>
        /// Builds, without running, an UPDATE that moves every child of mgpOldPid under newPid, and
        /// a null or -1 newPid becomes database NULL. For example, (5, -1) turns group 5's children
        /// into root groups, while (5, 8) re-parents them under group 8.
        /// </summary>
        public static DbCommand ReassignParentCommand(int mgpOldPid, int? newPid)
        {
            DbCommand cmd = null;
            string query = $"UPDATE MESSAGE_GROUP{Environment.NewLine}";
            query += $"SET MGP_PID = @NEW_PID{Environment.NewLine}";
            query += $"WHERE MGP_PID = @OLD_PID{Environment.NewLine}";
            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "OLD_PID", DbType.Int32, mgpOldPid);
            if (newPid != null && newPid != -1)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "NEW_PID", DbType.Int32, (int)newPid);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "NEW_PID", DbType.Int32, DBNull.Value);
            }
            return cmd;
        }
        /// <summary>
        /// Get all MessageGroup by CompanyId and optionally filtered by msgType and msgTypeId
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="itemType"></param>
        /// <param name="itemId"></param>
        /// <returns>The message group table, or null when loading failed</returns>
        public static MessageGroup_Table GetHierarchy(int cpyId, MessageTypeEx? itemType = null, int itemId = -1)
        {
            DbCommand cmd = null;
            MessageGroup_Table table = null;
            SP_DataTable dt = null;
            try
            {
                // The type filter appears in the SQL only when itemType is set, and the two
                // parameters below are bound under the same test, so the text and the parameters
                // match.
                string query = GetHierarchyQuery(cpyId, itemType, itemId);
                cmd = ConnexionManager.PlmMain.GetCommand(query);

                ConnexionManager.PlmMain.AddParameter(cmd, "CPY_ID", DbType.Int32, cpyId);
                if (itemType != null)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "MGP_TYP", DbType.Int32, (int)itemType);
                    // itemId is bound as given, so a type with the default -1 matches only groups
                    // whose sub type is -1.
                    ConnexionManager.PlmMain.AddParameter(cmd, "MGP_SUB_TYP", DbType.Int32, itemId);
                }

                // The shared adapter is replaced here, before the column edits. If a later step
                // throws, null is returned but the field keeps this new adapter.
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                // The columns are made writable so rows can be edited and added, and MGP_ID
                // auto-increments so new rows get a local key before saving.
                dt.Columns["MGP_ID"].ReadOnly = false;
                dt.Columns["MGP_ID"].AutoIncrement = true;
                dt.Columns["MGP_PID"].ReadOnly = false;
                dt.Columns["MGP_NAM"].ReadOnly = false;
                dt.Columns["MGP_TYP"].ReadOnly = false;
                dt.Columns["MGP_SUB_TYP"].ReadOnly = false;
                dt.Columns["USR_ID"].ReadOnly = false;
                dt.Columns["WS_ID"].ReadOnly = false;
                dt.Columns["EMP_ID"].ReadOnly = false;
                //Name the table
                dt.TableName = "MESSAGE_GROUP";
                table = new MessageGroup_Table(dt);
            }
            catch
            {
                // Any failure, such as a missing column above, is reported only as a null result.
                table = null;
            }
            return table;
        }
        /// <summary>
        /// Appends an MGP_ID filter to the base query, and unlike GetHierarchy it leaves the loaded
        /// column settings untouched.
        /// </summary>
        public static MessageGroup_Table GetById(int msgGroupId)
        {
            DbCommand cmd = null;
            MessageGroup_Table table = null;
            SP_DataTable dt = null;
            try
            {
                string query = GetHierarchyQuery();
                query += $"WHERE dbo.MESSAGE_GROUP.MGP_ID=@MGP_ID{Environment.NewLine}";
                query += $"ORDER BY dbo.MESSAGE_GROUP.MGP_ID ASC{Environment.NewLine}";


                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "MGP_ID", DbType.Int32, msgGroupId);


                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);


                //Name the table
                dt.TableName = "MESSAGE_GROUP";
                table = new MessageGroup_Table(dt);
            }
            catch
            {
                table = null;
            }
            return table;
        }

        /// <summary>
        /// Matches MGP_NAM through a string parameter, and every group with that name is returned,
        /// ordered by id.
        /// </summary>
        public static MessageGroup_Table GetByName(string msgGroupName)
        {
            DbCommand cmd = null;
            MessageGroup_Table table = null;
            SP_DataTable dt = null;
            try
            {
                string query = GetHierarchyQuery();
                query += $"WHERE dbo.MESSAGE_GROUP.MGP_NAM=@MGP_NAM{Environment.NewLine}";
                query += $"ORDER BY dbo.MESSAGE_GROUP.MGP_ID ASC{Environment.NewLine}";


                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddParameter(cmd, "MGP_NAM", DbType.String, msgGroupName);


                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);


                //Name the table
                dt.TableName = "MESSAGE_GROUP";
                table = new MessageGroup_Table(dt);
            }
            catch
            {
                table = null;
            }
            return table;
        }

        #region SQL

        /// <summary>
        /// The CTE lists every MGP_ID and is joined back on that id, so it filters nothing and
        /// yields the nine columns of all groups. Callers append their WHERE and ORDER BY after the
        /// trailing newline.
        /// </summary>
        static string GetHierarchyQuery()
        {
            StringBuilder sQuery = new StringBuilder();
            sQuery.AppendLine($"WITH cte");
            sQuery.AppendLine($"AS");
            sQuery.AppendLine($"(");
            sQuery.AppendLine($"SELECT MGP_ID FROM dbo.MESSAGE_GROUP");
            sQuery.AppendLine($")");

            //Child
            sQuery.AppendLine($"SELECT dbo.MESSAGE_GROUP.MGP_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_PID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_NAM");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_TYP");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_SUB_TYP");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.USR_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.WS_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.EMP_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.CPY_ID");

            sQuery.AppendLine($"FROM dbo.MESSAGE_GROUP");

            sQuery.AppendLine($"INNER JOIN cte cte1");

            sQuery.AppendLine($"ON dbo.MESSAGE_GROUP.MGP_ID=cte1.MGP_ID");

            return sQuery.ToString();
        }
        /// <summary>
        /// The anchor takes all groups, or only those of the given type and sub type, and UNION ALL
        /// repeatedly adds groups whose MGP_PID is an MGP_ID already collected, walking down to
        /// descendants. For example, if the anchor matches group 3, 7's parent is 3 and 9's parent
        /// is 7, the CTE holds 3, 7 and 9.
        /// </summary>
        static string GetHierarchyQuery(int cpyId, MessageTypeEx? itemType = null, int itemId = -1)
        {
            StringBuilder sQuery = new StringBuilder();
            //recursive query
            sQuery.AppendLine($"WITH cte");
            sQuery.AppendLine($"AS");
            sQuery.AppendLine($"(");
            //static part of CTE
            sQuery.AppendLine($"SELECT MESSAGE_GROUP.MGP_ID");
            sQuery.AppendLine($",MESSAGE_GROUP.MGP_PID");
            sQuery.AppendLine($",MESSAGE_GROUP.MGP_NAM");
            sQuery.AppendLine($",MESSAGE_GROUP.MGP_TYP");
            sQuery.AppendLine($",MESSAGE_GROUP.MGP_SUB_TYP");
            sQuery.AppendLine($",MESSAGE_GROUP.USR_ID");
            sQuery.AppendLine($",MESSAGE_GROUP.WS_ID");
            sQuery.AppendLine($",MESSAGE_GROUP.EMP_ID");
            sQuery.AppendLine($",MESSAGE_GROUP.CPY_ID");

            sQuery.AppendLine($"FROM MESSAGE_GROUP");

            if (itemType != null)
                sQuery.AppendLine($"WHERE MESSAGE_GROUP.MGP_TYP=@MGP_TYP and MESSAGE_GROUP.MGP_SUB_TYP=@MGP_SUB_TYP");

            sQuery.AppendLine($"UNION ALL");

            //recursive member
            sQuery.AppendLine($"SELECT dbo.MESSAGE_GROUP.MGP_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_PID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_NAM");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_TYP");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.MGP_SUB_TYP");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.USR_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.WS_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.EMP_ID");
            sQuery.AppendLine($",dbo.MESSAGE_GROUP.CPY_ID");

            sQuery.AppendLine($"FROM dbo.MESSAGE_GROUP");
            //join child on parent
            sQuery.AppendLine($"INNER JOIN cte cte1");
            sQuery.AppendLine($"ON dbo.MESSAGE_GROUP.MGP_PID=cte1.MGP_ID");

            sQuery.AppendLine($")");

            sQuery.AppendLine($"SELECT * FROM cte");
            // The company filter runs on the final result, not inside the recursion, so
            // descendants are found first and rows from other companies are dropped last.
            sQuery.AppendLine($"WHERE CPY_ID = @CPY_ID");
            sQuery.AppendLine($"ORDER BY MGP_ID ASC");

            return sQuery.ToString();
        }


        #endregion
    }
}
