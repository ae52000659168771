namespace ElnoRa.Graphics
{
    /// <summary>
    /// The drawing command a viewport is drafting with.
    /// </summary>
    public enum DraftMode
    {
        None,
        Line,
        Rectangle,
        Circle3Points,
        CircleCenterRadius,
        Arc3Points,
        ArcCenterStartEnd,
        Perpendicular,
        Offset,
        Copy,
        Rotate,
        Origin,
        CornerAngle,
        CornerIndent,
        CornerRounded,
        CornerTangent,
        Eraser,
        // names of another version for "no mode", added with their own values
        Null,
        NONE,
    }
}
