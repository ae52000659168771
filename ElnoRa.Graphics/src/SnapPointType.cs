namespace ElnoRa.Graphics
{
    /// <summary>
    /// The kind of point the cursor snaps to in a viewport.
    /// </summary>
    public enum SnapPointType
    {
        Undefined,
        Free,
        End,
        Mid,
        Center,
        Perpendicular,
    }
}
