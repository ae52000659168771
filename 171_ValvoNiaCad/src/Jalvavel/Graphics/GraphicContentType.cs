namespace Jalvavel.Graphics
{
    /// <summary>
    /// Full is the zero default. Differential is the only other content kind.
    /// </summary>
    public enum GraphicContentType
    {
        Full = 0,
        Differential = 1
    }
}
