/*
 * Loads the MESSAGE_CONVERSATION table and writes changes back through the main connection. GetAll
 * builds a select of the MCN_ID column and runs it, getting both the filled table and its data
 * adapter. It keeps that adapter in a static field, and Save later passes the same adapter to
 * SaveTable. A table should therefore be loaded with GetAll before it is saved.
 */
using System.Data.Common;
using System.Text;


namespace NormeLin.Base.Messagerie
{
    public static class MessageConversation_Factory
    {
        /// <summary>
        /// Shared by all callers and overwritten on every GetAll, so Save uses whichever adapter
        /// the latest load produced.
        /// </summary>
        private static DbDataAdapter _dataAdapter;

        /// <summary>
        /// sauvegarde une table
        /// </summary>
        /// <param name="tblMessageConversation"></param>
        public static void Save(MessageConversation_Table tblMessageConversation)
        {
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, tblMessageConversation);
        }

        #region read

        /// <summary>
        /// Retourne toute la table sans aucune condition de recherche
        /// </summary>
        /// <returns></returns>
        public static MessageConversation_Table GetAll()
        {
            DbCommand cmd;
            MessageConversation_Table dt;

            SP_DataTable spDt = null;


            string strRowSql = GetQuerySql();

            cmd = ConnexionManager.PlmMain.GetCommand(strRowSql);

            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spDt);
            // The returned table is renamed to the MESSAGE_CONVERSATION constant before being
            // wrapped.
            spDt.TableName = MessageConversation_Table.Description.Name;
            dt = new MessageConversation_Table(spDt);

            return dt;
        }

        /// <summary>
        /// retourne le glispeSql pour construire le datatable
        /// </summary>
        /// <returns></returns>
        private static string GetQuerySql(bool aLaRien = false)
        {
            StringBuilder strReq = new StringBuilder();

            strReq.AppendLine("Select ");
            strReq.AppendFormat("{0}.{1}", MessageConversation_Table.Description.Alias, MessageConversation_Table.Description.Fields.MCN_ID).AppendLine();
            strReq.AppendFormat("From {0} {1} ", MessageConversation_Table.Description.Name, MessageConversation_Table.Description.Alias).AppendLine();
            return strReq.ToString();

        }

        #endregion
    }
}
