namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// The pattern tables that CAnalyse matches the shape-code strings against. Their rows did not
    /// come with the commit, so the tables hold none: an analysis that reaches one of them fails
    /// there. The cope table is CCam.tab_figure, which CCam.InitTableau fills.
    /// </summary>
    internal static class CAnalyseVar
    {
        internal static readonly notch[] ok_notch = new notch[0];
        internal static readonly figure3[] tabNotch = new figure3[0];
        internal static readonly ok_figure3[] ok_figure3 = new ok_figure3[0];
        internal static readonly figure3[] tab3 = new figure3[0];
        internal static readonly figure[] tab = new figure[0];
        internal static readonly figure[] tab_int = new figure[0];
    }
}
