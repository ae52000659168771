using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public delegate void Started(int processId);
    public delegate void Exited(int exitCode);
    public delegate void Error(string errorMesssage);
    public delegate void SolrozoMessage(string message);
    public delegate void SolrozoMessageEventHandler(string message);

    /// <summary>
    /// Interface liée à l'ensemble des applications Solrozo découpe
    /// </summary>
    public interface IActcutBaseApplication
    {
        /// <summary>
        /// Chemin complet du répertoire contenant l'application
        /// </summary>
        string AppPath { get; }
        string BinPath { get; }
        string ExeName { get; }
        int ExitCode { get; }
        string Name { get; }
        ActcutVersion Version { get; }
        /// <summary>
        /// Indique que l'interface a passé l'appel de la méthode Complete
        /// </summary>
        bool ActionComplete { get; }
        //Propriété de la class Process de System.Diagnostics
        Process Process { get; }
        /// <summary>
        /// Evènement lever quand l'application sort
        /// </summary>
        event Exited Exited;
        /// <summary>
        /// Evènement lever quand l'application est démarré
        /// </summary>
        event Started Started;
        /// <summary>
        /// Evènement lever quand l'application souleve une erreur
        /// </summary>
        event Error ProcessError;
        /// <summary>
        /// Evènement lever quand l'application passe un message au client
        /// </summary>
        event SolrozoMessage SolrozoMessage;

        /// <summary>
        /// Verifie si la clé HKLM/SOFTWARE/Almacam contient une liste valide pour l'exécutable courant
        /// </summary>
        /// <returns>True si la clé est valide</returns>
        bool CheckLicense();
        /// <summary>
        /// Termine l'application courante
        /// </summary>
        void Close();
        /// <summary>
        /// Retourne le chemin complet de l'application
        /// <para>Ex: C:\Program Files (x86)\ALL4ONE_S.r.l\Actcut\SWorkWopExeEngl.exe</para>
        /// </summary>
        /// <returns>Le chemin de l'application</returns>
        string GetFullPath();
        /// <summary>
        /// Démarre l'application.
        /// </summary>
        /// <param name="arguments">Paramètres de l'application</param>
        /// <param name="waitForExitMs">temps d'attente maximum de sortie de l'application</param>
        /// <param name="visible">application visible</param>
        void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false);
        /// <summary>
        /// Terminer l'application immédiatement
        /// </summary>
        void Kill();
        /// <summary>
        /// Retourne un chemin Solrozo à partir d'une clé Solrozo
        /// </summary>
        /// <param name="key">Clé Solrozo</param>
        /// <returns>Le chemin associé à la clé</returns>
        string GetKeyPath(SolrozoConstants.SolrozoKeyPathName key);
    }
}
