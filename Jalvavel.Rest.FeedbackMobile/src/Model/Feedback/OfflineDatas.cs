using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    /// <summary>
    /// Données de l'atelier
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "WorkstationsOffline")]
    [Description("WorkstationsOffline")]
    public class OfflineDatas
    {
        /// <summary>
        /// Liste des sociétés
        /// </summary>
        [DataMember]
        [Description("CompaniesOffline")]
        public List<CompanyOffline> Companies { get; set; }
    }

    /// <summary>
    /// Workstation utilisée en mode offline
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "WorkstationOffline")]
    [Description("WorkstationOffline")]
    public class WorkstationOffline : Workstation
    {
        /// <summary>
        /// Liste des pièces présente sur l'atelier
        /// </summary>
        [DataMember]
        [Description("Parts")]
        public List<PartsOffline> Parts { get; set; } = new List<PartsOffline>();

        /// <summary>
        /// Liste des barres présente sur l'atelier
        /// </summary>
        [DataMember]
        [Description("Bars")]
        public List<BarsOffline> Bars { get; set; } = new List<BarsOffline>();

        /// <summary>
        /// Liste des paquet présent sur l'atelier
        /// </summary>
        [DataMember]
        [Description("Bundles")]
        public List<BundlesOffline> Bundles { get; set; } = new List<BundlesOffline>();
    }

    /// <summary>
    /// next ou previous d'une pièce de l'atelier vue depuis le FB Mobile
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "WsNextPrev")]
    [Description("WsNextPrev")]
    public class WsNextPrev
    {
        /// <summary>
        /// Identifiant du procesing de la next ou previous ws
        /// </summary>
        [DataMember]
        [Description("ProcessingId")]
        public int PcsId { get; set; }

        /// <summary>
        /// Identifiant du procesing NEXT
        /// </summary>
        [DataMember]
        [Description("ProcessingIdNext")]
        public int PcsIdNext { get; set; }

        /// <summary>
        /// Quantité pour packing/bar/toolJig
        /// </summary>
        [DataMember]
        [Description("QuantityBar")]
        public double? Quantity { get; set; }
        
        /// <summary>
        /// Quantité produite
        /// </summary>
        [DataMember]
        [Description("QuantityProduced")]
        public double? QuantityProduced { get; set; }

        /// <summary>
        /// Quantité produite de l'emballage
        /// </summary>
        [DataMember]
        [Description("OutputQuantityProduced")]
        public double? OutputQuantityProduced { get; set; }
        
        /// <summary>
        /// Quantité produite sur la suivante
        /// </summary>
        [DataMember]
        [Description("Quantity Suivante")]
        public double? QuantityNext { get; set; }

        /// <summary>
        /// Type de l'entité
        /// </summary>
        [DataMember]
        [Description("ProductionEntityType")]
        public int PdeType { get; set; }  

        /// <summary>
        /// Nom de l'atelier
        /// </summary>
        [DataMember]
        [Description("WorkstationName")]
        public string WsName { get; set; }

        #region Properties

        /// <summary>
        /// Type de l'entité
        /// </summary>
        [DataMember]
        [Description("Entite")]
        public string Entite { get; set; }

        #endregion Properties
    }

    /// <summary>
    /// There is no parameterless constructor. DataContractSerializer can still create instances
    /// without one, but any code that needs new Companies() cannot use this class.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Companies")]
    [Description("Companies")]
    public class Companies
    {
        /// <summary>
        /// The initializer is always overwritten by the constructor, which can leave the list null
        /// if null is passed.
        /// </summary>
        private List<Company> companies = new List<Company>();

        public Companies(List<Company> companies)
        {
            // Goes through the setter, so the caller's list is stored as is. Later changes to it
            // remain visible here.
            CompaniesList = companies;
        }

        /// <summary>
        /// Serialized under the name "Companies", the same as the class contract name.
        /// </summary>
        [DataMember(Name = "Companies")]
        [Description("Companies")]
        public List<Company> CompaniesList
        {
            get
            {
                return companies;
            }
            set
            {
                companies = value;
            }
        }
    }
}
