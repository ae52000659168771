using System;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;

namespace NormeLin
{

    /// <summary>
    /// Interface d'item d'un manageur
    /// </summary>
    public interface SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Type de l'element
        /// </summary>
        Cam3DItemType Type { get; }
    }
}
