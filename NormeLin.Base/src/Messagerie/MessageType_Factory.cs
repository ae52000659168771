/*
 * Loads message types into a MessageType_Table and saves them back through one static data
 * adapter. GetAll runs the fourteen-line base query from GetStringQuery with no parameters;
 * GetById appends two lines and binds msgTypeId. Both store the adapter returned by
 * GetSPTableEtDataAdapter, which Save then reuses, so each save goes through the adapter of the
 * most recent load. Any exception while loading gives null.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using NormeLin;

namespace NormeLin.Base.Messagerie
{
    public static class MessageType_Factory
    {
        /// <summary>
        /// Shared by every caller; replaced on each load and null before the first.
        /// </summary>
        private static DbDataAdapter mDataAdapter;

        public static void Save(MessageType_Table table)
        {
            // Requires an earlier GetAll or GetById to have set mDataAdapter.
            ConnexionManager.PlmMain.SaveTable(mDataAdapter, table);
        }

        public static MessageType_Table GetAll()
        {
            MessageType_Table tableMT;
            SP_DataTable dt = null;
            try
            {
                var sSql = GetStringQuery();
                var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                mDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dt.TableName = ed.azm(561854);
                tableMT = new MessageType_Table(dt);
            }
            catch
            {
                // Covers failures from the command, the fill or a null dt alike.
                tableMT = null;
            }

            return tableMT;
        }

        public static MessageType_Table GetById(int msgTypeId)
        {
            MessageType_Table tableMT;
            SP_DataTable dt = null;
            try
            {
                var sSql = GetStringQuery();
                sSql += ed.azm(561966) + Environment.NewLine;
                sSql += ed.azm(562030) + Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(sSql);

                // msgTypeId is the only parameter; e.g. GetById(7) binds Int32 7 to the query
                // extended above.
                ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(561803), DbType.Int32, msgTypeId);
                mDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                dt.TableName = ed.azm(562002);
                tableMT = new MessageType_Table(dt);
            }
            catch
            {
                tableMT = null;
            }

            return tableMT;
        }

        private static string GetStringQuery()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendLine(ed.azm(561982));
            strSql.AppendLine(ed.azm(561936));
            strSql.AppendLine(ed.azm(561390));
            strSql.AppendLine(ed.azm(561349));
            strSql.AppendLine(ed.azm(561312));
            strSql.AppendLine(ed.azm(561343));
            strSql.AppendLine(ed.azm(561306));
            strSql.AppendLine(ed.azm(561265));
            strSql.AppendLine(ed.azm(561599));
            strSql.AppendLine(ed.azm(561517));
            strSql.AppendLine(ed.azm(561476));
            strSql.AppendLine(ed.azm(561442));
            strSql.AppendLine(ed.azm(561467));
            strSql.AppendLine(ed.azm(561410));
            return strSql.ToString(); 
        }
    }
}
