namespace Jalvavel.Solrozo.Base.Interfaces.Palletizing
{
    public delegate void Exited(int exitCode);

    /// <summary>
    /// Interface liée à l'ensemble des applications Solrozo découpe
    /// </summary>
    public interface IPalletizingBaseApplication
    {
        /// <summary>
        /// Nom du processus
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Evènement lever quand l'application sort
        /// </summary>
        event Exited Exited;

        /// <summary>
        /// Retourne le chemin complet de l'application
        /// <para>Ex: C:\Program Files (x86)\ALL4ONE_S.r.l\Palletizing\Sortware.exe</para>
        /// </summary>
        /// <returns>Le chemin de l'application</returns>
        string GetFullPath();

        /// <summary>
        /// Démarre l'application
        /// </summary>
        /// <param name="arguments">arguments d'execution de l'application</param>
        /// <param name="waitForExitMs">attendre la fin de l'execution après x ms</param>
        /// <param name="visible">Application visible</param>
        void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false);
    }
}
