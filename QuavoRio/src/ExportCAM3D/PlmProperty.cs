using ValvoNia.Base.Attributes;

namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// PLM properties that can be mapped; each has a translation key.
    /// </summary>
    public enum PlmProperty
    {
        /// <summary>
        /// Its key differs from the "Undefined" key used by PlmEntity.Undefined.
        /// </summary>
        [TradKeyWord("Indefini")]
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        [TradKeyWord("Nom")]
        /// <summary>
        /// Name
        /// </summary>
        Name,

        [TradKeyWord("Description")]
        /// <summary>
        /// Description
        /// </summary>
        Description,

        /// <summary>
        /// The four comment slots are numbered one to four in both the name and the key.
        /// </summary>
        [TradKeyWord("Commentaire 1")]
        /// <summary>
        /// Comment1
        /// </summary>
        Comment1,

        [TradKeyWord("Commentaire 2")]
        /// <summary>
        /// Comment2
        /// </summary>
        Comment2,

        [TradKeyWord("Commentaire 3")]
        /// <summary>
        /// Comment3
        /// </summary>
        Comment3,

        [TradKeyWord("Commentaire 4")]
        /// <summary>
        /// Comment4
        /// </summary>
        Comment4,

        [TradKeyWord("Client")]
        /// <summary>
        /// Client
        /// </summary>
        Client,

        [TradKeyWord("Dessinateur")]
        /// <summary>
        /// Designer
        /// </summary>
        Designer,

        [TradKeyWord("Objet")]
        /// <summary>
        /// Object
        /// </summary>
        Object,

        [TradKeyWord("Peinture")]
        /// <summary>
        /// Painting
        /// </summary>
        Painting,

        [TradKeyWord("Traitement")]
        /// <summary>
        /// Treatment
        /// </summary>
        Treatment,

        /// <summary>
        /// Keys are written without accents, so they must match this exact spelling.
        /// </summary>
        [TradKeyWord("Classe d'execution")]
        /// <summary>
        /// Class of execution
        /// </summary>
        ExecutionClass,

        [TradKeyWord("Degre de preparation")]
        /// <summary>
        /// PreparationDegree
        /// </summary>
        PreparationDegree
    }
}
