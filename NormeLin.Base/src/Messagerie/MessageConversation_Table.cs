/*
 * Maps the MESSAGE_CONVERSATION table, whose only described field is the MCN_ID key, and replaces
 * the insert command with one that writes just that id. SetDescription records MCN_ID in sChampId.
 * BuildInsertCommand then reads it for both the column name and the parameter name.
 */
using System.Data.Common;
using System.Text;

namespace NormeLin.Base.Messagerie
{
    public class MessageConversation_Table : Table<MessageConversation_Row>
    {
        public static class Description
        {
            public const string Name = "MESSAGE_CONVERSATION";

            public const string Alias = "MCN";
            public static class Fields
            {
                public const string MCN_ID = "MCN_ID";
            }
        }

        public MessageConversation_Table(SP_DataTable dt) : base(dt) { }
        public MessageConversation_Table() : base() { }

        protected override void SetDescription()
        {

            this.nomTable = MessageConversation_Table.Description.Name;
            this.sChampId = MessageConversation_Table.Description.Fields.MCN_ID;
            // Called with no arguments because the key is the sole data column.
            this.CreateColumn();
            this.CreateKey(MessageConversation_Table.Description.Fields.MCN_ID);
            this.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            MessageConversation_Factory.Save(this);
        }

        protected override DbCommand BuildInsertCommand(SP_DataRow row)
        {
            DbCommand cmd = null;

            if (row.Row != null)
            {
                StringBuilder sbRequete = new StringBuilder();
                // For the MCN_ID field this yields "Insert into MESSAGE_CONVERSATION (MCN_ID)
                // Values" then "(@MCN_ID)", with the row's MCN_ID value bound to the parameter.
                sbRequete.AppendFormat("Insert into {0} ({1}) Values", this.nomTable, sChampId).AppendLine();
                sbRequete.AppendFormat("(@{0})", sChampId).AppendLine();
                cmd = ConnexionManager.PlmMain.GetCommand(sbRequete.ToString());
                ConnexionManager.PlmMain.AddParameter(cmd, sChampId, row.Row[sChampId]);
            }

            // Null when the row carries no DataRow.
            return cmd;
        }
    }
}
