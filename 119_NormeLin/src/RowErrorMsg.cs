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
        Mandatory
    }
}
