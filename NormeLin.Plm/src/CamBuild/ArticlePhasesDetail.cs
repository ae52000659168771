namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column names of the CAM block rows (dtPartBlocCam) of a part that BuildCams reads. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class ArticlePhasesDetail
    {
        public const string DevPart = "DevPart";
        public const string ICNCBARS = "ICNCBARS";
        public const string ICNC_Fabrication = "ICNC_Fabrication";
        public const string ICNC_IndepDetail = "ICNC_IndepDetail";
        public const string IFood = "IFood";
        public const string IGroupeSymetrie = "IGroupeSymetrie";
        public const string IProduction_Matiere_Var1 = "IProduction_Matiere_Var1";
        public const string IProfile = "IProfile";
        public const string IRepris_Controle = "IRepris_Controle";
        public const string ISupCpl = "ISupCpl";
        public const string ISymetries = "ISymetries";
        public const string UniteLongueur = "UniteLongueur";
    }
}
