namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// The CAM head keys under which DstvFile.ConvertToCam writes the DSTV header (ST block). The
    /// keys that DstvConverter.ToCam3D reads back (Chantier, Marque, Nuance, Nbre, Profil, Longeur,
    /// Largeur) are the same names.
    /// </summary>
    public static class CamConstants
    {
        public const string DSTV_AFFAIRE = "Chantier";
        public const string DSTV_PLAN = "Plan";
        public const string DSTV_ASSEMBLAGE = "Assemblage";
        public const string DSTV_PIECE = "Marque";
        public const string DSTV_COULEUR = "Nuance";
        public const string DSTV_QTE = "Nbre";
        public const string DSTV_PRF = "Profil";
        public const string DSTV_PRF_CAT = "Categorie";
        public const string DSTV_LONGUEUR = "Longeur";
        public const string DSTV_LARGEUR = "Largeur";
        public const string DSTV_EPAISSEUR = "Epaisseur";
        public const string DSTV_POIDS_TOTAL = "PoidsTotal";
        public const string DSTV_PEINTURE = "Peinture";
        public const string DSTV_DATE = "Date";
        public const string DSTV_16BIT = "16Bit";
    }
}
