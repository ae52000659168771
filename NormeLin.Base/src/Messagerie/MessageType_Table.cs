using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Messagerie;

namespace NormeLin.Base.Messagerie
{
    /// <summary>
    /// Table of message types. It is saved through MessageType_Factory and its shared adapter.
    /// </summary>
    public class MessageType_Table : Table<MessageType_Row>
    {
        public MessageType_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public MessageType_Table()
            : base()
        {
        }

        protected override void SetDescription()
        {
            // Here the key is declared before the standard columns. The id field uses the same
            // name as the key.
            nomTable = ed.azm(562491);
            CreateColumn(new[] { ed.azm(561893), ed.azm(561901), ed.azm(561909), ed.azm(561917), ed.azm(561861), ed.azm(561869) });
            CreateKey(new[] {ed.azm(562436)});
            CreateStandardColumn(new[] { ed.azm(562447), ed.azm(562448), ed.azm(562453), ed.azm(562461) });
            sChampId = ed.azm(562436);
        }

        /// <summary>
        /// Sauvegarde des modifications
        /// </summary>
        protected override void GoFactorySave()
        {
            // The adapter from the last MessageType_Factory load is used, whichever table that
            // load built.
            MessageType_Factory.Save(this);
        }

        /// <summary>
        /// Names the message queries join on (MessageView_Factory): the MESSAGE_TYPES table, as that factory's
        /// comments name it, and its type column (MessageType_Row.MTP_TYP).
        /// </summary>
        public static class Description
        {
            public const string Name = "MESSAGE_TYPES";

            public static class Fields
            {
                public const string MTP_TYP = "MTP_TYP";
            }
        }
    }
}
