/*
 * Describes the message-standard table for the Table<MessageStandard_Row> base and routes saving
 * to MessageStandard_Factory. SetDescription sets the table name, the ordinary and standard
 * columns and the key field, and GoFactorySave hands the table to the factory's Save. The nested
 * Description class gives names as compile-time constants, including the foreign name fields and
 * the linked tables they come from.
 */
namespace NormeLin.Base.Messagerie
{
    public class MessageStandard_Table : Table<MessageStandard_Row>
    {
        /// <summary>
        /// Fields holds thirteen names: nine other fields plus DATC, DATM, USR_IDC and USR_IDM.
        /// </summary>
        public static class Description
        {
            public const string Name = "MESSAGE_STANDARD";

            public static class Fields
            {
                public const string MGS_ID = "MGS_ID";
                public const string MGS_NAM = "MGS_NAM";
                public const string CPY_ID = "CPY_ID";
                public const string MTP_ID = "MTP_ID";
                public const string WS_ID = "WS_ID";
                public const string USR_ID = "USR_ID";
                public const string EMP_ID = "EMP_ID";
                public const string MGP_ID = "MGP_ID";
                public const string MGS_MESSAGE = "MGS_MESSAGE";
                public const string DATC = "DATC";
                public const string DATM = "DATM";
                public const string USR_IDC = "USR_IDC";
                public const string USR_IDM = "USR_IDM";
            }

            public static class ForeignFieldNames
            {
                public const string MTP_NAM = "MTP_NAM";
                public const string MGP_NAM = "MGP_NAM";
            }

            public static class LinkedTables
            {
                public const string MTP_NAM_TABLE = "MESSAGE_TYPE";
                public const string MGP_NAM_TABLE = "MESSAGE_GROUP";
            }
        }

        public MessageStandard_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public MessageStandard_Table()
            : base()
        {
        }

        protected override void SetDescription()
        {
            nomTable = ed.azm(490032);
            CreateColumn(new[] {ed.azm(489999), ed.azm(490007), ed.azm(490014), ed.azm(490465),
                                       ed.azm(490472), ed.azm(490491), ed.azm(490434), ed.azm(490437)});

            CreateStandardColumn(new[] {ed.azm(490449), ed.azm(490458), ed.azm(490404), ed.azm(490421)});
            // sChampId and CreateKey take the same name, so the id field is also the table's one
            // key column.
            sChampId = ed.azm(490344);
            CreateKey(new [] { ed.azm(490344) });
        }

        /// <summary>
        /// Sauvegarde des modifications
        /// </summary>
        protected override void GoFactorySave()
        {
            // Saving depends on the adapter the factory stored at its last load.
            MessageStandard_Factory.Save(this);
        }
    }
}
