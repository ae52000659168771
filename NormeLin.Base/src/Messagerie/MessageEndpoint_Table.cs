/*
 * Table wrapper for MESSAGE_END_POINT rows. SetDescription declares the table name, the id field,
 * the MEP_TYPE and MEP_ID_ITEM columns, MEP_ID as key and then the standard columns, and
 * GoFactorySave sends saves to MessageEndpoint_Factory.Save. The Description constants are also
 * used by MessageView_Factory to build its endpoint join.
 */
namespace NormeLin.Base.Messagerie
{
    public class MessageEndpoint_Table : Table<MessageEndpoint_Row>
    {
        #region Constructors
        public MessageEndpoint_Table(SP_DataTable dt) : base(dt) { }
        public MessageEndpoint_Table() { }
        #endregion

        protected override void SetDescription()
        {
            nomTable = MessageEndpoint_Table.Description.Name;

            sChampId = MessageEndpoint_Table.Description.Fields.MEP_ID;

            // MEP_ID is not in this column list; it is given to CreateKey below.
            base.CreateColumn(MessageEndpoint_Table.Description.Fields.MEP_TYPE,
                MessageEndpoint_Table.Description.Fields.MEP_ID_ITEM);

            base.CreateKey(MessageEndpoint_Table.Description.Fields.MEP_ID);

            base.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            MessageEndpoint_Factory.Save(this);
        }

        #region Description
        public static class Description
        {
            #region Table
            public const string Name = @"MESSAGE_END_POINT";
            /// <summary>
            /// Used as the SQL alias of the endpoint join in MessageView_Factory, so it must stay
            /// different from the message table's alias in that same query.
            /// </summary>
            public const string Alias = @"MEP";
            #endregion
            #region Fields
            public static class Fields
            {
                public const string MEP_ID = @"MEP_ID";
                public const string MEP_TYPE = @"MEP_TYPE";
                public const string MEP_ID_ITEM = @"MEP_ID_ITEM";
            }
            #endregion
        }
        #endregion
    }
}
