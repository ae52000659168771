/*
 * Bundles the settings for the two analysis stages, one object for profile detection and one for
 * the tooling pass.
 */
namespace ValvoNia.Cad.Analyzer3D
{
    public class Analyzer3DOptions
    {
        private ProfileAnalyzerOptions profileAnalyzerOptions;
        private ToolingAnalyzerOptions toolingAnalyzerOptions;

        public ProfileAnalyzerOptions ProfileAnalyzerOptions { get => profileAnalyzerOptions; set => profileAnalyzerOptions = value; }
        public ToolingAnalyzerOptions ToolingAnalyzerOptions { get => toolingAnalyzerOptions; set => toolingAnalyzerOptions = value; }

        /// <summary>
        /// Creating both objects lets Analyzer3D read them without null checks.
        /// </summary>
        public Analyzer3DOptions()
        {
            this.profileAnalyzerOptions = new ProfileAnalyzerOptions();
            this.toolingAnalyzerOptions = new ToolingAnalyzerOptions();
        }

        /// <summary>
        /// Both arguments are stored as given, null included.
        /// </summary>
        public Analyzer3DOptions(ProfileAnalyzerOptions profileAnalyzerOptions, ToolingAnalyzerOptions toolingAnalyzerOptions)
        {
            this.profileAnalyzerOptions = profileAnalyzerOptions;
            this.toolingAnalyzerOptions = toolingAnalyzerOptions;
        }
    }
}
