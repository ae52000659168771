namespace NormeLin.Plm.Nestdet
{
    /// <summary>
    /// Table, procedure and column names of the nesting detail table that Nestdet_Factory.GetEmptyTable (another version) reads; nothing
    /// shows their values, so each is named after itself (chosen).
    /// </summary>
    internal static class Nestdet_T
    {
        public const string C_BETONING = "C_BETONING";
        public const string C_COMPANY = "C_COMPANY";
        public const string C_CUTCODE = "C_CUTCODE";
        public const string C_ENREGOK = "C_ENREGOK";
        public const string C_FABNESTBARINPROFIL = "C_FABNESTBARINPROFIL";
        public const string C_FABNESTDET = "C_FABNESTDET";
        public const string C_FABNESTHEAD = "C_FABNESTHEAD";
        public const string C_LIKEUSINAGE_FLAG = "C_LIKEUSINAGE_FLAG";
        public const string C_NEDLETTER = "C_NEDLETTER";
        public const string C_NEDLGT = "C_NEDLGT";
        public const string C_REFBAROFSTOCK = "C_REFBAROFSTOCK";
        public const string SP_GET_BY_ID = "SP_GET_BY_ID";
        public const string TABLE_NAME = "TABLE_NAME";
    }
}
