using Jalvavel.Rest.FeedbackMobile.Ancillary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    /// <summary>
    /// Entité de production générique
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile")]
    public class ProductionEntity
    {
        /// <summary>
        /// DataContractSerializer does not run constructors, so deserialized instances do not get a
        /// fresh UniqueId or a TimeTrackingInfo from here. TimeTrackingInfo then comes only from
        /// the payload and may be null.
        /// </summary>
        public ProductionEntity()
        {
            // Initialisation du traçage du temps
            TimeTrackingInfo = new TimeTrackingProcessingInfo();
            UniqueId = Guid.NewGuid();
        }

        #region Properties
        /// <summary>
        /// This has no DataMember, so it is never serialized. The client never sees it, and it does
        /// not survive a round trip.
        /// </summary>
        public Guid UniqueId { get; set; }

        /// <summary>
        /// DateTime.MinValue here means "not yet computed" for the DateEndDt getter.
        /// </summary>
        private DateTime dateEndDt;


        /// <summary>
        /// Identifiant de l'employé
        /// </summary>
        [DataMember]
        public int EmpId { get; set; }
        /// <summary>
        /// Nom de l'employé
        /// </summary>
        [DataMember]
        public string EmpName { get; set; }
        /// <summary>
        /// Identifiant de la société
        /// </summary>
        [DataMember]
        public int CpyId { get; set; }
        /// <summary>
        /// Identifiant du Workstation
        /// </summary>
        [DataMember]
        public int WsId { get; set; }
        /// <summary>
        /// Identifiant du Processing
        /// </summary>
        [DataMember]
        public int PcsId { get; set; }
        /// <summary>
        /// Remaining Quantity
        /// </summary>
        [DataMember]
        [Description("RemainingQuantity")]
        public int RemainingQuantity { get; set; }
        /// <summary>
        /// Estimated Time
        /// </summary>
        [DataMember]
        [Description("EstimatedTime")]
        public double EstimatedTime { get; set; }
        /// <summary>
        /// Quantité déclarée
        /// </summary>
        [DataMember]
        [Description("Quantity")]
        public double? Quantity { get; set; }
        /// <summary>
        /// Quantité pour la vérification
        /// </summary>
        [DataMember]
        [Description("CheckingQuantity")]
        public int? CheckingQuantity { get; set; }
        /// <summary>
        /// Quantité pour les productions partielles
        /// </summary>
        [DataMember]
        [Description("PartialProdQuantity")]
        public int? PartialProdQuantity { get; set; }
        /// <summary>
        /// Temps chronométré
        /// </summary>
        [DataMember]
        [Description("Time")]
        public double? Time { get; set; }
        /// <summary>
        /// Date de fin du pointage en mode PPE
        /// </summary>
        [DataMember]
        [Description("Date de fin de l'operation")]
        public long DateEnd { get; set; }

        /// <summary>
        /// Date de fin de la production
        /// </summary>
        public DateTime DateEndDt
        {
            get
            {
                // The value is converted lazily from DateEnd on the first read and then cached.
                // Changing DateEnd after that read is not reflected. Setting DateEndDt to
                // DateTime.MinValue forces a new conversion on the next read. If the conversion
                // itself yields MinValue, it is repeated on every read.
                if (dateEndDt == DateTime.MinValue)
                {
                    dateEndDt = Utils.ConvertLongToDateTime(DateEnd, true);
                }
                return dateEndDt;
            }
            set
            {
                // An explicit value takes precedence over DateEnd until it is reset to
                // DateTime.MinValue. DateEnd itself is left unchanged, so the two can disagree.
                dateEndDt = value;
            }
        }

        /// <summary>
        /// Information sur le traçage du temps
        /// </summary>
        [DataMember]
        public TimeTrackingProcessingInfo TimeTrackingInfo { get; set; }

        /// <summary>
        /// Message d'erreur métier
        /// </summary>
        [DataMember]
        public string MefError { get; set; }
        /// <summary>
        /// Liste des traçabilités de l'ensemble
        /// </summary>
        [DataMember]
        public List<AssemblyTrackingInfo> ListAssemblyTraceability { get; set; }

        /// <summary>
        /// Indique si il y a une erreur métier en cours
        /// </summary>
        [DataMember]
        public bool HasError { get { return MefError != null; } private set { } }

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        [Description("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Commentaire de la transformation partielle
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string PartialProdComment { get; set; }

        /// <summary>
        /// Fonderie choisie
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string PartialProdCasting { get; set; }

        /// <summary>
        /// Fournisseur fonderie choisi
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string PartialProdSupplier { get; set; }

        /// <summary>
        /// Date programmée pour ces pieces
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public long? ScheduleDate { get; set; }

        /// <summary>
        /// Ordre programmé pour ces pieces
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public int ScheduleOrd { get; set; }

        /// <summary>
        /// Commentaire de programmation pour ces pieces
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string ScheduleInfo { get; set; }

        #endregion Properties

        /// <summary>
        /// Sous-traitant
        /// </summary>
        [Description("Subcontractor")]
        [DataMember]
        public string Subcontractor { get; set; }
    }
}
