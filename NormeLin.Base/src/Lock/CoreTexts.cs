namespace NormeLin.Base.Lock
{
    /// <summary>
    /// Texts of the lock messages (LockManager). Chosen values (prof2): the text resources did not come with the
    /// commit and no part holds them; each text holds its own key until the real texts are supplied.
    /// </summary>
    internal static class CoreTexts
    {
        public const string ripEtProjetSeulement = "ripEtProjetSeulement";
        public const string RésérvéContratValidéLabelCntDwg = "RésérvéContratValidéLabelCntDwg";
        public const string RésérvérContratValidéAssacc = "RésérvérContratValidéAssacc";
        public const string RésérvérContratValidéPce = "RésérvérContratValidéPce";
        public const string RésérvérPhaseValidéBudgèt = "RésérvérPhaseValidéBudgèt";
        public const string RésérvérPhaseValidéBudgétPhase = "RésérvérPhaseValidéBudgétPhase";
        public const string RésérvérPhaseValidéRessource = "RésérvérPhaseValidéRessource";
    }
}
