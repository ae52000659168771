namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (no part holds it): the texts of the shipping screen, which its manager names and no piece holds.
    /// Each is the French text the screen shows, handed to the translation where the manager translates it; the texts
    /// are chosen. TRAD_WEIGHT_FORMAT takes the weight, its unit and the optional limit text.
    /// </summary>
    internal sealed partial class FormPackagingManager
    {
        private const string TRAD_SELECT = "Tout sélectionner";
        private const string TRAD_UNSELECT = "Tout désélectionner";
        private const string TRAD_INVERT = "Inverser la sélection";
        private const string TRAD_EMPTY_VALUE = "-";
        private const string TRAD_ERROR_TITLE = "Erreur";
        private const string TRAD_SAVE_ALERTE = "Colis non terminé";
        private const string TRAD_SAVE_MESSAGE = "Le colis en cours n'est pas enregistré ou pas préparé. Fermer quand même ?";
        private const string TRAD_PREPARE_TITLE = "Préparation du colis";
        private const string TRAD_PREPARE_MESSAGE = "Marquer le colis comme préparé ?";
        private const string TRAD_PRINT_TITLE = "Impression du colis";
        private const string TRAD_PRINT_MESSAGE = "Imprimer l'étiquette du colis ?";
        private const string TRAD_VALIDATE_TITLE = "Validation du colis";
        private const string TRAD_VALIDATE_MESSAGE = "Enregistrer le colis ?";
        private const string TRAD_REPORT_NOT_FOUND = "Aucun état d'étiquette colis n'est défini pour ce poste";
        private const string TRAD_WEIGHT_EXCEEDED = "Le poids maximum du colis est dépassé";
        private const string TRAD_WEIGHT_MAX = " (max ";
        private const string TRAD_WEIGHT_MAX_END = ")";
        private const string TRAD_WEIGHT_FORMAT = "{0} {1}{2}";
        private const string TRAD_PAR_DWG_NUM = "Plan";
        private const string TRAD_PAR_DWG_REV_NUM = "Indice";
        private const string TRAD_ASS_TYPE = "Type assemblage";
        private const string TRAD_FLO_NUM = "Niveau";
        private const string TRAD_MAT_COD = "Matière";
        private const string TRAD_TSK_NAM = "Tâche";
        private const string TRAD_ROU_NUM = "Gamme";
        private const string TRAD_COM_NAM = "Affaire";
        private const string TRAD_PAR_DBX_LGT = "Longueur";
        private const string TRAD_PAR_DBX_WID = "Largeur";
        private const string TRAD_O_PDS = "Poids";
        private const string TRAD_GR_LOC = "Emplacement";
    }
}
