/*
 * Table wrapper for the joined message result built by MessageView_Factory. SetDescription
 * declares the table name, MSG_ID as id field and key, the view columns and then the standard
 * columns. GoFactorySave is empty, so this table has no factory to write through. Description
 * lists the column names, including MEP_TYPE from the endpoint table and MTP_TYP from the message
 * type table.
 */
namespace NormeLin.Base.Messagerie
{
    public class MessageView_Table : Table<MessageView_Row>
    {
        #region Constructors
        public MessageView_Table(SP_DataTable dt) : base(dt) { }
        public MessageView_Table() { }
        #endregion

        protected override void SetDescription()
        {
            nomTable = MessageView_Table.Description.Name;

            // MSG_ID is used both as the id field and, below, as the key, and it is left out of
            // the CreateColumn list.
            sChampId = MessageView_Table.Description.Fields.MSG_ID;

            base.CreateColumn(MessageView_Table.Description.Fields.MCN_ID
                , MessageView_Table.Description.Fields.MEP_ID
                , MessageView_Table.Description.Fields.MEP_ID_ITEM
                , MessageView_Table.Description.Fields.MSG_DATE_EMIS
                , MessageView_Table.Description.Fields.MSG_STAMP
                , MessageView_Table.Description.Fields.MSG_MESSAGE
                , MessageView_Table.Description.Fields.MEP_TYPE
                , MessageView_Table.Description.Fields.NAME
                , MessageView_Table.Description.Fields.MTP_TYP);

            base.CreateKey(MessageView_Table.Description.Fields.MSG_ID);

            base.CreateStandardColumn();
        }

        /// <summary>
        /// Left empty, so a save routed through this hook writes nothing to the database.
        /// </summary>
        protected override void GoFactorySave()
        {

        }

        #region Description
        public static class Description
        {
            #region Table
            /// <summary>
            /// Used as the DataTable name by MessageView_Factory.GetAll.
            /// </summary>
            public const string Name = @"MESSAGE";
            #endregion
            #region Fields
            public static class Fields
            {
                public const string MSG_ID = @"MSG_ID";
                public const string MCN_ID = @"MCN_ID";
                public const string MEP_ID = @"MEP_ID";
                public const string MEP_ID_ITEM = @"MEP_ID_ITEM";
                public const string MSG_DATE_EMIS = @"MSG_DATE_EMIS";
                public const string MSG_STAMP = @"MSG_STAMP";
                public const string MSG_MESSAGE = @"MSG_MESSAGE";

                /// <summary>
                /// These three names belong to columns of the joined tables rather than to the
                /// message table itself.
                /// </summary>
                public const string MEP_TYPE = @"MEP_TYPE";
                public const string NAME = @"NAME";
                public const string MTP_TYP = @"MTP_TYP";
            }
            #endregion
        }
        #endregion
    }
}
