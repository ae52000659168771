namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column names of the action rows that BuildCams writes as CAM actions. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class ArticleBlocsAction
    {
        public const string IAction = "IAction";
        public const string ICommentaire = "ICommentaire";
        public const string ICorrespondance = "ICorrespondance";
        public const string IDescription = "IDescription";
        public const string INom_intitule = "INom_intitule";
        public const string IPiece = "IPiece";
        public const string IQuantite = "IQuantite";
        public const string IQuantite1 = "IQuantite1";
        public const string IQuantite2 = "IQuantite2";
        public const string IQuantite3 = "IQuantite3";
        public const string IQuantite4 = "IQuantite4";
    }
}
