namespace ElnoRa.Graphics.Engines
{
    /// <summary>
    /// Engine and display kind of an engine control (EyeshotEngine, GdiEngine); ValvoNia.UI.Cad names
    /// them EngineType and DisplayType.
    /// </summary>
    public interface IGraphicEngine
    {
        EngineType Engine { get; }

        DisplayType Display { get; }
    }
}
