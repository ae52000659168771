using System.ComponentModel;

namespace NormeLin
{
    /// <summary>
    /// Messages d'erreurs liées aux ligne de la table
    /// </summary>
    public enum RowErrorMsg
    {
        /// <summary>
        /// Erreur
        /// </summary>
        [Description("Erreur")]
        Error,

        /// <summary>
        /// Un champ obligatoire n'a pas été renseigné
        /// </summary>
        [Description("Champ obligatoire non renseigne")]
        Mandatory,
        /// <summary>Message named by NormeLin.Base (another version); no part gives its text.</summary>
        NoProblème,
        /// <summary>Message named by NormeLin.Base (another version); no part gives its text.</summary>
        objet_est_valide,
        /// <summary>Message named by NormeLin.Base (another version); no part gives its text.</summary>
        LongueurPositive
    }
}
