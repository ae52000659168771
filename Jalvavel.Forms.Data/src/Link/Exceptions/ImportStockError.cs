/*
 * Holds one stock-import failure: an error message, the field values of the row that failed,
 * stored as objects, and a list of strings in InError. Equality and hashing use the message plus
 * each field's Convert.ToString text, so values of different types with the same text count as
 * equal. NST_QTY and InError take no part in either. Both Equals overloads defer to ==, and
 * GetHashCode mirrors the fields that == compares.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Data.Link.Exceptions
{
    [System.Diagnostics.DebuggerDisplay("ErrorMessage={this.ErrorMessage}, MEF_NAM={this.MEF_NAM}, PRF_NAM={this.PRF_NAM}, MAT_NAM={this.MAT_NAM}")]
    public class ImportStockError : IErrorDetails, IEquatable<ImportStockError>
    {
        /// <summary>
        /// Kept as object. This class only reads these values through Convert.ToString, in == and
        /// in hashing.
        /// </summary>
        public object MEF_NAM { get; set; }
        public object PRF_NAM { get; set; }
        public object MAT_NAM { get; set; }
        public object TRT_NOM { get; set; }
        public object NST_QTY { get; set; }
        public object NST_LEN { get; set; }
        public object NST_WDT { get; set; }
        public object NST_LOC { get; set; }
        public object NST_STR { get; set; }
        public object NST_CST { get; set; }
        public string ErrorMessage { get; set; }
        public List<string> InError { get; set; }

        #region Contructor

        public ImportStockError()
        {
            // InError starts empty, so callers can add to it without a null check.
            this.InError = new List<string>();
        }

        #endregion

        #region Equatable<ImportStockError> Members

        public bool Equals(ImportStockError other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any argument that is not an ImportStockError, including null, gives false before the
            // cast is tried.
            return (other is ImportStockError) && this == (ImportStockError)other;
        }

        #endregion

        #region BaseObject

        /// <summary>
        /// Fields are combined by XOR, so their order doesn't matter and equal texts cancel:
        /// MEF_NAM "A" with PRF_NAM "A" hashes the same as both null. That is allowed, since only
        /// equal objects must share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            // Obtenir le HashCode de ErrorMessage
            int hash = this.ErrorMessage.GetHashCode();

            // Ajouter les HashCodes des membres
            if (this.MEF_NAM != null)
                hash ^= FieldHash(this.MEF_NAM);

            if (this.PRF_NAM != null)
                hash ^= FieldHash(this.PRF_NAM);

            if (this.MAT_NAM != null)
                hash ^= FieldHash(this.MAT_NAM);

            if (this.TRT_NOM != null)
                hash ^= FieldHash(this.TRT_NOM);

            if (this.NST_LEN != null)
                hash ^= FieldHash(this.NST_LEN);

            if (this.NST_WDT != null)
                hash ^= FieldHash(this.NST_WDT);

            if (this.NST_LOC != null)
                hash ^= FieldHash(this.NST_LOC);

            if (this.NST_STR != null)
                hash ^= FieldHash(this.NST_STR);

            if (this.NST_CST != null)
                hash ^= FieldHash(this.NST_CST);

            return hash;
        }

        // Hashes the same text form that == compares; empty text adds nothing, like null.
        private static int FieldHash(object value)
        {
            string text = Convert.ToString(value);
            return string.IsNullOrEmpty(text) ? 0 : text.GetHashCode();
        }

        #endregion

        #region Operator

        /// <summary>
        /// Two nulls are equal and one null alone is not. Otherwise every field is compared as
        /// text: for example, MEF_NAM 5 (an int) equals MEF_NAM "5", and a null field equals an
        /// empty string, because Convert.ToString gives "" for null.
        /// </summary>
        public static bool operator ==(ImportStockError left, ImportStockError right)
        {
            // Si les deux objets sont nulls
            if (object.ReferenceEquals(left, null) && object.ReferenceEquals(right, null))
                return true;

            // Sinon, si l'un des deux est null
            else if (object.ReferenceEquals(left, null) || object.ReferenceEquals(right, null))
                return false;

            // Et ensuite comparer les deux membres
            else
                return
                    left.ErrorMessage == right.ErrorMessage &&
                    Convert.ToString(left.MEF_NAM) == Convert.ToString(right.MEF_NAM) &&
                    Convert.ToString(left.PRF_NAM) == Convert.ToString(right.PRF_NAM) &&
                    Convert.ToString(left.MAT_NAM) == Convert.ToString(right.MAT_NAM) &&
                    Convert.ToString(left.TRT_NOM) == Convert.ToString(right.TRT_NOM) &&
                    Convert.ToString(left.NST_LEN) == Convert.ToString(right.NST_LEN) &&
                    Convert.ToString(left.NST_WDT) == Convert.ToString(right.NST_WDT) &&
                    Convert.ToString(left.NST_LOC) == Convert.ToString(right.NST_LOC) &&
                    Convert.ToString(left.NST_STR) == Convert.ToString(right.NST_STR) &&
                    Convert.ToString(left.NST_CST) == Convert.ToString(right.NST_CST);
        }

        public static bool operator !=(ImportStockError left, ImportStockError right)
        {
            // Defined as the exact negation of ==, so the two operators always agree.
            return !(left == right);
        }

        #endregion
    }
}
