namespace Jalvavel.Interfaces.Cymerel.PrjExport
{
    /// <summary>
    /// What the project export's browse dialog lists (FormPrjExportBrowseManager): the customers or the branches of one
    /// customer. The enum did not come with the commit; its members are the two the screens name.
    /// </summary>
    public enum PrjVisualizationType
    {
        visCLI,
        visFIL
    }
}
