namespace Jalvavel.Solrozo.Base.Applications
{
    // The format fields AgiApplication.FormatToStockPlate reads back: the tags AddFormats and ChangeFormat write them
    // under. The bar-type field is written by no piece: its name is chosen (its own).
    internal static class FieldNameProvider
    {
        public const string IdentifiantProfilCatalogue = SOLROZO_BASE_ApplicationHelper.STR_TXTAG_PROFILE_ID;
        public const string IdentifiantMatiere = SOLROZO_BASE_ApplicationHelper.STR_TXTAG_MATERIAL_ID;
        public const string LongueurBizAutorisee = SOLROZO_BASE_ApplicationHelper.STR_TXTAG_MATERIAL_ISBIZLENGTH;
        public const string Commande = SOLROZO_BASE_ApplicationHelper.STR_TXTAG_PLATE_COMMANDINFOS;
        public const string TypeJeDeBarre = "TypeJeDeBarre";
    }
}
