namespace ElnoRa.Graphics
{
    /// <summary>
    /// The kind of graphic control a manager belongs to (members as in ValvoNia.UI.Cad.ControlType).
    /// </summary>
    public enum ControlType
    {
        Unknown,
        Preview,
        Dimensioning,
        Autocad2D,
        Drafter,
    }
}
