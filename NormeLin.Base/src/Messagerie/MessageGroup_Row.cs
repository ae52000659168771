/*
 * Wraps one MESSAGE_GROUP data row, exposing each column as an untyped object read and written by
 * column name, and derives a routing key from the group's type and name.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;

namespace NormeLin.Base.Messagerie
{
    public class MessageGroup_Row : Row
    {
        public object MGP_SUB_TYP
        {
            get { return this["MGP_SUB_TYP"]; }
            set { this["MGP_SUB_TYP"] = value; }
        }

        public object MGP_ID
        {
            get { return this["MGP_ID"]; }
            set { this["MGP_ID"] = value; }
        }
        public object MGP_NAM
        {
            get { return this["MGP_NAM"]; }
            set { this["MGP_NAM"] = value; }
        }

        public object MGP_PID
        {
            get { return this["MGP_PID"]; }
            set { this["MGP_PID"] = value; }
        }
        public object MGP_TYP
        {
            get { return this["MGP_TYP"]; }
            set { this["MGP_TYP"] = value; }
        }

        public object WS_ID
        {
            get { return this["WS_ID"]; }
            set { this["WS_ID"] = value; }
        }
        public object USR_ID
        {
            get { return this["USR_ID"]; }
            set { this["USR_ID"] = value; }
        }
        public object EMP_ID
        {
            get { return this["EMP_ID"]; }
            set { this["EMP_ID"] = value; }
        }

        public object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }

        public MessageGroup_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public MessageGroup_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// Returns "Type.NAME" for the five listed message types, built from the enum name and the
        /// upper-cased MGP_NAM, and an empty string for any other type. For example, a Customer
        /// group named north gives "Customer.NORTH".
        /// </summary>
        public string GetRoutingKey()
        {
            string routingkey;

            // MGP_TYP is read as an integer and cast to the enum, so a number with no listed case
            // falls to the default branch and yields an empty key.
            MessageTypeEx itemType = (MessageTypeEx)MGP_TYP.ToInt32();
            switch (itemType)
            {
                case MessageTypeEx.Company:
                case MessageTypeEx.Customer:
                case MessageTypeEx.Chantier:
                case MessageTypeEx.Ouvrage:
                case MessageTypeEx.Employee:
                    {
                        // A DBNull name converts to an empty string, giving a key that ends in the
                        // dot.
                        routingkey = $"{itemType.ToString()}.{MGP_NAM.ToString().ToUpper()}";
                        break;
                    }
                default:
                    {
                        routingkey = string.Empty;
                        break;
                    }
            }
            return routingkey;
        }
    }
}
