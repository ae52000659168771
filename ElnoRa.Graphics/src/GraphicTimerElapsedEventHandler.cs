namespace ElnoRa.Graphics
{
    /// <summary>
    /// Handler of GraphicTimer.GraphicsTimerElapsed (as ValvoNia.UI.Cad.GraphicTimerElapsedEventHandler).
    /// </summary>
    public delegate void GraphicTimerElapsedEventHandler(object sender, GraphicTimerElapsedEventArgs e);
}
