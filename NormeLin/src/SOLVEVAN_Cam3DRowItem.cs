using ValvoNia.Base.Collections;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;

namespace NormeLin
{
    /// <summary>
    /// Interface de gestion de row d'item
    /// </summary>
    public interface SOLVEVAN_Cam3DRowItem : SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Ligne de la fiche
        /// </summary>
        Row Row { get; }

        /// <summary>
        /// Table des lignes
        /// </summary>
        SOLVEVAN_Table Table { get; }

        /// <summary>
        /// 
        /// </summary>
        SOLVEVAN_Cam3DTableItem ItemTable { get; }

        /// <summary>
        /// Mange de la row
        /// </summary>
        /// <returns></returns>
        SOLVEVAN_Cam3DRowManager GetCam3DRowManager();

        /// <summary>
        /// Notifie le manageur de ces modification.
        /// </summary>
        void NotifyCam3DManagerUpdated();

        /// <summary>
        /// Notifie le manageur de ces modification du jeux de propriété.
        /// </summary>
        void NotifyCam3DPropertyChanged();
    }
}
