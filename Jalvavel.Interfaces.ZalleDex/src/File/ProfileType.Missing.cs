namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Types de profil gérés par l'import.
    /// </summary>
    public enum ProfileType
    {
        Angle,
        Plate
    }
}
