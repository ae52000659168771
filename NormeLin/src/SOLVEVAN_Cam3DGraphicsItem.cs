using Jalvavel.Graphics;

namespace NormeLin
{
    /// <summary>
    /// Interface d'un élément convertible en élément graphique
    /// </summary>
    public interface SOLVEVAN_Cam3DGraphicsItem
    {
        /// <summary>
        /// Retourne l'élément graphique
        /// </summary>
        /// <returns></returns>
        GraphicsItem ToCam3D();
    }
}
