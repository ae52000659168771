namespace ElnoRa.Graphics
{
    /// <summary>
    /// A viewport that analyses the entities it shows.
    /// </summary>
    public interface IGraphicAnalysis
    {
    }
}
