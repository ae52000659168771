namespace ValvoNia.Cad.Cam.VMacroC
{
    partial class CAnalyse
    {
        /// <summary>
        /// The category values that CAnalyse.cotes_figure_int compares <c>cat</c> against as
        /// <c>VMacroC.YES</c> and so on. The class did not come with the commit; the values are
        /// chosen (each its own name). It is nested in CAnalyse so that it does not hide the
        /// namespace ValvoNia.Cad.Cam.VMacroC from the other classes. Analyse_macro sets
        /// <c>cat</c> to other labels in this version, so these comparisons do not match here.
        /// </summary>
        internal static class VMacroC
        {
            internal const string YES = "YES";                                  // chosen
            internal const string NO = "NO";                                    // chosen
            internal const string NORMAL = "NORMAL";                            // chosen
            internal const string EXIT_NORMAL_MATIERE = "EXIT_NORMAL_MATIERE";  // chosen
            internal const string TRUNCATED = "TRUNCATED";                      // chosen
        }
    }
}
