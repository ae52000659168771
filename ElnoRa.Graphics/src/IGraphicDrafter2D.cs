namespace ElnoRa.Graphics
{
    /// <summary>
    /// A 2D viewport that the drafter draws in.
    /// </summary>
    public interface IGraphicDrafter2D
    {
    }
}
