namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting
    {
        // Workstation parameter keys that the trim-cut piece reads; nothing shows their keys: each is named after itself (chosen).
        private const string TRIMCUT_AUTO = "TRIMCUT_AUTO";
        private const string CNCPROFILE = "CNCPROFILE";
        private const string MIN_SCRAP_LENGTH = "MIN_SCRAP_LENGTH";
    }
}
