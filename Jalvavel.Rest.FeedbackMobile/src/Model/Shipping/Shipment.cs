using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Wire contract for a shipment sent to and from the mobile app. Clients see the name
    /// "Shipment" in the "ShippingMobile" namespace, not the CLR type name, so renaming the class
    /// is safe but changing Name or Namespace breaks existing payloads. Only members marked
    /// DataMember are serialized. That includes the read-only CarriageIdStr, which is computed from
    /// CarriageId at serialization time.
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "Shipment")]
    [Description("Shipment")]
    public class Shipment
    {
        #region Properties

        /// <summary>
        /// Id expédition.
        /// </summary>
        [DataMember]
        public int? ShipmentId { get; set; }
        /// <summary>
        /// Nom de l'expédition.
        /// </summary>
        [DataMember, Description("Nom de l'expédition")]
        public string ShipmentName { get; set; }
        /// <summary>
        /// Document associé.
        /// </summary>
        [DataMember]
        public int ShipmentDocumentFlag { get; set; }
        /// <summary>
        /// Id compagnie.
        /// </summary>
        [DataMember, Description("Identifiant de la compagnie")]
        public int? ShipmentCpyId { get; set; }
        /// <summary>
        /// Id transport associé.
        /// </summary>
        [DataMember, Description("Identifiant du transport")]
        public int? CarriageId { get; set; }
        /// <summary>
        /// Id transport associé au format chaine
        /// </summary>
        [DataMember, Description("Identifiant du transport associé, au format chaine.")]
        public string CarriageIdStr { get { return CarriageId.ToString(); } private set { } }
        /// <summary>
        /// Name transport associé.
        /// </summary>
        [DataMember, Description("Nom du transport")]
        public string CarriageName { get; set; }
        /// <summary>
        /// Id affaire.
        /// </summary>
        [DataMember, Description("Identifiant de l'affaire")]
        public int? ComId { get; set; }
        /// <summary>
        /// Nom de l'affaire.
        /// </summary>
        [DataMember, Description("Nom de l'affaire")]
        public string ComName { get; set; }
        /// <summary>
        /// Texte du statut du document.
        /// </summary>
        [DataMember, Description("Statut de l'expédition")]
        public string ShipmentStatusTxt { get; set; }
        /// <summary>
        /// Le statut.
        /// </summary>
        [DataMember, Description("Objet statut de l'expédition")]
        public ShipmentStatus ShipmentStatus { get; set; }
        /// <summary>
        /// Validité de l'expédition.
        /// </summary>
        [DataMember, Description("Validité de l'expédition")]
        public int ShipmentChecking { get; set; }
        /// <summary>
        /// Type de l'expédition.
        /// </summary>
        [DataMember, Description("Type de l'expédition")]
        public int ShipmentType { get; set; }
        /// <summary>
        /// Poids brut de la commande.
        /// </summary>
        [DataMember, Description("Poids brut de l'expédition")]
        public double ShipmentGrossWeight { get; set; }
        /// <summary>
        /// Poids net de la commande.
        /// </summary>
        [DataMember, Description("Poids net de l'expédition.")]
        public double ShipmentNetWeight { get; set; }
        /// <summary>
        /// Poste de travail.
        /// </summary>
        [DataMember, Description("Identifiant du poste de travail.")]
        public int? WorkstationId { get; set; }
        /// <summary>
        /// Nom du poste de travail.
        /// </summary>
        [DataMember, Description("Nom du poste de travail.")]
        public string WorkstationName { get; set; }
        /// <summary>
        /// Adresse.
        /// </summary>
        [DataMember, Description("Adresse")]
        public Address Address { get; set; }
        /// <summary>
        /// Projet addresses
        /// </summary>
        [DataMember, Description("AddressesProject")]
        public List<Address> AddressesProject { get; set; }
        /// <summary>
        /// Commentaire 1.
        /// </summary>
        [DataMember, Description("Commentaire 1")]
        public string ShipmentComment1 { get; set; }
        /// <summary>
        /// Commentaire 2.
        /// </summary>
        [DataMember, Description("Commentaire 2")]
        public string ShipmentComment2 { get; set; }
        /// <summary>
        /// Commentaire 3.
        /// </summary>
        [DataMember, Description("Commentaire 3")]
        public string ShipmentComment3 { get; set; }
        /// <summary>
        /// Identifiant du client
        /// </summary>
        [DataMember, Description("Identifiant du client")]
        public int? ClientId { get; set; }
        /// <summary>
        /// Nom du client
        /// </summary>
        [DataMember, Description("Nom du client")]
        public string ClientName { get; set; }
        /// <summary>
        /// Image de l'expédition
        /// </summary>
        [DataMember, Description("Nom du client")]
        public string ShipmentImage { get; set; }

        /// <summary>
        /// Date de livraison au plus tôt des plans.
        /// </summary>
        [DataMember, Description("Date de livraison au plus tôt des plans")]
        public long? DrawingDeliveryDate { get; set; }

        /// <summary>
        /// Computed view of DrawingDeliveryDate for server-side use. It has no DataMember, so it is
        /// never sent to or read from the app. Only the long value crosses the wire.
        /// </summary>
        public DateTime? DrawingDeliveryDateDt
        {
            get
            {
                // Converted again on every read, so the result always follows the current
                // DrawingDeliveryDate.
                return Ancillary.Utils.ConvertLongToNullableDateTime(DrawingDeliveryDate, true);
            }
        }

        /// <summary>
        /// Date de livraison au plus tôt des amssemblages.
        /// </summary>
        [DataMember, Description("Date de livraison au plus tôt des assemblages")]
        public long? AssemblyDeliveryDate { get; set; }

        /// <summary>
        /// Computed view of AssemblyDeliveryDate for server-side use. Like DrawingDeliveryDateDt,
        /// it is not a data member and stays off the wire.
        /// </summary>
        public DateTime? AssemblyDeliveryDateDt
        {
            get
            {
                // Uses the same conversion and flag as DrawingDeliveryDateDt, so both dates are
                // interpreted the same way.
                return Ancillary.Utils.ConvertLongToNullableDateTime(AssemblyDeliveryDate, true);
            }
        }

        /// <summary>
        /// Lieu de livraison des plans
        /// </summary>
        [DataMember, Description("Lieu de livraison des plan")]
        public string DrawingDeliveryLocation { get; set; }

        /// <summary>
        /// Lieu de livraison des assemblages
        /// </summary>
        [DataMember, Description("Lieu de livraison des assemblages")]
        public string AssemblyDeliveryLocation { get; set; }

        /// <summary>
        /// Liste des erreurs associées au statut
        /// </summary>
        [DataMember, Description("Erreurs de validation associées au statut")]
        public List<string> ErrorsStatus { get; internal set; }
        #endregion

        /// <summary>
        /// These defaults apply only to objects built in code. DataContractSerializer does not run
        /// constructors when deserializing, so an incoming Shipment can still carry a null
        /// ShipmentStatus or AddressesProject if the payload omits them. ErrorsStatus is never
        /// initialized here and stays null until set internally.
        /// </summary>
        public Shipment()
        {
            // Gives server-built shipments a non-null status object, so callers can set its fields
            // without a null check first.
            ShipmentStatus = new ShipmentStatus();

            // Starts with an empty list rather than null, so addresses can be added directly.
            AddressesProject = new List<Address>();
        }

    }
}
