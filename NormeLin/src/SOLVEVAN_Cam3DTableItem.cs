using ValvoNia.Base.Collections;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using System.Collections.Generic;

namespace NormeLin
{
    /// <summary>
    /// Interface de gestion de table d'item
    /// </summary>
    public interface SOLVEVAN_Cam3DTableItem : SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Régisseur de l'element d'une table
        /// </summary>
        Cam3DTableItemManager Managers { get; }

        /// <summary>
        /// Table
        /// </summary>
        /// <returns></returns>
        SP_DataTable GetTable();

        /// <summary>
        /// Liste des lignes d'elements
        /// </summary>
        /// <returns></returns>
        List<SOLVEVAN_Cam3DRowItem> GetItemRows();
    }
}
