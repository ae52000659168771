using System.Windows.Forms;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Viewports.Eyeshot;

namespace ValvoNia.UI.Cad.WorkUnits
{
    /// <summary>
    /// Création d'élément Cam3D.
    /// La lecture est dans GraphicWorkUnit.
    /// </summary>
    public abstract class Cam3DWorkUnit : GraphicWorkUnit
    {
        protected Cam3D cam3D = null;

        #region Propriétés

        /// <summary>
        /// Cam3D contenant les informations pour la machine afin de parcourir les élements du cam3D.
        /// </summary>
        public Cam3D Cam3D { get { return cam3D; } }
        #endregion

        public Cam3DWorkUnit(ViewportEyeshot viewport)
            : base(viewport)
        {
            processName = "Cam3DWorkUnit";
        }

        #region Méthodes

        /// <summary>
        /// Nettoyage des données accessible de l'extérieur.
        /// </summary>
        /// <param name="clearData">Supprimer les données du cam3D.</param>
        public override void Clear(bool clearData = false)
        {
            base.Clear(clearData);
            if (clearData)
                cam3D = null;
        }

        /// <summary>
        /// Runs after the base loading so that data is already read. When there is no data, cam3D
        /// is reset to null so that stale machine data is not kept.
        /// </summary>
        public override void RunLoading()
        {
            base.RunLoading();

            if (data != null)
                cam3D = Data.Cam3D;
            else
                cam3D = null;
        }
        #endregion
    }
}
