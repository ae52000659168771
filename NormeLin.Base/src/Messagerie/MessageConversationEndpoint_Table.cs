/*
 * Maps the MESSAGE_CONVERSATION_END_POINT table, alias MCE, onto the generic table type.
 * SetDescription declares MGP_ID as a plain column, then a two-part key of MCN_ID and MEP_ID, then
 * the standard columns. GoFactorySave hands the table to the endpoint factory for saving.
 */
namespace NormeLin.Base.Messagerie
{
    public class MessageConversationEndpoint_Table : Table<MessageConversationEndpoint_Row>
    {
        public static class Description
        {
            public const string Name = "MESSAGE_CONVERSATION_END_POINT";

            public const string Alias = "MCE";
            public static class Fields
            {
                public const string MCN_ID = "MCN_ID";
                public const string MEP_ID = "MEP_ID";
                public const string MGP_ID = "MGP_ID";
            }

            /// <summary>Suffixes that tell apart the producer and consumer MEP_ID parameters of one query.</summary>
            public static class IdEndpointSuffixe
            {
                public const string Producer = "Producer";
                public const string Consumer = "Consumer";
            }
        }

        public MessageConversationEndpoint_Table(SP_DataTable dt) : base(dt) { }
        public MessageConversationEndpoint_Table() : base() { }

        protected override void SetDescription()
        {
            this.nomTable = MessageConversationEndpoint_Table.Description.Name;
            this.CreateColumn(
                MessageConversationEndpoint_Table.Description.Fields.MGP_ID
             );
            // Two fields are passed, so rows are keyed by the MCN_ID and MEP_ID pair rather than
            // by a single id. Unlike the other tables, no sChampId is set here.
            this.CreateKey(
                MessageConversationEndpoint_Table.Description.Fields.MCN_ID,
                MessageConversationEndpoint_Table.Description.Fields.MEP_ID
                );
            this.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            MessageConversationEndpoint_Factory.Save(this);
        }

    }
}
