namespace ElnoRa.Graphics
{
    /// <summary>
    /// A viewport that measures the bounding box of what it shows.
    /// </summary>
    public interface IGraphicComputer
    {
        void GetBoundingBox(out double length, out double width, out double depth);
    }
}
