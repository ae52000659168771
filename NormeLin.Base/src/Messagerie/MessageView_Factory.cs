/*
 * Static factory that loads read-only message rows into MessageView_Table. GetBasicRequest selects
 * message columns, left-joins the endpoint table and inner-joins the message type table. GetAll
 * returns every such row, and GetForConversationId keeps one conversation's messages, newest stamp
 * first. Both methods catch any exception and return null, so null means failure and an empty
 * table means no match.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Text;

namespace NormeLin.Base.Messagerie
{
    public static class MessageView_Factory
    {
        #region Retrieves / Get
        /// <summary>
        /// Replaced by each successful query with the adapter returned for the table it loaded.
        /// </summary>
        private static System.Data.Common.DbDataAdapter adapter;

        public static MessageView_Table GetAll()
        {
            System.Data.Common.DbCommand cmd = null;
            MessageView_Table msgTable = null;

            SP_DataTable dt = null;

            try
            {
                string cmdTxt = GetBasicRequest();

                cmd = ConnexionManager.PlmMain.GetCommand(cmdTxt);

                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                dt.TableName = MessageView_Table.Description.Name;

                msgTable = new MessageView_Table(dt);
            }
            catch
            {
                msgTable = null;
            }

            return msgTable;
        }


        /// <summary>
        /// Get Message From Conversation Id
        /// </summary>
        public static MessageView_Table GetForConversationId(int conversationId)
        {
            System.Data.Common.DbCommand cmd = null;

            MessageView_Table message_Table = null;

            SP_DataTable dt = null;

            try
            {
                var cmdTxt = new StringBuilder(GetBasicRequest());

                // "1=1" lets every following condition begin with And, whatever its order.
                cmdTxt.AppendLine(@"Where 1=1");
                cmdTxt.AppendFormat(@"And {0}.{1} = @{1}", Message_Table.Description.Alias, Message_Table.Description.Fields.MCN_ID).AppendLine();
                // Descending on MSG_STAMP puts the latest message first in the result.
                cmdTxt.AppendFormat(@"Order by {0}.{1} Desc", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_STAMP).AppendLine();

                cmd = ConnexionManager.PlmMain.GetCommand(cmdTxt.ToString());

                // The parameter name is the bare MCN_ID column name, which matches the @{1}
                // placeholder above, for example @MCN_ID.
                ConnexionManager.PlmMain.AddParameter(cmd, Message_Table.Description.Fields.MCN_ID, DbType.Int32, conversationId);

                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                dt.TableName = Message_Table.Description.Name;

                message_Table = new MessageView_Table(dt);
            }
            catch
            {
                message_Table = null;
            }

            return message_Table;
        }
        #endregion

        #region Fonction privées

        /// <summary>
        /// Result columns are message id, conversation, message endpoint fields, dates and text,
        /// then the endpoint's MEP_TYPE and MEP_ID_ITEM and the type's MTP_TYP.
        /// </summary>
        private static string GetBasicRequest()
        {
            var cmdTxt = new StringBuilder();

            cmdTxt.AppendLine(@"Select");

            cmdTxt.AppendFormat(Message_Table.Description.Alias + @".{0}", Message_Table.Description.Fields.MSG_ID).AppendLine();
            // Written with the literal alias MSG rather than the alias constant, so this line
            // depends on Message_Table.Description.Alias being MSG.
            cmdTxt.AppendLine(@" , MSG.MCN_ID");
            cmdTxt.AppendFormat(@" , {0}.{1} ", Message_Table.Description.Alias, Message_Table.Description.Fields.MEP_ID).AppendLine();

            cmdTxt.AppendFormat(@" , {0}.{1} ", Message_Table.Description.Alias, Message_Table.Description.Fields.MEP_ID_ITEM).AppendLine();
            cmdTxt.AppendFormat(@" , {0}.{1} ", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_DATE_EMIS).AppendLine();

            cmdTxt.AppendFormat(@" , {0}.{1} ", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_STAMP).AppendLine();
            cmdTxt.AppendFormat(@" , {0}.{1} ", Message_Table.Description.Alias, Message_Table.Description.Fields.MSG_MESSAGE).AppendLine();
            cmdTxt.AppendFormat(@" , {0}.{1} ", MessageEndpoint_Table.Description.Alias, MessageEndpoint_Table.Description.Fields.MEP_TYPE).AppendLine();
            // The message's MEP_ID_ITEM (selected above) and the endpoint's MEP_ID_ITEM are both
            // selected under the same column name.
            cmdTxt.AppendFormat(@" , {0}.{1} ", MessageEndpoint_Table.Description.Alias, MessageEndpoint_Table.Description.Fields.MEP_ID_ITEM).AppendLine();

            cmdTxt.AppendFormat(@" , MT.{0}", MessageType_Table.Description.Fields.MTP_TYP).AppendLine();
            cmdTxt.AppendFormat(@"From {0} {1}", Message_Table.Description.Name, Message_Table.Description.Alias).AppendLine();
            // A left join keeps messages that have no matching endpoint row, and the endpoint
            // columns are then null for those rows.
            cmdTxt.AppendFormat(@"Left Join {0} {1}", MessageEndpoint_Table.Description.Name, MessageEndpoint_Table.Description.Alias).AppendLine();
            cmdTxt.AppendFormat(@"ON {0}.{1} = {2}.{1} ", MessageEndpoint_Table.Description.Alias, MessageEndpoint_Table.Description.Fields.MEP_ID, Message_Table.Description.Alias).AppendLine();

            // An inner join drops any message whose MTP_TYP has no row in the type table; the ON
            // condition continues on the next line with the literal alias MT.
            cmdTxt.AppendFormat(@" inner join {0} MT on  {1}.{2}", MessageType_Table.Description.Name, Message_Table.Description.Alias, MessageType_Table.Description.Fields.MTP_TYP).AppendLine();
            cmdTxt.AppendFormat(@"= MT.{0}", MessageType_Table.Description.Fields.MTP_TYP).AppendLine();

            return cmdTxt.ToString();
        }

        #endregion
    }
}
