namespace ElnoRa.Graphics
{
    /// <summary>
    /// The layers of the 2D CAM preview (PartPreviewEyeshotCam2DViewport); a layer is named by its number. No part holds
    /// this enum and no part gives its values: chosen.
    /// </summary>
    public enum GraphicLayer
    {
        EDGE2D = 0,
        HOLE = 1,
        HOLESURFACE = 2,
        PART = 3,
        SINGLESURFACE = 4,
        MARKING = 5,
        MILLING = 6,
        CUT = 7,
        TOOLPATH = 8,
        OUTLINES = 9,
        INLINES = 10,
    }
}
