using ValvoNia.Cad.Cam3D;

namespace NormeLin
{
    /// <summary>
    /// Interface d'un élément convertible en élément Cam3D
    /// </summary>
    public interface SOLVEVAN_Cam3DItem
    {
        /// <summary>
        /// Retourne l'élément Cam3D
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        ICam3DItem ToCam3D(params object[] args);
    }
}
