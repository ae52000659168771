
namespace ElnoRa.SelectTextBox {
    /// <summary>
    /// Raised when the select box needs its list of entities.
    /// </summary>
    public delegate void EntitiesListRequiredEventHandler(object sender, EntitiesListRequiredEventArgs e);
}
