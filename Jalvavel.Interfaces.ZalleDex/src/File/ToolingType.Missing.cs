namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Type d'usinage lu dans le fichier.
    /// </summary>
    public enum ToolingType
    {
        Drilling,
        Marking
    }
}
