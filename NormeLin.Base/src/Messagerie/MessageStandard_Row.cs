/*
 * Wraps a message-standard data row and exposes its values as untyped object properties, each
 * getter and setter going through the Row indexer. MTP_NAM and MGP_NAM have no setter, matching
 * the ForeignFieldNames that MessageStandard_Table.Description lists with the linked type and
 * group tables. Callers convert the returned objects themselves.
 */
using System.Data;

namespace NormeLin.Base.Messagerie
{
    public class MessageStandard_Row : Row
    {
        public object MGS_ID
        {
            get { return this[ed.azm(562997)]; }
            set { this[ed.azm(562638)] = value; }
        }

        public object MGS_NAM
        {
            get { return this[ed.azm(562648)]; }
            set { this[ed.azm(562597)] = value; }
        }

        public object CPY_ID
        {
            get { return this[ed.azm(562605)]; }
            set { this[ed.azm(562612)] = value; }
        }

        public object MTP_ID
        {
            get { return this[ed.azm(562623)]; }
            set { this[ed.azm(562566)] = value; }
        }

        public object MGP_ID
        {
            get { return this[ed.azm(562581)]; }
            set { this[ed.azm(562588)] = value; }
        }

        public object WS_ID
        {
            get { return this[ed.azm(562535)]; }
            set { this[ed.azm(562537)] = value; }
        }

        public object USR_ID
        {
            get { return this[ed.azm(562547)]; }
            set { this[ed.azm(562558)] = value; }
        }

        public object EMP_ID
        {
            get { return this[ed.azm(562497)]; }
            set { this[ed.azm(562504)] = value; }
        }

        public object MGS_MESSAGE
        {
            get { return this[ed.azm(562515)]; }
            set { this[ed.azm(562527)] = value; }
        }

        /// <summary>
        /// Read-only; Description lists it among ForeignFieldNames, linked to MESSAGE_TYPE.
        /// </summary>
        public object MTP_NAM
        {
            get { return this[ed.azm(562475)]; }
        }

        /// <summary>
        /// Read-only like MTP_NAM; its linked table in Description is MESSAGE_GROUP.
        /// </summary>
        public object MGP_NAM
        {
            get { return this[ed.azm(562483)]; }
        }

        /// <summary>
        /// Both constructors only forward to Row, one with an existing DataRow and one with a
        /// DataTable.
        /// </summary>
        public MessageStandard_Row(DataRow dtRow)
            : base(dtRow)
        {
        }
        public MessageStandard_Row(DataTable dt)
            : base(dt)
        {
        }

    }
}
