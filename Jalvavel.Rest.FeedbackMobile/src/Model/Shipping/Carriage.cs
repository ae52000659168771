using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Ancillary;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Transport
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "Carriage")]
    [Description("Carriage")]
    public class Carriage
    {
        /// <summary>
        /// Id du transport
        /// </summary>
        [DataMember]
        [Description("Id du transport")]
        public int? CarriageId { get; set; }

        /// <summary>
        /// Nom du transport
        /// </summary>
        [DataMember]
        [Description("Nom du transport")]
        public string CarriageName { get; set; }

        /// <summary>
        /// Marked [DataMember] but with no [Description], so it is serialized while carrying no
        /// text for generated API documentation. Unlike the nullable ids, it is a plain int, so an
        /// absent value arrives as 0 and cannot be told apart from an explicit 0.
        /// </summary>
        [DataMember]
        public int CarriageDocumentFlag { get; set; }

        /// <summary>
        /// Description du transport
        /// </summary>
        [DataMember]
        [Description("Description du transport")]
        public string CarriageDescription { get; set; }

        /// <summary>
        /// Status du transport
        /// </summary>
        [DataMember]
        [Description("Status du transport")]
        public string CarriageStatusTxt { get; set; }

        /// <summary>
        /// Objet statut de transport
        /// </summary>
        [DataMember]
        [Description("Objet statut de transport")]
        public CarriageStatus CarriageStatus { get; set; }

        /// <summary>
        /// Validité de l'expédition
        /// </summary>
        [DataMember]
        [Description("Validité de l'expédition")]
        public int CarriageChecking { get; set; }

        /// <summary>
        /// Erreurs de validation associées au statut
        /// </summary>
        [DataMember]
        [Description("Erreurs de validation associées au statut")]
        public List<string> ErrorsStatus { get; set; }

        //VEHICULE
        /// <summary>
        /// Id du véhicule
        /// </summary>
        [DataMember]
        public int? VehicleId { get; set; }

        /// <summary>
        /// Nom du vehicule.
        /// </summary>
        [DataMember]
        [Description("Nom du vehicule.")]
        public string VehicleName { get; set; }

        /// <summary>
        /// Id de la classe du vehicule
        /// </summary>
        [DataMember]
        [Description("Id de la classe du vehicule")]
        public int? VehicleClassId { get; set; }

        /// <summary>
        /// Nom de la classe du vehicule
        /// </summary>
        [DataMember]
        [Description("Nom de la classe du vehicule")]
        public string VehicleClassName { get; set; }

        /// <summary>
        /// Liste des véhicules
        /// </summary>
        [DataMember]
        [Description("Liste des véhicules")]
        public List<Vehicule> Vehicules { get; set; }

        /// <summary>
        /// Liste des classes des véhicules
        /// </summary>
        [DataMember]
        [Description("Liste des classes des véhicules")]
        public List<VehiculeClass> VehiculeClasses { get; set; }


        //DETAIL VEHICULE
        /// <summary>
        /// Premiere immatriculation 
        /// </summary>
        [DataMember]
        [Description("Premiere immatriculation")]
        public string CarriageImmatriculation { get; set; }
        
        /// <summary>
        /// Deuxieme immatriculation 
        /// </summary>
        [DataMember]
        [Description("Deuxieme immatriculation")]
        public string CarriageImmatriculation2 { get; set; }

        /// <summary>
        /// Nom du conducteur du vehicule
        /// </summary>
        [DataMember]
        [Description("Nom du conducteur du vehicule")]
        public string CarriageDriverName { get; set; }

        /// <summary>
        /// Poids brut du véhicule
        /// </summary>
        [DataMember]
        [Description("Poids brut du véhicule")]
        public double CarriageGrossWeight { get; set; }

        /// <summary>
        /// Poids net du véhicule
        /// </summary>
        [DataMember]
        [Description("Poids net du véhicule")]
        public double CarriageNetWeight { get; set; }
        
        /// <summary>
        /// Nullable, so a missing value stays null instead of defaulting to 0. It has no
        /// [Description], so documentation generated from the Description attributes shows no text
        /// for it.
        /// </summary>
        [DataMember]
        public int? CarriageCpyId { get; set; }
        
        /// <summary>
        /// Longueur net du véhicule
        /// </summary>
        [DataMember]
        [Description("Longueur net du véhicule")]
        public double CarriageNetLength { get; set; }

        /// <summary>
        /// Longueur brute du véhicule
        /// </summary>
        [DataMember]
        [Description("Longueur brute du véhicule")]
        public double CarriageGrossLength { get; set; }

        /// <summary>
        /// Date de livraison au plus tôt des transports
        /// </summary>
        [DataMember]
        [Description("Date de livraison au plus tôt des transports")]
        public long? CarriageDepartureForecastDate { get; set; }
        
        /// <summary>
        /// Not a [DataMember], so the DataContract serializer never writes it; it is computed from
        /// CarriageDepartureForecastDate on every read. A null number gives a null date instead of
        /// a default DateTime, which is why the nullable conversion is used here. The meaning of
        /// the true argument lives in the Ancillary extension and must match the other date
        /// properties.
        /// </summary>
        public DateTime? CarriageDepartureForecastDateDt => Utils.ConvertLongToNullableDateTime(CarriageDepartureForecastDate, true);

        /// <summary>
        /// Durée prévue (en minutes).
        /// </summary>
        [DataMember]
        [Description("Durée prévue (en minutes)")]
        public int CarriageDurationForecast { get; set; }
        
        /// <summary>
        /// Date de livraison reelle des transports
        /// </summary>
        [DataMember]
        [Description("Date de livraison reelle des transports")]
        public long? CarriageDepartureRealDate { get; set; }
        /// <summary>
        /// Derived on each read from CarriageDepartureRealDate and left out of the contract, since
        /// it has no [DataMember]. Setting the long changes it, and it has no setter of its own. It
        /// stays null while the real departure has not been recorded.
        /// </summary>
        public DateTime? CarriageDepartureRealDateDt => Utils.ConvertLongToNullableDateTime(CarriageDepartureRealDate, true);

        /// <summary>
        /// Date de livraison reelle de retour des transports
        /// </summary>
        [DataMember]
        [Description("Date de livraison reelle de retour des transports")]
        public long? CarriageReturnRealDate { get; set; }
        /// <summary>
        /// Same pattern as the other derived dates: read-only, never serialized, and null when
        /// CarriageReturnRealDate is null. It passes the same true flag, so all carriage dates are
        /// converted the same way.
        /// </summary>
        public DateTime? CarriageReturnRealDateDt => Utils.ConvertLongToNullableDateTime(CarriageReturnRealDate, true);

        /// <summary>
        /// Distance parcourue (kms)
        /// </summary>
        [DataMember]
        [Description("Distance parcourue (kms)")]
        public int CarriageDistance { get; set; }

        /// <summary>
        /// Commentaire 1
        /// </summary>
        [DataMember]
        [Description("Commentaire 1")]
        public string CarriageComment { get; set; }

        /// <summary>
        /// Commentaire 2
        /// </summary>
        [DataMember]
        [Description("Commentaire 2")]
        public string CarriageComment2 { get; set; }
        
        /// <summary>
        /// Commentaire 3
        /// </summary>
        [DataMember]
        [Description("Commentaire 3")]
        public string CarriageComment3 { get; set; }

        /// <summary>
        /// Mode de transport.
        /// </summary>
        [DataMember]
        [Description("Mode de transport.")]
        public string VehicleClasseMode { get; set; }

        /// <summary>
        /// Charge maximale autorisée
        /// </summary>
        [DataMember]
        [Description("Charge maximale autorisée")]
        public double VehicleClassWeight { get; set; }

        /// <summary>
        /// Longueur maximale autorisée
        /// </summary>
        [DataMember]
        [Description("Longueur maximale autorisée")]
        public double VehicleClassLength { get; set; }

        /// <summary>
        /// Volume maximal autorisé
        /// </summary>
        [DataMember]
        [Description("Volume maximal autorisé")]
        public double VehicleClassVolume { get; set; }

        /// <summary>
        /// Poids réel du transport.
        /// </summary>
        [DataMember]
        [Description("Poids réel du transport.")]
        public double CarriageWeightReal { get; set; }

        /// <summary>
        /// Intitulé de l'adresse
        /// </summary>
        [DataMember]
        [Description("Intitulé de l'adresse")]
        public string AddressName { get; set; }

        /// <summary>
        /// Adresse
        /// </summary>
        [DataMember]
        [Description("Adresse")]
        public Address Address { get; set; }

        /// <summary>
        /// Path
        /// </summary>
        [DataMember]
        [Description("Path")]
        public List<Address> Path { get; set; }

        /// <summary>
        /// Nom de la classe de vehicule.
        /// </summary>
        [DataMember]
        [Description("Nom de la classe de vehicule.")]
        public string VehicleClasseName { get; set; }

        /// <summary>
        /// The constructor makes the status object and both vehicle lists non-null on a newly built
        /// Carriage, so code creating one can add to them without null checks. ErrorsStatus and
        /// Path are not set here, and Address is not either, so they start out null.
        /// </summary>
        public Carriage()
        {
            // Gives a default CarriageStatus whose ints are 0 and whose date number is 0. Reading
            // CarriageStatusDateDt on this default still converts that 0, so a 0 date should be
            // treated as "not set" where it matters.
            CarriageStatus = new CarriageStatus();
            
            // The DataContract serializer does not run constructors when it deserializes. These
            // lists can therefore still be null on an object received over the wire if the payload
            // leaves them out.
            VehiculeClasses = new List<VehiculeClass>();
            Vehicules = new List<Vehicule>();
        }
    }
}
