namespace NormeLin.Plm.CamBuild
{
    /// <summary>
    /// Column names of the part-operation rows (dtPartBlocDet) that BuildCams writes into the CAM header. Nothing in the tree shows the
    /// names of the query that fills them: each constant is named after itself (chosen).
    /// </summary>
    internal static class ArticlePhases
    {
        public const string Famille = "Famille";
        public const string Gamme = "Gamme";
        public const string IAxe_X_Repere = "IAxe_X_Repere";
        public const string IAxe_Y_Repere = "IAxe_Y_Repere";
        public const string ICAhier = "ICAhier";
        public const string ICNC_Repers = "ICNC_Repers";
        public const string ICalculé = "ICalculé";
        public const string IClasseConsequence = "IClasseConsequence";
        public const string IClasseRisque = "IClasseRisque";
        public const string ICoefficient = "ICoefficient";
        public const string IConstituePhase = "IConstituePhase";
        public const string ICoupe_Coupure = "ICoupe_Coupure";
        public const string ICourb = "ICourb";
        public const string IDate_Constitution = "IDate_Constitution";
        public const string IDesignation_Suppl = "IDesignation_Suppl";
        public const string IDevellopee_Piece = "IDevellopee_Piece";
        public const string IDynamique = "IDynamique";
        public const string IDynamique_Exceptions = "IDynamique_Exceptions";
        public const string IEtat = "IEtat";
        public const string IExigence_Particuliere = "IExigence_Particuliere";
        public const string IFormat_Produit = "IFormat_Produit";
        public const string IForme_Produite = "IForme_Produite";
        public const string IFournisseur = "IFournisseur";
        public const string IGen_Affaire = "IGen_Affaire";
        public const string IHD_Commande = "IHD_Commande";
        public const string IHeaderCatalog = "IHeaderCatalog";
        public const string IHeader_CNC_Info = "IHeader_CNC_Info";
        public const string IHeader_Categorie = "IHeader_Categorie";
        public const string IHermetique = "IHermetique";
        public const string IIdBarre = "IIdBarre";
        public const string IIdentifiantPhase = "IIdentifiantPhase";
        public const string IInstruction_Fabrication = "IInstruction_Fabrication";
        public const string IInstructions_Marquage = "IInstructions_Marquage";
        public const string IMachConstitue = "IMachConstitue";
        public const string INo_Affaire = "INo_Affaire";
        public const string INo_OF = "INo_OF";
        public const string INomPhase = "INomPhase";
        public const string INom_piece = "INom_piece";
        public const string INom_profil = "INom_profil";
        public const string IOfQuantite = "IOfQuantite";
        public const string IPartNomenclature = "IPartNomenclature";
        public const string IPhase_Position = "IPhase_Position";
        public const string IPiece = "IPiece";
        public const string IPonderation = "IPonderation";
        public const string IProduction_Matiere_Var1 = "IProduction_Matiere_Var1";
        public const string IProduction_Matiere_Var2 = "IProduction_Matiere_Var2";
        public const string IProduction_Matiere_Var3 = "IProduction_Matiere_Var3";
        public const string IProduction_Matiere_Var4 = "IProduction_Matiere_Var4";
        public const string IProduction_Matiere_Var5 = "IProduction_Matiere_Var5";
        public const string IProfilName = "IProfilName";
        public const string IProject_Code = "IProject_Code";
        public const string IProject_Decline = "IProject_Decline";
        public const string IProject_Guid = "IProject_Guid";
        public const string IProspectus = "IProspectus";
        public const string IRepere_Plan = "IRepere_Plan";
        public const string IRepere_Produit = "IRepere_Produit";
        public const string IRepetitionPhase = "IRepetitionPhase";
        public const string ISurFinit = "ISurFinit";
        public const string ITrait = "ITrait";
        public const string ITraitPr = "ITraitPr";
        public const string ITraitements = "ITraitements";
        public const string I_CQDocumentName = "I_CQDocumentName";
        public const string I_CQInstructions = "I_CQInstructions";
        public const string I_CQLangues = "I_CQLangues";
        public const string I_CQRecurrenceCQ = "I_CQRecurrenceCQ";
        public const string I_CQType = "I_CQType";
        public const string Serie = "Serie";
    }
}
