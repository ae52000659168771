/*
 * Maps the MESSAGE table, alias MSG, onto the generic table type, with MSG_ID as its single key
 * and six data columns. The order of fields in SetDescription follows the select built by
 * Message_Factory after its leading MSG_ID. GoFactorySave sends the table to that factory's Save.
 */
namespace NormeLin.Base.Messagerie
{
    public class Message_Table : Table<Message_Row>
    {
        public static class Description
        {
            public const string Name = "MESSAGE";

            public const string Alias = "MSG";
            public static class Fields
            {
                public const string MSG_ID = "MSG_ID";

                public const string MCN_ID = "MCN_ID";
                public const string MEP_ID = "MEP_ID";
                public const string MEP_ID_ITEM = "MEP_ID_ITEM";
                public const string MTP_ID = "MTP_ID";

                public const string MSG_DATE_EMIS = "MSG_DATE_EMIS";
                public const string MSG_STAMP = "MSG_STAMP";

                public const string MSG_MESSAGE = "MSG_MESSAGE";

            }
        }



        public Message_Table(SP_DataTable dt) : base(dt) { }
        public Message_Table() : base() { }

        protected override void SetDescription()
        {

            this.nomTable = Message_Table.Description.Name;
            // sChampId names the id field, and the same name is then passed to CreateKey so the id
            // and the key agree.
            this.sChampId = Message_Table.Description.Fields.MSG_ID;
            // MSG_DATE_EMIS and MSG_STAMP sit beside the message text. All six are read and
            // written through untyped object properties on Message_Row.
            this.CreateColumn(
                Message_Table.Description.Fields.MCN_ID,
                Message_Table.Description.Fields.MEP_ID,
                Message_Table.Description.Fields.MTP_ID,
                Message_Table.Description.Fields.MSG_DATE_EMIS,
                Message_Table.Description.Fields.MSG_STAMP,
                Message_Table.Description.Fields.MSG_MESSAGE
                );
            this.CreateKey(Message_Table.Description.Fields.MSG_ID);
            this.CreateStandardColumn();
        }

        protected override void GoFactorySave()
        {
            Message_Factory.Save(this);
        }
    }
}
