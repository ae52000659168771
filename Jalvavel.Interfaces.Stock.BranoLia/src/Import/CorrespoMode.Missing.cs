namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// What the correspondence screen (FormCorrespoManager) is opened for: the import, the export, the pick of one
    /// correspondence, or their update. Written from FormCorrespoManager, which names these four; no part gives the values.
    /// </summary>
    public enum CorrespoMode
    {
        Import = 0, // chosen
        Export = 1, // chosen
        Selection = 2, // chosen
        Update = 3 // chosen
    }
}
