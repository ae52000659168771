namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Row and section labels of the environment, integrity and summary tabs. A label is also the
    /// key of its value in the dictionaries that Wmi and the form fill. The commit does not hold
    /// their original texts: these are chosen here, in the French of the form.
    /// </summary>
    public static class EnvironnementTXTKeys
    {
        public const string VERIFICATION_HEADER = "Vérification";
        public const string NOTEPAD_HEADER = "Informations sur l'environnement";
        public const string NAME_COMPUTER = "Nom de l'ordinateur";
        public const string IP_ADRESSE = "Adresse IP";
        public const string DATE_AND_TIME = "Date et heure";
        public const string OPERATING_SYSTEM = "Système d'exploitation";
        public const string VISUAL_STUDIO_COMPONENTS = "Composants Visual Studio";
        public const string LANGUAGE = "Langue";
        public const string MS_CPP_MODULES = "Modules Microsoft C++";
        public const string PERSONALIZATION_EXPERIENCE_LEVEL = "Niveau d'expérience de personnalisation";
        public const string TIME_SINCE_LAST_START = "Temps depuis le dernier démarrage";

        public const string RMS_HEADER = "Connexion RMS";
        public const string SERVER = "Serveur";
        public const string DATABASE = "Base de données";
        public const string USERNAME = "Utilisateur";
        public const string VALUE_NOT_DEFINED = "Valeur non définie";

        public const string LICENSE_HEADER = "Licence";
        public const string COMPANY = "Société";
        public const string LOCATION = "Emplacement";
        public const string VALIDITY_RIGHTS_HEADER = "Validité des droits";
        public const string DEBUG_MODE = "Mode debug : tous les droits";
        /// <summary>{0}: the validity date of a right.</summary>
        public const string FORMAT_DATE_TIME_HH_MM = " (jusqu'au {0:dd/MM/yyyy HH:mm})";
        /// <summary>{0}: the error message; {1}: the licence server.</summary>
        public const string MESSAGE_LICENSE_ERROR = "{0} (serveur de licence : {1})";

        public const string SERVER_KEY_HEADER = "Fichier de support";
        public const string NAME = "Nom";
        public const string PRODUCT = "Produit";
        /// <summary>{0}: end date; {1}: new line; {2}, {3}, {4}: highest major, minor and build.</summary>
        public const string FORMAT_DATE_VERSION = "Fin : {0}{1}Version max : {2}.{3}.{4}";
        public const string MESSAGE_MISSING_FILE = "Aucun produit dans le fichier de support.";
    }
}
