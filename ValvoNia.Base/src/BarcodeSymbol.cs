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
    // Repair and Return are the names SpFormRibbonDroitManager (143) answers with: it adds the word (as Added does) or returns it as it is (Skip).
    public enum MissingWordAction { Added, Skip, Cancel, Repair = Added, Return = Skip }

    public delegate void MissingWordEventHandler(MissingWordEventArgs e);

    public delegate void PlateOffcutPathEventHandler(PlateOffcutPathEventArgs e);

    public delegate void PlatePathEventHandler(PlatePathEventArgs e);
}
