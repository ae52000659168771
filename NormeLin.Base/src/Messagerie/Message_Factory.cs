/*
 * Loads the MESSAGE table with its seven described columns and saves it back through the main
 * connection. GetAll turns the select from GetQuerySql into a command and receives the filled
 * table and a data adapter in one call. It stores the adapter in a static field that Save reuses.
 * Saving therefore depends on a prior GetAll, and each new load replaces the adapter for every
 * later Save.
 */
using System.Data.Common;
using System.Text;

namespace NormeLin.Base.Messagerie
{
    public static class Message_Factory
    {
        private static DbDataAdapter _dataAdapter;

        /// <summary>
        /// sauvegarde une table
        /// </summary>
        /// <param name="tblMessage"></param>
        public static void Save(Message_Table tblMessage)
        {
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, tblMessage);
        }
        #region read

        /// <summary>
        /// Retourne toute la table sans aucune condition de recherche
        /// </summary>
        /// <returns></returns>
        public static Message_Table GetAll()
        {
            DbCommand cmd;
            Message_Table dt;


            SP_DataTable spDt = null;


            string strRowSql = GetQuerySql();

            cmd = ConnexionManager.PlmMain.GetCommand(strRowSql);

            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spDt);
            spDt.TableName = Message_Table.Description.Name;
            dt = new Message_Table(spDt);

            return dt;
        }

        /// <summary>
        /// retourne le glispeSql pour construire le datatable
        /// </summary>
        /// <returns></returns>
        private static string GetQuerySql()
        {
            StringBuilder strReq = new StringBuilder();

            strReq.AppendLine("Select ");
            // Each column but the last is followed by a comma and a space, so the list reads
            // "MSG.MSG_ID, MSG.MCN_ID, ... MSG.MSG_MESSAGE " on one line.
            strReq.AppendFormat("{0}.{1}, ", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_ID);
            strReq.AppendFormat("{0}.{1}, ", Message_Table.Description.Alias, Message_Table.Description.Fields.MCN_ID);
            strReq.AppendFormat("{0}.{1}, ", Message_Table.Description.Alias, Message_Table.Description.Fields.MEP_ID);
            strReq.AppendFormat("{0}.{1}, ", Message_Table.Description.Alias, Message_Table.Description.Fields.MTP_ID);
            strReq.AppendFormat("{0}.{1}, ", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_DATE_EMIS);
            strReq.AppendFormat("{0}.{1}, ", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_STAMP);
            strReq.AppendFormat("{0}.{1} ", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_MESSAGE);
            strReq.AppendLine();
            // No line break follows, giving "From MESSAGE MSG " at the end. The selected columns
            // are the key plus the six columns declared in Message_Table.SetDescription.
            strReq.AppendFormat("From {0} {1} ", Message_Table.Description.Name, Message_Table.Description.Alias);
            return strReq.ToString();

        }

        #endregion
    }
}
