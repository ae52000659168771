// The column-name classes of the messaging tables that the messaging configuration screen binds its grids and its group
// self-dependency by (in no part): written from that caller, each name joined to the column 137's messaging tables and
// rows give (the grids bind to the rows' properties); a column that no table or row gives throws.
using System;
using NormeLin.Base.Messagerie;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    internal static class MessageType_Cols
    {
        public const string MTP_TYP = MessageType_Table.Description.Fields.MTP_TYP;
        public const string MTP_NAM = nameof(MessageType_Row.MTP_NAM);
        public const string MTP_DUR = nameof(MessageType_Row.MTP_DUR);
        public static string MTP_MESSAGE => throw new NotImplementedException("MessageType_Cols.MTP_MESSAGE: no piece shows a message column of the message types");
    }

    internal static class MessageStandard_Cols
    {
        public const string MGS_NAM = MessageStandard_Table.Description.Fields.MGS_NAM;
        public const string MTP_ID = MessageStandard_Table.Description.Fields.MTP_ID;
        public const string MGS_MESSAGE = MessageStandard_Table.Description.Fields.MGS_MESSAGE;
        public static string MGS_ADDRESS => throw new NotImplementedException("MessageStandard_Cols.MGS_ADDRESS: no piece shows an address column of the standard messages");
    }

    internal static class MessageGroup_Cols
    {
        public const string MGP_ID = nameof(MessageGroup_Row.MGP_ID);
        public const string MGP_PID = nameof(MessageGroup_Row.MGP_PID);
    }
}
