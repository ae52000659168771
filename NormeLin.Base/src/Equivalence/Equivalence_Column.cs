namespace NormeLin.Base.Equivalence
{
    /// <summary>
    /// Column names of the equivalence table, as Equivalence_Table reads them (NOMENCLATURE_ID1,
    /// ID_MATERIAU, ID_PROFILE, ... as its filters spell them).
    /// </summary>
    public static class Equivalence_Column
    {
        public const string _ID = "ID";
        public const string _WUSERID = "WUSERID";
        public const string _NOMENCLATURE_ID1 = "NOMENCLATURE_ID1";
        public const string _NOMENCLATURE_ID1_IS_MATERIAL = "NOMENCLATURE_ID1_IS_MATERIAL";
        public const string _NOMENCLATURE_ID2 = "NOMENCLATURE_ID2";
        public const string _NOMENCLATURE_ID2_IS_MATERIAL = "NOMENCLATURE_ID2_IS_MATERIAL";
        public const string _DATE_EQUIVALENCE = "DATE_EQUIVALENCE";
        public const string _ID_DESTINATION = "ID_DESTINATION";
        public const string _ID_MATERIAU = "ID_MATERIAU";
        public const string _ID_PROFILE = "ID_PROFILE";
        public const string _ACTIVE = "ACTIVE";
        public const string _DESCRIPTION = "DESCRIPTION";
        public const string _DATE_APPLI_PREVISIONNELLE = "DATE_APPLI_PREVISIONNELLE";
        public const string _DATE_DERNIERE_MODIF = "DATE_DERNIERE_MODIF";
    }
}
