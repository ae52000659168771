namespace NormeLin.Plm.Feedback
{
    /// <summary>
    /// FFC_TYP codes of the consolidated feedback rows that Jalvavel.Processes.Plm's FeedbackProcess compares the
    /// trimmed FFC_TYP with; no part shows the codes (chosen: each the name itself).
    /// </summary>
    public static class Feedback_Typ_Cod
    {
        public const string EXE = "EXE";
        public const string EXE_MANUAL = "EXE_MANUAL";
        public const string HAN = "HAN";
        public const string LOADING = "LOADING";
        public const string DOCUMENTED_HANDLING_EXTERNAL = "DOCUMENTED_HANDLING_EXTERNAL";
    }
}
