namespace ValvoNia.Base
{
    public enum IconSize
    {
        Size_16x16 = 1,
        Size_32x32 = 2
    }

    /// <summary>
    /// Handlers named here take argument types that are declared elsewhere in the library.
    /// </summary>
    public delegate void MessageEventHandler(object sender, MessageEventArgs e);

    /// <summary>
    /// The choices a MissingWordEventHandler can make about a word that is not found.
    /// </summary>
    public enum MissingWordAction { Added, Skip, Cancel }

    public delegate void MissingWordEventHandler(MissingWordEventArgs e);

    public delegate void PlateOffcutPathEventHandler(PlateOffcutPathEventArgs e);

    public delegate void PlatePathEventHandler(PlatePathEventArgs e);
}
