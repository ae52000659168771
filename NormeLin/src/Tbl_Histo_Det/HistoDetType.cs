using ValvoNia.Base;
using ValvoNia.Base.Data;

namespace NormeLin.Tbl_Histo_Det
{
    /// <summary>
    /// Detail type
    /// </summary>
    public enum HistoDetType
    {
        /// <summary>
        /// entiers signés
        /// </summary>
        Int,
        /// <summary>
        /// Texte sans limite de longueur
        /// </summary>
        Texte,
        /// <summary>
        /// date
        /// </summary>
        Date
    };
}
