namespace ValvoNia.Cad.Dstv.Import
{
    /// <summary>
    /// The codes of the DSTV NC format: the comment mark and the two-letter block names (ST header,
    /// EN end of part, BO holes, SI numbering, AK outer and IK inner contours, KO and PU markings,
    /// KA bends, and the other blocks that the reader recognises but does not convert).
    /// </summary>
    public static class DstvConstant
    {
        public const string COMMENT = "**";
        public const string STARTST = "ST";
        public const string ENDEN = "EN";
        public const string STARTEN = "EN";
        public const string STARTBO = "BO";
        public const string STARTSI = "SI";
        public const string STARTAK = "AK";
        public const string STARTIK = "IK";
        public const string STARTKO = "KO";
        public const string STARTPU = "PU";
        public const string STARTKA = "KA";
        public const string STARTUO = "UO";
        public const string STARTUB = "UB";
        public const string STARTUR = "UR";
        public const string STARTUK = "UK";
        public const string STARTUE = "UE";
        public const string STARTUT = "UT";
        public const string STARTUA = "UA";
        public const string STARTUV = "UV";
        public const string STARTUP = "UP";
        public const string STARTUD = "UD";
        public const string STARTUL = "UL";

        /// <summary>Messages of the hole mapping rules read on import.</summary>
        public static class HOLE
        {
            public const string ERRORMapImport = "Incomplete or duplicated drilling mapping rule.";
        }
    }
}
