namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Header keys that GenereContour (CMacro.GenereContour) reads. The class did not come with the commit; nothing in
    /// this version writes a cut-type header, so ReadHead returns an empty value for it.
    /// </summary>
    internal static class TK
    {
        internal static class MSG
        {
            internal const string CutType = "CutType"; // chosen
        }
    }
}
