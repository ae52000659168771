using System;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;

namespace NormeLin
{
    /// <summary>
    /// Interface de des manager d'item d'une table donnée.
    /// </summary>
    public interface SOLVEVAN_Cam3DRowManager : SOLVEVAN_Cam3DManager, IDisposable
    {
        /// <summary>
        /// La ligne support 
        /// </summary>
        SOLVEVAN_Cam3DRowItem Row { get; }

        /// <summary>
        /// La table de support
        /// </summary>
        SOLVEVAN_Cam3DTableManager Table { get; }

        /// <summary>
        /// Graphics
        /// </summary>
        GraphicsObject Graphics { get; }
    }
}
