/*
 * Wraps one data row and exposes three of its values as untyped object properties, each reading
 * and writing through the Row indexer; either constructor hands its DataRow or DataTable to Row.
 */
using System.Data;

namespace NormeLin.Base.Messagerie
{
    public class MessageRoute_Row : Row
    {
        public object MSG_ID
        {
            get { return this[ed.azm(491348)]; }
            set { this[ed.azm(490230)] = value; }
        }

        public object MEP_ID
        {
            get { return this[ed.azm(490233)]; }
            set { this[ed.azm(490176)] = value; }
        }

        public object MRE_DATE
        {
            get { return this[ed.azm(490187)]; }
            set { this[ed.azm(490192)] = value; }
        }

        public MessageRoute_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public MessageRoute_Row(DataTable dt)
            : base(dt)
        {
        }
    }




}
