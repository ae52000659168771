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
        // Other-version draft modes that Jalvavel.Interfaces.Plm's DXF import screen (116: FormImportAutocadManager) sets
        AddLine, // chosen
        AddArc3Points, // chosen
        AddArcCenterStartEnd, // chosen
        RemoveEntity, // chosen
    }
}
