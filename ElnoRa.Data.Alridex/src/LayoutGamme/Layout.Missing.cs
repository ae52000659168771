namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// The field of the layout that a piece reads and no piece declares.
    /// </summary>
    public partial class Layout
    {
        // Read by OnKeyDown (Delete is ignored while it is set); no piece sets it.
        private bool isMouseMove;
    }
}
