using System.Runtime.Serialization;
using System.ComponentModel;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// One part row in the "ShippingMobile" contract, carrying identifiers, names, dimensions and
    /// quantities for display and selection in the app. AssemblageId and DrawingId are nullable, so
    /// a part may have no assembly or drawing. PieceId, ProfilId, MefId and ComId are not nullable
    /// and default to 0 when absent from a payload. RemainingAndTotalQuantity is a preformatted
    /// string, so no arithmetic should be done on it; use PcsQuantity for a numeric count.
    /// PcsQuantity has an internal setter, so only this assembly sets it in code, yet it is still a
    /// data member: DataContractSerializer fills it from incoming payloads and writes it out.
    /// IsMefLocked signals that the batch linked to the preload list is still being created.
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "Part")]
    [Description("Part")]
    public class Part
    {
        #region Properties

        /// <summary>
        /// Le lot associé à la liste de préchargement est en cours de création dans MEF.
        /// </summary>
        [DataMember, Description("IsMefLocked")]
        public bool IsMefLocked { get; set; }
        /// <summary>
        /// Nom de la liste dont voici le détail
        /// </summary>
        [DataMember, Description("WsName")]
        public string WsName { get; set; }
        /// <summary>
        /// Id MEF.
        /// </summary>
        [DataMember, Description("MefId")]
        public int MefId { get; set; }
        /// <summary>
        /// Nom MEF.
        /// </summary>
        [DataMember, Description("MefName")]
        public string MefName { get; set; }
        /// <summary>
        /// Id assemblage .
        /// </summary>
        [DataMember, Description("AssemblageId")]
        public int? AssemblageId { get; set; }
        /// <summary>
        /// Nom assemblage.
        /// </summary>
        [DataMember, Description("AssemblageName")]
        public string AssemblageName { get; set; }
        /// <summary>
        /// Id com.
        /// </summary>
        [DataMember, Description("ComId")]
        public int ComId { get; set; }
        /// <summary>
        /// Nom Com.
        /// </summary>
        [DataMember, Description("ComId")]
        public string ComName { get; set; }
        /// <summary>
        /// Id plan .
        /// </summary>
        [DataMember, Description("DrawingId")]
        public int? DrawingId { get; set; }
        /// <summary>
        /// Nom plan.
        /// </summary>
        [DataMember, Description("DrawingName")]
        public string DrawingName { get; set; }
        /// <summary>
        /// Id pièce.
        /// </summary>
        [DataMember, Description("PieceId")]
        public int PieceId { get; set; }
        /// <summary>
        /// Nom pièce.
        /// </summary>
        [DataMember, Description("PieceName")]
        public string PieceName { get; set; }
        /// <summary>
        /// Id profil.
        /// </summary>
        [DataMember, Description("ProfilId")]
        public int ProfilId { get; set; }
        /// <summary>
        /// Nom profil.
        /// </summary>
        [DataMember, Description("ProfilName")]
        public string ProfilName { get; set; }
        /// <summary>
        /// Nom matériel
        /// </summary>
        [DataMember, Description("MaterialName")]
        public string MaterialName { get; set; }
        /// <summary>
        /// Nom traitement.
        /// </summary>
        [DataMember, Description("TreatmentName")]
        public string TreatmentName { get; set; }
        /// <summary>
        /// Longeur.
        /// </summary>
        [DataMember, Description("PieceLength")]
        public double PieceLength { get; set; }
        /// <summary>
        /// Largeur.
        /// </summary>
        [DataMember, Description("PieceWidth")]
        public double PieceWidth { get; set; }
        /// <summary>
        /// Epaisseur.
        /// </summary>
        [DataMember, Description("PieceThickness")]
        public double PieceThickness { get; set; }
        /// <summary>
        ///Quantité restante et totale
        /// </summary>
        [DataMember, Description("RemainingAndTotalQuantity")]
        public string RemainingAndTotalQuantity { get; set; }
        /// <summary>
        /// Commentaire.
        /// </summary>
        [DataMember, Description("Comment")]
        public string Comment { get; set; }
        /// <summary>
        /// Document plat ou non.
        /// </summary>
        [DataMember, Description("Is Plate")]
        public bool IsPlate { get; set; }
        /// <summary>
        /// Document maître ou non.
        /// </summary>
        [DataMember, Description("Is Master")]
        public bool IsMaster { get; set; }
        /// <summary>
        /// Catégorie de profil
        /// </summary>
        [DataMember, Description("Catégorie de profil")]
        public string ProfilCat { get; set; }
        /// <summary>
        /// Quantité de pcs requise
        /// </summary>
        [DataMember, Description("PcsQuantity")]
        public int PcsQuantity { get; internal set; }
        #endregion
    }
}
