using System;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;
using ValvoNia.Base;
namespace NormeLin
{
    /// <summary>
    /// Interface générale d'un manageur Cam3D
    /// </summary>
    public interface SOLVEVAN_Cam3DManager : IDisposable
    {
        /// <summary>
        /// Modèle Cam3d de production
        /// </summary>
        Cam3D Cam3D { get; }

        /// <summary>
        /// Contexte de mise à jour du manageur
        /// </summary>
        Cam3DUpdateContext Context { get; }

        /// <summary>
        /// Vérifie si le manageur s'est déchargé ou non.
        /// </summary>
        bool Disposed { get; }

        /// <summary>
        /// Chargement des données CAM depuis la base de données.
        /// </summary>
        void Load();

        /// <summary>
        /// Efface et libère le modèle Cam3D
        /// </summary>
        void Clear();
        /// <summary>
        /// Met à jour le modèle
        /// </summary>
        void Update(bool updateTable = false, bool initCheckingState = true, bool updateWeight = false);
        /// <summary>
        /// Retourne le Cam3D du manageur
        /// </summary>
        /// <param name="level">Niveau de CAM3D</param>
        /// <returns></returns>
        Cam3D GetCam3D(Cam3DUpdateLevel level);
        ///<summary>
        /// Met a jour le modèle Cam3D en fonction de son contexte
        ///</summary>
        void UpdateCam3D(bool forceUpdate = false);

        /// <summary>
        /// Met a jour le graphique de l'item manager
        /// </summary>
        void UpdateGraphics(bool forceUpdate = false);

        /// <summary>
        /// Sauvegarde les données
        /// </summary>
        void Save();

        /// <summary>
        /// Suppression du projet
        /// </summary>
        void SaveDelete();

        /// <summary>
        /// Sauvegarde les attributs à jour
        /// </summary>
        void SaveUpdate();
    }
}
