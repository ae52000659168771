namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Where the heel (root face) of an X or K chamfer lies: measured from the top face, from the
    /// bottom face, not placed, or a bevel on both faces (the DSTV writer reads it, DstvConverter.AddChamfer).
    /// </summary>
    public enum PartChamferHeelSide
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        TopBottom = 3,
    }
}
