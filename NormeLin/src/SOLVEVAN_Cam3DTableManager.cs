using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;
using System;
using ValvoNia.Base.Collections;

namespace NormeLin
{
    /// <summary>
    /// Interface manger de la table.
    /// </summary>
    public interface SOLVEVAN_Cam3DTableManager : SOLVEVAN_Cam3DManager, IDisposable
    {   
        /// <summary>
        /// La table associée à ce manageur
        /// </summary>
        SOLVEVAN_Cam3DTableItem Table { get; }

        /// <summary>
        /// Retourne le régisseur du modèle associé à la ligne de la table
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        SOLVEVAN_Cam3DRowManager GetRowManager<U>(U row) where U : Row;

        /// <summary>
        /// Met a jour les proprietés de détention  courant
        /// </summary>
        void UpdateTableContext();
    }
}
