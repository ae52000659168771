using ValvoNia.Base.Attributes;
using System.Xml.Serialization;

namespace ValvoNia.Cad.AutoMark {

    /// <summary>
    /// XmlEnum gives MiddleCenter, MiddleLeft and MiddleRight the serialized names ByDefault, Start
    /// and End. Renaming those attribute values would stop existing XML from reading back. The
    /// other members serialize under their own member names, and MiddleCenter is 0, the default.
    /// </summary>
    [System.Serializable()]
    public enum MarkLocation {

        /// <summary>
        /// Centrée
        /// 
        /// Cette option est utilisée par défaut. Elle attribue une qualité de texte égale à la qualité choisie dans 
        /// la zone combinée Qualité. L'étiquette produite est centrée dans deux directions.
        /// L'étiquette n'est pas automatiquement aplatie.
        /// </summary>
        [TradKeyWord("Centre")]
        [XmlEnum("ByDefault")]
        MiddleCenter,

        /// <summary>
        /// Gauche
        /// 
        ///  Cette option attribue une qualité de texte inférieure à celle choisie dans la zone combinée Qualité.
        ///  L'étiquette est positionnée avec un retrait de un caractère par rapport au haut et à la gauche sélectionnés.
        ///  Pour choisir un retrait plus important, commencez l'étiquette par une série d'espaces 
        ///  correspondant au nombre de caractères de renfoncement souhaités.
        ///  Les étiquettes ne sont pas automatiquement aplaties. 
        /// </summary>
        [TradKeyWord("Gauche")]
        [XmlEnum("Start")]
        MiddleLeft,

        /// <summary>
        /// Droite
        /// 
        /// Cette option attribue une qualité de texte inférieure à celle choisie dans la zone combinée Qualité.
        /// L'étiquette est positionnée avec un retrait de un caractère par rapport au bas et à la droite sélectionnés.
        /// Pour choisir un retrait plus important, commencez l'étiquette par une série d'espaces 
        /// correspondant au nombre de caractères de renfoncement souhaités.
        /// Les étiquettes ne sont pas automatiquement aplaties.
        /// </summary>
        [TradKeyWord("Droite")]
        [XmlEnum("End")]
        MiddleRight,

        /// <summary>
        /// Haut Gauche
        /// </summary>
        [TradKeyWord("Haut gauche")]
        TopLeft,

        /// <summary>
        /// Haut
        /// </summary>
        [TradKeyWord("Haut")]
        TopCenter,

        /// <summary>
        /// Haut Droite
        /// </summary>
        [TradKeyWord("Haut droite")]
        TopRight,

        /// <summary>
        /// Bas gauche
        /// </summary>
        [TradKeyWord("Bas gauche")]
        BottomLeft,

        /// <summary>
        /// Bas
        /// </summary>
        [TradKeyWord("Bas")]
        BottomCenter,

        /// <summary>
        /// Bas droite
        /// </summary>
        [TradKeyWord("Bas droite")]
        BottomRight,

        // Other-version members that Jalvavel.Processes.Plm's AutoMarkTypeOptions (082) takes as its defaults; own values (chosen).
        Edge,
        OnHanch,
        NearChanch,
        // Other-version member that Jalvavel.Processes.Plm's PlateAutoMarkProcessRunArgs (082) takes as its default; own value (chosen).
        Inside,
        // The names Jalvavel.Processes.Plm's PlateAutoMarkProcess (082) gives the bottom anchors (box corner min, bottom midpoint, bottom right).
        LeftCenter = BottomLeft,
        RightCenter = BottomCenter,
        RightLeft = BottomRight,
    }
}
