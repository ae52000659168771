/*
 * Static factory that reads conversation/endpoint link rows (MCN_ID, MEP_ID, MGP_ID) into
 * MessageConversationEndpoint_Table objects and saves them back. Every query method starts from
 * GetBasicRequest, appends a Where clause, binds integer parameters and calls
 * GetSPTableEtDataAdapter. That call fills the table through its ref argument and returns an
 * adapter, which is kept in the one static field that Save later uses. Save therefore writes
 * through the adapter of the most recent query in this class, so a query must run before any save.
 * GetAll lets exceptions reach the caller, while the three filtered queries catch every exception
 * and return null.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace NormeLin.Base.Messagerie
{
    public static class MessageConversationEndpoint_Factory
    {
        #region Retrieves / Get
        /// <summary>
        /// Shared by all callers and threads, null until the first query, and replaced by every
        /// query that reaches the GetSPTableEtDataAdapter call.
        /// </summary>
        private static System.Data.Common.DbDataAdapter adapter;

        /// <summary>
        /// The adapter passed here is the one left by the latest Get call in this class, which is
        /// not necessarily the call that produced tblMessageConversationEndpoint.
        /// </summary>
        public static void Save(MessageConversationEndpoint_Table tblMessageConversationEndpoint)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblMessageConversationEndpoint);
        }


        /// <summary>
        /// Returns every conversation/endpoint link; a failing query throws to the caller.
        /// </summary>
        public static MessageConversationEndpoint_Table GetAll()
        {
            System.Data.Common.DbCommand cmd = null;
            MessageConversationEndpoint_Table msgConversationEndPointTable = null;

            SP_DataTable dt = null;

            string cmdTxt = GetBasicRequest();

            cmd = ConnexionManager.PlmMain.GetCommand(cmdTxt);

            // dt is created and filled through the ref argument, and the returned adapter is
            // stored so that a later Save can write this data back.
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

            dt.TableName = MessageConversationEndpoint_Table.Description.Name;

            msgConversationEndPointTable = new MessageConversationEndpoint_Table(dt);

            return msgConversationEndPointTable;
        }

        public static MessageConversationEndpoint_Table GetFromEndPointsId(int consumerId, int producerId, bool isConversationGroup)
        {
            System.Data.Common.DbCommand cmd = null;

            MessageConversationEndpoint_Table messageConversationEndpoint_Table = null;

            SP_DataTable dt = null;

            try
            {
                var cmdTxt = new StringBuilder();

                cmdTxt.Append(GetBasicRequest());
                // The alias is concatenated into the format string before AppendFormat runs, so it
                // must contain no braces; {0} is the MEP_ID column name and {1} the Producer
                // suffix, which together form the parameter name bound below.
                cmdTxt.AppendFormat(@"Where " + MessageConversationEndpoint_Table.Description.Alias + @".{0} = @{0}{1}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer).AppendLine();
                // Correlated subquery on the same table under alias MCEX: it keeps a producer row
                // only when the same MCN_ID also has a row for the consumer endpoint.
                cmdTxt.AppendFormat(@"And exists ( Select 1 From {2} MCEX Where MCEX.{3} = " + MessageConversationEndpoint_Table.Description.Alias + @".{3} And MCEX.{0} = @{0}{1} )", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Consumer, MessageConversationEndpoint_Table.Description.Name, MessageConversationEndpoint_Table.Description.Fields.MCN_ID).AppendLine();

                // SQL evaluates AND before OR, so the non-group filter reads as (producer row with
                // the consumer in the same conversation) OR (consumer row with the producer in the
                // same conversation), which returns both sides' rows.
                if (isConversationGroup is false)
                {
                    cmdTxt.AppendFormat(@"Or " + MessageConversationEndpoint_Table.Description.Alias + @".{0} = @{0}{1}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Consumer).AppendLine();
                    cmdTxt.AppendFormat(@"And exists ( Select 1 From {2} MCEX Where MCEX.{3} = " + MessageConversationEndpoint_Table.Description.Alias + @".{3} And MCEX.{0} = @{0}{1} )", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer, MessageConversationEndpoint_Table.Description.Name, MessageConversationEndpoint_Table.Description.Fields.MCN_ID);
                }
                else
                {
                    // In the group branch there is no OR, so only producer rows remain, and only
                    // those whose (MCN_ID, MGP_ID) pair also appears in
                    // MESSAGE_CONVERSATION_GROUP; the parenthesis opened here is closed on the
                    // next line.
                    cmdTxt.AppendFormat(@"And exists ( Select 1 From MESSAGE_CONVERSATION_GROUP MCG Where MCG.MCN_ID = " + MessageConversationEndpoint_Table.Description.Alias + @".{0} ", MessageConversationEndpoint_Table.Description.Fields.MCN_ID).AppendLine();
                    cmdTxt.AppendFormat(@"And MCG.MGP_ID = " + MessageConversationEndpoint_Table.Description.Alias + @".{0} )", MessageConversationEndpoint_Table.Description.Fields.MGP_ID);
                }


                cmd = ConnexionManager.PlmMain.GetCommand(cmdTxt.ToString());

                // Both parameters are needed in either branch, because the consumer placeholder is
                // used in the first EXISTS and the producer placeholder in the first condition.
                ConnexionManager.PlmMain.AddParameter(cmd, MessageConversationEndpoint_Table.Description.Fields.MEP_ID + MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Consumer, DbType.Int32, consumerId);
                ConnexionManager.PlmMain.AddParameter(cmd, MessageConversationEndpoint_Table.Description.Fields.MEP_ID + MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer, DbType.Int32, producerId);

                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                dt.TableName = MessageConversationEndpoint_Table.Description.Name;

                messageConversationEndpoint_Table = new MessageConversationEndpoint_Table(dt);
            }
            catch
            {
                messageConversationEndpoint_Table = null;
            }

            return messageConversationEndpoint_Table;
        }

        /// <summary>
        /// Returns every link row whose MEP_ID equals the argument. The value is bound under the
        /// Consumer-suffixed parameter name so that it matches the placeholder built just below,
        /// and a failure returns null.
        /// </summary>
        public static MessageConversationEndpoint_Table GetFromSelfEndPointId(int consumerId)
        {
            System.Data.Common.DbCommand cmd = null;

            MessageConversationEndpoint_Table messageConversationEndpoint_Table = null;

            SP_DataTable dt = null;

            try
            {
                var cmdTxt = new StringBuilder();

                cmdTxt.Append(GetBasicRequest());
                cmdTxt.AppendFormat(@"Where " + MessageConversationEndpoint_Table.Description.Alias + @".{0} = @{0}{1}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Consumer);

                cmd = ConnexionManager.PlmMain.GetCommand(cmdTxt.ToString());

                ConnexionManager.PlmMain.AddParameter(cmd, MessageConversationEndpoint_Table.Description.Fields.MEP_ID + MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Consumer, DbType.Int32, consumerId);

                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                dt.TableName = MessageConversationEndpoint_Table.Description.Name;

                messageConversationEndpoint_Table = new MessageConversationEndpoint_Table(dt);
            }
            catch
            {
                messageConversationEndpoint_Table = null;
            }

            return messageConversationEndpoint_Table;
        }


        /// <summary>
        /// Only one parameter is bound, and every placeholder in this text uses the Producer
        /// suffix. Without a group, each condition compares MEP_ID with producerId, so the filter
        /// reduces to MEP_ID = producerId.
        /// </summary>
        public static MessageConversationEndpoint_Table GetFromEndPointsIdAutoConversation(int producerId, bool isConversationGroup)
        {
            System.Data.Common.DbCommand cmd = null;

            MessageConversationEndpoint_Table messageConversationEndpoint_Table = null;

            SP_DataTable dt = null;

            try
            {
                var cmdTxt = new StringBuilder();

                cmdTxt.Append(GetBasicRequest());
                cmdTxt.AppendFormat(@"Where " + MessageConversationEndpoint_Table.Description.Alias + @".{0} = @{0}{1}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer).AppendLine();
                cmdTxt.AppendFormat(@"And " + MessageConversationEndpoint_Table.Description.Alias + @".{0} = @{0}{1}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer).AppendLine();

                if (isConversationGroup is false)
                {
                    cmdTxt.AppendFormat(@"Or " + MessageConversationEndpoint_Table.Description.Alias + @".{0} = @{0}{1}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer).AppendLine();
                    cmdTxt.AppendFormat(@"And " + MessageConversationEndpoint_Table.Description.Alias + @".{0} = @{0}{1}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID, MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer).AppendLine();
                }
                else
                {
                    // With isConversationGroup set, the producer's rows are further limited to
                    // those whose conversation and group pair exists in
                    // MESSAGE_CONVERSATION_GROUP.
                    cmdTxt.AppendFormat(@"And exists ( Select 1 From MESSAGE_CONVERSATION_GROUP MCG Where MCG.MCN_ID = " + MessageConversationEndpoint_Table.Description.Alias + @".{0} ", MessageConversationEndpoint_Table.Description.Fields.MCN_ID).AppendLine();
                    cmdTxt.AppendFormat(@"And MCG.MGP_ID = " + MessageConversationEndpoint_Table.Description.Alias + @".{0} )", MessageConversationEndpoint_Table.Description.Fields.MGP_ID);
                }


                cmd = ConnexionManager.PlmMain.GetCommand(cmdTxt.ToString());

                // This is the only parameter bound here, which matches the text above, where no
                // Consumer-suffixed placeholder occurs.
                ConnexionManager.PlmMain.AddParameter(cmd, MessageConversationEndpoint_Table.Description.Fields.MEP_ID + MessageConversationEndpoint_Table.Description.IdEndpointSuffixe.Producer, DbType.Int32, producerId);

                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                dt.TableName = MessageConversationEndpoint_Table.Description.Name;

                messageConversationEndpoint_Table = new MessageConversationEndpoint_Table(dt);
            }
            catch
            {
                messageConversationEndpoint_Table = null;
            }

            return messageConversationEndpoint_Table;
        }
        #endregion

        #region Fonction privées

        /// <summary>
        /// Builds "Select alias.MCN_ID, alias.MEP_ID, alias.MGP_ID From table alias" with a line
        /// break after each part, so that each caller's appended Where starts on a fresh line and
        /// can refer to the same alias.
        /// </summary>
        private static string GetBasicRequest()
        {
            var cmdTxt = new StringBuilder();

            cmdTxt.AppendLine("Select");

            cmdTxt.AppendFormat(MessageConversationEndpoint_Table.Description.Alias + @".{0}", MessageConversationEndpoint_Table.Description.Fields.MCN_ID).AppendLine();
            cmdTxt.AppendFormat(@", " + MessageConversationEndpoint_Table.Description.Alias + @".{0}", MessageConversationEndpoint_Table.Description.Fields.MEP_ID).AppendLine();
            cmdTxt.AppendFormat(@", " + MessageConversationEndpoint_Table.Description.Alias + @".{0}", MessageConversationEndpoint_Table.Description.Fields.MGP_ID).AppendLine();
            cmdTxt.AppendFormat(@"From {0} {1}", MessageConversationEndpoint_Table.Description.Name, MessageConversationEndpoint_Table.Description.Alias).AppendLine();

            return cmdTxt.ToString();
        }

        #endregion
    }
}
