/*
 * Declares a contact row whose columns are untyped object values, mostly readable and writable,
 * plus a ToString overload that takes a withDescription flag.
 */
using NormeLin;

namespace NormeLin.Base.Contact
{
    public interface IContactRow
    {
        object NB_COM { get; set; }
        object CON_ID { get; set; }
        object CON_CIV { get; set; }
        object CON_NAME { get; set; }
        object CON_1ST_NAME { get; set; }
        object CON_FUNC { get; set; }
        object CON_EML { get; set; }
        object CON_TEL { get; set; }
        object CON_FAX { get; set; }
        object CON_DES { get; set; }
        object CON_CMT1 { get; set; }
        object CON_CMT2 { get; set; }
        object CON_CMT3 { get; set; }
        // Versionning columns
        object CLI_ID { get; }
        /// <summary>
        /// CLI_ID above is get-only, while the versioning columns from here down can all be set.
        /// </summary>
        object DATC { get; set; }
        object DATM { get; set; }
        object USR_IDC { get; set; }
        object USR_IDM { get; set; }


        string ToString(bool withDescription);
    }
}
