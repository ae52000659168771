/*
 * Typed row over the contact columns, where each property reads and writes the column of the same
 * name. It also serves as an IContactRow and ILinkedContactRow: it links to itself, gives no
 * owner, and passes the audit fields on to the base row. GetText and the ToString overloads build
 * display names in two different orders.
 */
using System;
using System.Data;
using System.Data.Common;

using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;

namespace NormeLin.Base.Contact
{
    public class Contact_Row : Row, IContactRow, ILinkedContactRow
    {

        public object CON_ID { get { return this["CON_ID"]; } set { this["CON_ID"] = value; } }
        public object CON_CIV { get { return this["CON_CIV"]; } set { this["CON_CIV"] = value; } }
        public object CON_NAME { get { return this["CON_NAME"]; } set { this["CON_NAME"] = value; } }
        public object CON_1ST_NAME { get { return this["CON_1ST_NAME"]; } set { this["CON_1ST_NAME"] = value; } }
        public object NB_COM { get { return this["NB_COM"]; } set { this["NB_COM"] = value; } }
        public object CLI_ID { get { return this["CLI_ID"]; } set { this["CLI_ID"] = value; } }
        public object SUP_ID { get { return this["SUP_ID"]; } set { this["SUP_ID"] = value; } }
        public object CON_FUNC { get { return this["CON_FUNC"]; } set { this["CON_FUNC"] = value; } }
        public object CON_EML { get { return this["CON_EML"]; } set { this["CON_EML"] = value; } }
        public object CON_TEL { get { return this["CON_TEL"]; } set { this["CON_TEL"] = value; } }
        public object CON_FAX { get { return this["CON_FAX"]; } set { this["CON_FAX"] = value; } }
        public object CON_DES { get { return this["CON_DES"]; } set { this["CON_DES"] = value; } }
        public object CON_CMT1 { get { return this["CON_CMT1"]; } set { this["CON_CMT1"] = value; } }
        public object CON_CMT2 { get { return this["CON_CMT2"]; } set { this["CON_CMT2"] = value; } }
        public object CON_CMT3 { get { return this["CON_CMT3"]; } set { this["CON_CMT3"] = value; } }
        public object BPT_ID { get { return this["BPT_ID"]; } set { this["BPT_ID"] = value; } }
        /// <summary>
        /// Read-only; gives DBNull when the row has no IN_SHP column, so tables without it can
        /// still be read.
        /// </summary>
        public object IN_SHP
        {
            get { return this.ContainProperty("IN_SHP") ? this["IN_SHP"] : DBNull.Value; }
        }
        public Contact_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// DataTable Constructor
        /// </summary>
        public Contact_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// A new contact starts with an empty name and civility 0, which ToString treats as no
        /// civility.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();

            CON_NAME = string.Empty;
            CON_CIV = 0;
        }
        
        /// <summary>
        /// Builds "first name, space, name", each part trimmed but not the whole, so an empty first
        /// name leaves a leading space. The email is added in angle brackets only when addEmail is
        /// true and the email is neither null, DBNull nor empty.
        /// </summary>
        public string GetText(bool addEmail = false)
        {
            var s = CON_1ST_NAME.ToStringValue(string.Empty).Trim() + " " + CON_NAME.ToStringValue(string.Empty).Trim();
            if (addEmail && !CON_EML.IsNullOrDbNull() && !string.IsNullOrEmpty(CON_EML.ToStringValue(string.Empty)))
            {
                s = s + " <" + CON_EML.ToString().Trim() + ">";
            }
            return s;
        }

        /// <summary>
        /// Proprieté implémentée par l'interface IContactRow,
        /// n'a pas de sens pour cette classe
        /// </summary>
        public object OWNER_ID
        {
            get { return DBNull.Value; }
        }

        /// <summary>
        /// The row is its own contact row.
        /// </summary>
        public IContactRow GetContactRow()
        {
            return this;
        }

        public void SetContactRow(IContactRow contactRow)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The audit fields of the interfaces are passed straight on to the matching fields of the
        /// base row.
        /// </summary>
        object IContactRow.DATC
        {
            get
            {
                return base.DATC;
            }
            set
            {
                base.DATC = value;
            }
        }

        object IContactRow.DATM
        {
            get
            {
                return base.DATM;
            }
            set
            {
                base.DATM = value;
            }
        }

        object IContactRow.USR_IDC
        {
            get
            {
                return base.USR_IDC;
            }
            set
            {
                base.USR_IDC = value;
            }
        }

        object IContactRow.USR_IDM
        {
            get
            {
                return base.USR_IDM;
            }
            set
            {
                base.USR_IDM = value;
            }
        }

        public override string ToString() { return ToString(false); }
        /// <summary>
        /// Puts the civility label first, then the name and first name, then the description in
        /// brackets; the result is trimmed. The civility label comes only when CON_CIV is above 0,
        /// and it is looked up in the Civilities of the owning table. This cast needs the row to
        /// belong to a Contact_Table. Example: civility 2 with a description gives "label name
        /// firstname (description)".
        /// </summary>
        public string ToString(bool withDescription = false)
        {
            string returnTxt = string.Empty;
            if (CON_CIV.IsNullOrDbNull() == false && CON_CIV.ToInt32(0) > 0) { returnTxt += ((Contact_Table) this.Table).Civilities.GetByValue(CON_CIV.ToInt32(0)).TradText + " "; }
            returnTxt += this.CON_NAME.ToString();
            if (this.CON_1ST_NAME.IsNullOrDbNull() == false) { returnTxt += " " + this.CON_1ST_NAME.ToString(); }
            
            // A description made only of whitespace is left out.
            if (withDescription && (string.IsNullOrWhiteSpace(CON_DES.ToStringValue(string.Empty)) == false)) { returnTxt += string.Format(@" ({0})", CON_DES); }

            return returnTxt.Trim();
        }
    }
}
