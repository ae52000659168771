/*
 * Wraps a message-type data row: plain object properties read and write its values through the Row
 * indexer, while computed properties turn the stored integer codes into translated text or plain
 * ints. The _NAME properties cast the converted code to MessagePriority, MessageType or
 * MessageColor and fetch the translation keyword for that enum value.
 */
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Messagerie
{
    public class MessageType_Row : Row
    {
        public object MTP_ID
        {
            get { return this[ed.azm(564969)]; }
            set { this[ed.azm(564976)] = value; }
        }

        public object MTP_NAM
        {
            get { return this[ed.azm(564987)]; }
            set { this[ed.azm(564931)] = value; }
        }

        public object MTP_PRI
        {
            get { return this[ed.azm(564939)]; }
            set { this[ed.azm(564947)] = value; }
        }

        public object MTP_TYP
        {
            get { return this[ed.azm(564955)]; }
            set { this[ed.azm(564899)] = value; }
        }

        public object MTP_COL
        {
            get { return this[ed.azm(564907)]; }
            set { this[ed.azm(564915)] = value; }
        }

        public object MTP_PRI_NAME
        {
            get { return Traduction.GetTradEnumKeyWord((MessagePriority)MTP_PRI.ToInt32(0)); }
        }

        public object MTP_TYP_NAME
        {
            get { return Traduction.GetTradEnumKeyWord((MessageType)MTP_TYP.ToInt32(0)); }
        }

        /// <summary>
        /// Unlike the priority and type names, the keyword is also passed through TradWord,
        /// returning what that gives instead of the keyword itself.
        /// </summary>
        public object MTP_COLOR_NAME
        {
            get { return Traduction.TradWord(Traduction.GetTradEnumKeyWord((MessageColor)MTP_COL.ToInt32(0))); }
        }

        public object MTP_DUR
        {
            get { return this[ed.azm(564923)]; }
            set { this[ed.azm(564867)] = value; }
        }

        /// <summary>
        /// The setter writes through MTP_PRI, so the stored value is the boxed int.
        /// </summary>
        public int MTP_PRI_Int
        {
            get { return this[ed.azm(561425)].ToInt32(0); }
            set { this.MTP_PRI = value; }
        }

        /// <summary>
        /// Same pattern as MTP_PRI_Int, writing through MTP_TYP.
        /// </summary>
        public int MTP_TYP_Int
        {
            get { return this[ed.azm(561433)].ToInt32(0); }
            set { this.MTP_TYP = value; }
        }
        public object MTP_DEL
        {
            get { return this[ed.azm(564285)]; }
            set { this[ed.azm(564238)] = value; }
        }

        public MessageType_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public MessageType_Row(DataTable dt)
            : base(dt)
        {
        }
    }
}
