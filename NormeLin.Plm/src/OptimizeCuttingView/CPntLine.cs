namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Side levels of a CAM hole (CamHole.niv) as the hole-face check of another version names them: the top side is
    /// the upper flange level, the bottom side the lower flange level.
    /// </summary>
    internal static class CPntLine
    {
        public const ValvoNia.Cad.Cam.Niveau TOP_SIDE = ValvoNia.Cad.Cam.Niveau.AILE_SUP;
        public const ValvoNia.Cad.Cam.Niveau BOTTOM_SIDE = ValvoNia.Cad.Cam.Niveau.AILE_INF;
    }
}
