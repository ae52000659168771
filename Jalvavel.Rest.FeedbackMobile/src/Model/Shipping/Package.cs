using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Web;
using Jalvavel.Rest.FeedbackMobile.Ancillary;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Class Package.
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "Package")]
    [Description("Package")]
    [DebuggerDisplay("PackageId={this.PackageId}, PackageNumber={this.PackageNumber}")]
    public class Package
    {
        /// <summary>
        /// Package composition.
        /// </summary>
        [DataMember()]
        [Description("Composition du colis")]
        public int PackageComposition { get; set; }

        /// <summary>
        /// Package identifier.
        /// </summary>
        [DataMember()]
        [Description("Identifiant du colis.")]
        public int? PackageId { get; set; }

        /// <summary>
        /// Package company id.
        /// </summary>
        [DataMember()]
        [Description("Identifiant de la compagnie")]
        public int? PackageCpyId { get; set; }

        /// <summary>
        /// Package type id.
        /// </summary>
        [DataMember()]
        [Description("Identifiant du type de colis.")]
        public int? PackageTypeId { get; set; }

        /// <summary>
        /// Package type name.
        /// </summary>
        [DataMember()]
        [Description("Nom du type de colis.")]
        public string PackageTypeName { get; set; }

        /// <summary>
        /// Package delivery identifier.
        /// </summary>
        [DataMember()]
        [Description("Identifiant de l'affaire.")]
        public int? PackageComId { get; set; }

        /// <summary>
        /// Package delivery name.
        /// </summary>
        [DataMember()]
        [Description("Nom de l'affaire.")]
        public string PackageComName { get; set; }

        /// <summary>
        /// Package number.
        /// </summary>
        [DataMember()]
        [Description("Numéro du colis.")]
        public string PackageNumber { get; set; }

        /// <summary>
        /// Package group. 
        /// </summary>
        [DataMember()]
        [Description("Groupe du colis.")]
        public string PackageGroup { get; set; }

        /// <summary>
        /// Package description.
        /// </summary>
        [DataMember()]
        [Description("Description.")]
        public string PackageDescription { get; set; }

        /// <summary>
        /// Package status.
        /// </summary>
        [DataMember()]
        [Description("Package status.")]
        public string PackageStatusTxt { get; set; }


        /// <summary>
        /// Package status.
        /// </summary>
        [DataMember()]
        [Description("Objet statut de colis")]
        public PackageStatus PackageStatus { get; set; }

        /// <summary>
        /// Expedition validation.
        /// </summary>
        [DataMember()]
        [Description("Validité de l'expédition")]
        public int PackageChecking { get; set; }

        /// <summary>
        /// Validation errors related to the status.
        /// </summary>
        [DataMember()]
        [Description("Erreurs de validation associées au statut")]
        public List<string> ErrorsStatus { get; set; }

        /// <summary>
        /// Package weight.
        /// </summary>
        [DataMember()]
        [Description("Poids net du package.")]
        public double PackageNetWeight { get; set; }

        /// <summary>
        /// Package weight.
        /// </summary>
        [DataMember()]
        [Description("Poids brut du package.")]
        public double PackageGrossWeight { get; set; }

        /// <summary>
        /// Package real weight.
        /// </summary>
        [DataMember()]
        [Description("Poids reel du package.")]
        public double PackageRealWeight { get; set; }

        /// <summary>
        /// Package length.
        /// </summary>
        [DataMember()]
        [Description("Longueur net du colis")]
        public double PackageNetLength { get; set; }

        /// <summary>
        /// Package grosslength.
        /// </summary>
        [DataMember()]
        [Description("Longueur brute du colis")]
        public double PackageGrossLength { get; set; }

        /// <summary>
        /// Package width. 
        /// </summary>
        [DataMember()]
        [Description("Largeur net du colis")]
        public double PackageNetWidth { get; set; }

        /// <summary>
        /// Gets or sets the gross width of the package.
        /// </summary>
        [DataMember()]
        [Description("Largeur brute du colis")]
        public double PackageGrossWidth { get; set; }

        /// <summary>
        /// Gets or sets the net height of the package.
        /// </summary>
        [DataMember()]
        [Description("Hauteur nette du colis")]
        public double PackageNetHeight { get; set; }

        /// <summary>
        /// Gets or sets the gross height of the package.  
        /// </summary>
        [DataMember()]
        [Description("Hauteur brute du colis")]
        public double PackageGrossHeight { get; set; }

        /// <summary>
        /// Package comment 1.
        /// </summary>
        [DataMember()]
        [Description("Commentaire 1")]
        public string PackageComment { get; set; }

        /// <summary>
        /// Package comment 2. 
        /// </summary>
        [DataMember()]
        [Description("Commentaire 2")]
        public string PackageComment2 { get; set; }

        /// <summary>
        /// Package comment 3. 
        /// </summary>
        [DataMember()]
        [Description("Commentaire 3")]
        public string PackageComment3 { get; set; }

        /// <summary>
        /// Package tarweight.
        /// </summary>
        [DataMember()]
        [Description("Tare du colis.")]
        public double PackageTarWeight { get; set; }

        /// <summary>
        /// Package maxweight.
        /// </summary>
        [DataMember()]
        [Description("Charge maximale du colis.")]
        public double PackageMaxWeight { get; set; }

        /// <summary>
        /// Package max weight of delivery.
        /// </summary>
        [DataMember()]
        [Description("Charge maximale associee à l'affaire.")]
        public double ComPackageMaxWeight { get; set; }

        /// <summary>
        /// Package drawingdate. 
        /// </summary>
        [DataMember()]
        [Description("Date de livraison au plus tôt des plans.")]
        public long? PackageDrawingLivraisonDate { get; set; }

        /// <summary>
        /// Package types.
        /// </summary>
        [DataMember()]
        [Description("Types de package")]
        public List<PackageType> PackageTypes { get; set; }

        /// <summary>
        /// Package drawingdatedt.
        /// </summary>
        public DateTime? PackageDrawingLivraisonDateDt
        {
            // This is a read-only projection of PackageDrawingLivraisonDate. It carries no
            // DataMember, so it is not written by DataContractSerializer and the long value is the
            // only form exchanged on the wire. Change the stored long, not this property, to alter
            // the date sent to clients.
            get
            {
                // The conversion runs on every read and nothing is cached, so the result always
                // reflects the current long value. Keep the second argument identical to the one
                // in PackageAssemblyLivraisonDateDt so both delivery dates are interpreted the
                // same way.
                return Utils.ConvertLongToNullableDateTime(PackageDrawingLivraisonDate, true);
            }
        }

        /// <summary>
        /// Package assemblydate. 
        /// </summary>
        [DataMember()]
        [Description("Date de livraison au plus tôt des assemblages.")]
        public long? PackageAssemblyLivraisonDate { get; set; }

        /// <summary>
        /// Package assemblydatedt.
        /// </summary>
        public DateTime? PackageAssemblyLivraisonDateDt
        {
            // This is a read-only projection of PackageAssemblyLivraisonDate. Like the drawing
            // date, it has no DataMember, so it never appears in the serialized contract and
            // exists only for server-side use.
            get
            {
                // This uses the same conversion and flag as the drawing date. If one call changes
                // how the long is interpreted, the other must change with it, or the two
                // earliest-delivery dates become incomparable.
                return Utils.ConvertLongToNullableDateTime(PackageAssemblyLivraisonDate, true);
            }
        }

        /// <summary>
        /// Package workstation identifier.
        /// </summary>
        [DataMember()]
        [Description("Identifiant du poste de travail.")]
        public int? WorkstationId { get; set; }

        /// <summary>
        /// Gets the name of the package workstation.
        /// </summary>

        [DataMember()]
        [Description("Nom du poste de travail.")]
        public string WorkstationName { get; set; }

        /// <summary>
        /// Gets or sets the type of the workstation.
        /// </summary>
        [DataMember()]
        [Description("Type de poste de travail.")]
        public int WorkstationType { get; set; }

        /// <summary>
        /// Gets or sets the package shipment identifier.
        /// </summary>
        [DataMember()]
        [Description("Id du bordereau lié au package.")]
        public int? PackageShipmentId { get; set; }

        /// <summary>
        /// Gets or sets the name of the package shipment.
        /// </summary>
        [DataMember()]
        [Description("Nom du bordereau lié au package.")]
        public string PackageShipmentName { get; set; }

        /// <summary>
        /// Package has one or more documents.
        /// </summary>
        [DataMember()]
        public int PackageDocumentFlag { get; set; }


        /// <summary>
        /// Package quantity.
        /// </summary>
        [DataMember()]
        public int PackageQuantity { get; set; }

        /// <summary>
        /// Gets or sets the package shipped quantity.
        /// </summary>
        [DataMember()]
        public int PackageShippedQuantity { get; set; }

        /// <summary>
        /// Shipment slips of the package.
        /// </summary>
        [DataMember()]
        [Description("Bordereaux")]
        public List<PackageShippedInfo> PackageShippedInfos { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Package"/> class.
        /// </summary>
        public Package()
        {
            // These defaults hold only for objects built with new. DataContractSerializer creates
            // instances without running this constructor, so a deserialized Package whose payload
            // omits PackageStatus or PackageTypes has null there, and callers reading it must not
            // rely on these values. ErrorsStatus and PackageShippedInfos are never set here and
            // stay null until assigned.
            this.PackageStatus = new PackageStatus();
            // Starting with an empty list lets callers add package types directly and enumerate
            // without a null check on freshly created objects. It is not a guarantee after
            // deserialization or after a caller assigns null.
            PackageTypes = new List<PackageType>();
        }
    }
}
