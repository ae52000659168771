namespace NormeLin.Base.PreviewEntity
{
    /// <summary>
    /// Part is zero and is the default type.
    /// </summary>
    public enum PreviewEntityType
    {
        Part = 0,
        Bar = 1
    }
}
