namespace Jalvavel.Interfaces.ZalleDex.File
{
    /// <summary>
    /// Profil lu sur la deuxième ligne d'entête (cornière ou platine).
    /// </summary>
    public interface IProfile
    {
        ProfileType ProfileType { get; }
    }
}
