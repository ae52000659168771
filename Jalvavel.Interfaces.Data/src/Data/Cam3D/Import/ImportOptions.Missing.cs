namespace Jalvavel.Interfaces.Data.Cam3D.Import
{
    /// <summary>
    /// What the import does with one kind of CAM 3D data; the option screen's combos bind their Ids to it
    /// (ImportCam3DOptionCollection: 0 turns the import off; 1 and 2 in the order the import handles them, chosen).
    /// </summary>
    public enum ImportOptionValue
    {
        None = 0,
        Add = 1,
        Comparaison = 2,
    }
}
