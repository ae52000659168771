namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// Cut types of a CAM that GenereContour (CMacro.GenereContour) reads from the TK.MSG.CutType header to skip the
    /// lead-cut test for fillers. Named only by CMacro.GenereContour, a piece of another version; nothing in this
    /// version sets them. Values chosen: 0 stays free, as a CAM without that header reads 0 and is no filler.
    /// </summary>
    internal enum CamType
    {
        FillerHead = 1, // chosen
        FillerCut = 2   // chosen
    }
}
