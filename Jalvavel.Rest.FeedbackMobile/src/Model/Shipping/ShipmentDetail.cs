/*
 * Holds one shipment detail line as a plain data object. It stores ids, names, quantities,
 * weights, dimensions, two delivery dates and a set of boolean kind flags. Nearly every property
 * reads or writes its own private field directly, with no checks and no links between fields. A
 * few read-only properties are computed on each read: the two string forms of ids, and the two
 * DateTime views of the long dates. GetDetailKind turns the IsAssembly, IsPart and IsPackage flags
 * into a label for the debugger display. Nothing has to be called in a set order, and no state is
 * shared beyond the instance's own fields.
 */
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{

    /// <summary>
    /// The debugger summary calls GetDetailKind, so it evaluates that method each time a value is
    /// shown. A debugger may refuse to evaluate methods, and then the summary shows an error in
    /// that slot.
    /// </summary>
    [DebuggerDisplay("{this.GetDetailKind()}, ShipmentDetailName={this.ShipmentDetailName}, Quantity={this.Quantity}, QuantityDispo={this.QuantityDispo}, QuantityLeft={this.QuantityLeft}, ShipmentId={this.ShipmentId}")]
    public partial class ShipmentDetail
    {

        /// <summary>
        /// The flags are independent booleans, so more than one can be true. The first match wins,
        /// in the order assembly, then part, then package. A line with all three flags true is
        /// labelled "Assembly". With no flag set, the label is an empty string.
        /// </summary>
        internal string GetDetailKind()
        {
            // This check comes first, so IsAssembly outranks the other two flags. Moving it
            // changes the label for any line that has several flags set.
            if (this.IsAssembly)
                return "Assembly";

            // This branch is reached only when IsAssembly is false. A line with IsPart and
            // IsPackage both true is labelled "Part".
            if (this.IsPart)
                return "Part";

            // This branch is reached only when IsAssembly and IsPart are both false.
            if (this.IsPackage)
                return "Package";

            // An empty string rather than null means callers that concatenate or format the label
            // never get a null.
            return "";
        }


        #region Champs membre

        /// <summary>
        /// Every field is a plain backing store. No setter validates or links values. For example,
        /// Quantity, QuantityDispo and QuantityLeft are not kept consistent with each other here.
        /// </summary>
        private int? shipmentDetailId_g;
        /// <summary>
        /// The id fields are nullable ints, so an absent id (null) can be told apart from an id of
        /// 0. Non-nullable fields such as comId_g start at 0 on a new instance and cannot show
        /// absence.
        /// </summary>
        private int? shipmentId_g;
        private int? drawingId_g;
        private int? assemblyId_g;
        private int? pceId_g;
        private int? pkgId_g;
        /// <summary>
        /// These quantity fields are non-nullable ints, so a new instance reports 0 for each until
        /// a value is assigned. A zero therefore cannot be told apart from a value that was never
        /// set.
        /// </summary>
        private int shipmentDetailQty_g;
        private int shipmentDetailPceQty_g;
        private int shipmentDetailAssQty_g;
        private int shipmentDetailPceQtyShp_g;
        private int shipmentDetailAssQtyShp_g;
        private int shipmentDetailRev_g;
        private int? wsId_g;
        private int? phaseId_g;
        private string phaseName_g;
        private int? jobId_g;
        private string jobName_g;
        private int? shippingFreeProduct_g;
        private int comId_g;
        private string comName_g;
        private string drawingName_g;
        private string assemblyName_g;
        private int assemblyPri_g;
        private string pceName_g;
        private string pkgNum_g;
        private string shipmentDetailName_g;
        private string shipmentDetailType_g;
        private string profilName_g;
        /// <summary>
        /// Weights, dimensions and surface are doubles that start at 0.0. No unit is fixed or
        /// checked by this class.
        /// </summary>
        private double grossWeight_g;
        private double netWeight_g;
        private double packageMaxWeight_g;
        private double length_g;
        private double width_g;
        private double depth_g;
        private string description_g;
        private string commentaire_g;
        private double surface_g;
        private int quantity_g;
        private int quantityDispo_g;
        private int quantityLeft_g;
        private int? mefId_g;
        private string mefName_g;
        private int? carriageId_g;
        private int? assMsrOrFinishedId_g;
        /// <summary>
        /// Both delivery dates are stored as raw longs that start at 0. An unset date is passed to
        /// the conversion as 0 whenever its DateTime view is read.
        /// </summary>
        private long drawingDeliveryDate_g;
        private int? checking_g;
        /// <summary>
        /// These two fields do not use the _g suffix that the other fields use. If either one is
        /// renamed, its property getter and setter must be updated with it.
        /// </summary>
        private int shipmentDetSt;
        private long assemblyDeliveryDate;
       
        #endregion Champs membre

        #region Propriétés

        /// <summary>
        /// Description comes from System.ComponentModel and DataMember from
        /// System.Runtime.Serialization. Both are metadata only and do not change how the value is
        /// stored or read.
        /// </summary>
        [DataMember]
        [Description("Id de l'objet")]
        public int? ShipmentDetailId
        {
            get
            {
                return this.shipmentDetailId_g;
            }

            set
            {
                this.shipmentDetailId_g = value;
            }
        }

        /// <summary>
        /// ShipmentIdStr and the debugger display both read this value, so a change here shows up
        /// in both.
        /// </summary>
        [DataMember]
        [Description("Id du bordereau")]
        public int? ShipmentId
        {
            get
            {
                return this.shipmentId_g;
            }

            set
            {
                this.shipmentId_g = value;
            }
        }

        /// <summary>
        /// This is derived on each read and has no setter. A null ShipmentId gives an empty string,
        /// not "null". For example, 1207 gives "1207".
        /// </summary>
        [DataMember]
        [Description("Identifiant du bordereau associé, au format chaine.")]
        public string ShipmentIdStr
        {
            get
            {
                // Int32.ToString() formats with the current culture, so the minus sign of a
                // negative id follows that culture. Zero and positive ids give plain digits.
                return ShipmentId.ToString();
            }
        }

        [DataMember]
        [Description("Id du plan")]
        public int? DrawingId
        {
            get
            {
                return this.drawingId_g;
            }

            set
            {
                this.drawingId_g = value;
            }
        }

        [DataMember]
        [Description("Id de l'assemblage")]
        public int? AssemblyId
        {
            get
            {
                return assemblyId_g;
            }

            set
            {
                // Setting an assembly id does not set IsAssembly, so GetDetailKind can still
                // return another label or an empty string.
                assemblyId_g = value;
            }
        }

        [DataMember]
        [Description("Id de la pièce")]
        public int? PceId
        {
            get
            {
                return pceId_g;
            }

            set
            {
                pceId_g = value;
            }
        }

        [DataMember]
        [Description("Id du package")]
        public int? PkgId
        {
            get
            {
                return pkgId_g;
            }

            set
            {
                pkgId_g = value;
            }
        }

        /// <summary>
        /// This quantity is stored apart from Quantity, ShipmentDetailPceQty and
        /// ShipmentDetailAssQty. No setter here derives one from another.
        /// </summary>
        [DataMember]
        [Description("Quantité associée")]
        public int ShipmentDetailQty
        {
            get
            {
                return shipmentDetailQty_g;
            }

            set
            {
                shipmentDetailQty_g = value;
            }
        }

        [DataMember]
        [Description("Quantité en terme de pièce.")]
        public int ShipmentDetailPceQty
        {
            get
            {
                return shipmentDetailPceQty_g;
            }

            set
            {
                shipmentDetailPceQty_g = value;
            }
        }

        [DataMember]
        [Description("Quantité en terme d'assemblage.")]
        public int ShipmentDetailAssQty
        {
            get
            {
                return shipmentDetailAssQty_g;
            }

            set
            {
                shipmentDetailAssQty_g = value;
            }
        }

        /// <summary>
        /// The per-shipment piece and assembly counts are independent of ShipmentDetailPceQty and
        /// ShipmentDetailAssQty. A value larger than the total is accepted unchanged.
        /// </summary>
        [DataMember]
        [Description("Quantité en terme de pièce par bordereau..")]
        public int ShipmentDetailPceQtyShp
        {
            get
            {
                return shipmentDetailPceQtyShp_g;
            }

            set
            {
                shipmentDetailPceQtyShp_g = value;
            }
        }

        [DataMember]
        [Description("Quantité en terme d'assemblage par bordereau..")]
        public int ShipmentDetailAssQtyShp
        {
            get
            {
                return shipmentDetailAssQtyShp_g;
            }

            set
            {
                shipmentDetailAssQtyShp_g = value;
            }
        }

        [DataMember]
        [Description("Révision")]
        public int ShipmentDetailRev
        {
            get
            {
                return shipmentDetailRev_g;
            }

            set
            {
                // The revision is a plain int with no range check, so negative values are kept.
                shipmentDetailRev_g = value;
            }
        }

        [DataMember]
        [Description("Identifiant du poste de travail associé")]
        public int? WsId
        {
            get
            {
                return wsId_g;
            }

            set
            {
                wsId_g = value;
            }
        }

        [DataMember]
        [Description("Identifiant de la phase associée")]
        public int? PhaseId
        {
            get
            {
                return phaseId_g;
            }

            set
            {
                // PhaseId and PhaseName are set separately, so either can be filled while the
                // other is null.
                phaseId_g = value;
            }
        }

        [DataMember]
        [Description("Nom de la phase associée.")]
        public string PhaseName
        {
            get
            {
                return phaseName_g;
            }

            set
            {
                phaseName_g = value;
            }
        }

        [DataMember]
        [Description("Identifiant du lancement associé")]
        public int? JobId
        {
            get
            {
                return jobId_g;
            }

            set
            {
                // JobId and JobName are not linked, so changing the id leaves the old name in
                // place.
                jobId_g = value;
            }
        }

        [DataMember]
        [Description("Nom du lancement associé.")]
        public string JobName
        {
            get
            {
                return jobName_g;
            }

            set
            {
                jobName_g = value;
            }
        }

        [DataMember]
        [Description("Nom du lancement associé.")]
        public int? ShippingFreeProduct
        {
            get
            {
                // This is a nullable int, not a bool, and no conversion to or from IsFreeProduct
                // happens in this class.
                return shippingFreeProduct_g;
            }

            set
            {
                shippingFreeProduct_g = value;
            }
        }

        [DataMember]
        [Description("Identifiant de l'affaire associée.")]
        public int ComId
        {
            get
            {
                return comId_g;
            }

            set
            {
                comId_g = value;
            }
        }

        /// <summary>
        /// ComId is a non-nullable int, so this is never empty. An unset record gives "0".
        /// </summary>
        [DataMember]
        [Description("Identifiant de l'affaire associée au format chaine.")]
        public string ComIdStr
        {
            get
            {
                // The number is formatted with the current culture, in the same way as
                // ShipmentIdStr. Because ComId cannot be null, the result always contains digits.
                return ComId.ToString();
            }
        }

        [DataMember]
        [Description("Nom de l'affaire associée.")]
        public string ComName
        {
            get
            {
                return comName_g;
            }

            set
            {
                comName_g = value;
            }
        }

        [DataMember]
        [Description("Nom du plan associé")]
        public string DrawingName
        {
            get
            {
                return drawingName_g;
            }

            set
            {
                drawingName_g = value;
            }
        }

        [DataMember]
        [Description("Nom de l'assemblage associé.")]
        public string AssemblyName
        {
            get
            {
                return assemblyName_g;
            }

            set
            {
                assemblyName_g = value;
            }
        }

        [DataMember]
        [Description("Identifiant de la pièce maitre.")]
        public int AssemblyPri
        {
            get
            {
                // AssemblyPri is a non-nullable int, while AssMsrOrFinishedId is nullable. An
                // unset AssemblyPri reads as 0, not null.
                return assemblyPri_g;
            }

            set
            {
                assemblyPri_g = value;
            }
        }

        [DataMember]
        [Description("Nom de la pièce associée.")]
        public string PceName
        {
            get
            {
                return pceName_g;
            }

            set
            {
                pceName_g = value;
            }
        }

        [DataMember]
        [Description("Nom du colis associé.")]
        public string PkgNum
        {
            get
            {
                // PkgNum is a string and PkgId a nullable int. They are stored separately and are
                // never cross-checked.
                return pkgNum_g;
            }

            set
            {
                pkgNum_g = value;
            }
        }

        [DataMember]
        [Description("Id de l'objet")]
        public string ShipmentDetailName
        {
            get
            {
                // This name also appears in the debugger display. A null value there shows as null
                // and does not throw.
                return shipmentDetailName_g;
            }

            set
            {
                shipmentDetailName_g = value;
            }
        }

        [DataMember]
        [Description("Type du shipment détail.")]
        public string ShipmentDetailType
        {
            get
            {
                // The type string is independent of the Is* flags, and GetDetailKind does not read
                // it.
                return this.shipmentDetailType_g;
            }

            set
            {
                this.shipmentDetailType_g = value;
            }
        }

        [DataMember]
        [Description("Nom du profil associé")]
        public string ProfilName
        {
            get
            {
                return profilName_g;
            }

            set
            {
                profilName_g = value;
            }
        }

        [DataMember]
        [Description("Poids brut")]
        public double GrossWeight
        {
            get
            {
                // GrossWeight and NetWeight are not compared, so a net weight above the gross
                // weight is stored as given.
                return grossWeight_g;
            }

            set
            {
                grossWeight_g = value;
            }
        }

        [DataMember]
        [Description("Poids net")]
        public double NetWeight
        {
            get
            {
                return netWeight_g;
            }

            set
            {
                netWeight_g = value;
            }
        }

        /// <summary>
        /// The setter is internal, so only code in this assembly can fill the package maximum
        /// weight. Outside callers and serializers that use only public setters cannot set it.
        /// </summary>
        [DataMember]
        [Description("Poids max")]
        public double PackageMaxWeight
        {
            get
            {
                // Reads are public even though only code in the same assembly can write this
                // value. An instance built outside the assembly keeps 0.0.
                return this.packageMaxWeight_g;
            }

            internal set
            {
                this.packageMaxWeight_g = value;
            }
        }

        [DataMember]
        [Description("Longueur.")]
        public double Length
        {
            get
            {
                // Length, Width and Depth accept any double, including negative values, NaN and
                // infinity.
                return length_g;
            }

            set
            {
                length_g = value;
            }
        }

        [DataMember]
        [Description("Largeur.")]
        public double Width
        {
            get
            {
                return width_g;
            }

            set
            {
                width_g = value;
            }
        }

        [DataMember]
        [Description("Profondeur.")]
        public double Depth
        {
            get
            {
                return depth_g;
            }

            set
            {
                depth_g = value;
            }
        }

        [DataMember]
        [Description("Description")]
        public string Description
        {
            get
            {
                return description_g;
            }

            set
            {
                description_g = value;
            }
        }

        [DataMember]
        [Description("Commentaire")]
        public string Commentaire
        {
            get
            {
                return commentaire_g;
            }

            set
            {
                commentaire_g = value;
            }
        }

        [DataMember]
        [Description("Surface.")]
        public double Surface
        {
            get
            {
                // Surface is stored as given and is not computed from Length, Width or Depth.
                return surface_g;
            }

            set
            {
                surface_g = value;
            }
        }

        [DataMember]
        [Description("Quantité.")]
        public int Quantity
        {
            get
            {
                // Quantity, QuantityDispo and QuantityLeft are all shown in the debugger display.
                // This helps spot lines where the three values disagree, because nothing here
                // keeps them in step.
                return quantity_g;
            }

            set
            {
                quantity_g = value;
            }
        }

        [DataMember]
        [Description("Quantité disponible.")]
        public int QuantityDispo
        {
            get
            {
                // An available count above Quantity is accepted unchanged.
                return quantityDispo_g;
            }

            set
            {
                quantityDispo_g = value;
            }
        }

        [DataMember]
        [Description("Quantité restante.")]
        public int QuantityLeft
        {
            get
            {
                // QuantityLeft is not recomputed when Quantity or QuantityDispo changes. Callers
                // must set it themselves.
                return quantityLeft_g;
            }

            set
            {
                quantityLeft_g = value;
            }
        }

        [DataMember]
        [Description("Id de la Mef.")]
        public int? MefId
        {
            get
            {
                // MefId and MefName are set independently, so a cleared id leaves the name in
                // place.
                return mefId_g;
            }

            set
            {
                mefId_g = value;
            }
        }

        [DataMember]
        [Description("Nom de la Mef.")]
        public string MefName
        {
            get
            {
                return mefName_g;
            }

            set
            {
                mefName_g = value;
            }
        }

        [DataMember]
        [Description("Id du transport.")]
        public int? CarriageId
        {
            get
            {
                return carriageId_g;
            }

            set
            {
                carriageId_g = value;
            }
        }

        [DataMember]
        [Description("Id de la pièce maitre.")]
        public int? AssMsrOrFinishedId
        {
            get
            {
                return assMsrOrFinishedId_g;
            }

            set
            {
                assMsrOrFinishedId_g = value;
            }
        }

        /// <summary>
        /// The date is carried as a long and turned into a DateTime by DrawingDeliveryDateDt. Both
        /// forms describe the same value, so only this one needs to be set.
        /// </summary>
        [DataMember]
        [Description("Date de livraison au plus tôt des plans")]
        public long DrawingDeliveryDate
        {
            get
            {
                // The getter returns the stored long without conversion. Code that needs a
                // DateTime should read DrawingDeliveryDateDt.
                return drawingDeliveryDate_g;
            }

            set
            {
                drawingDeliveryDate_g = value;
            }
        }

        [DataMember]
        [Description("Validité de l'expédition")]
        public int? Checking
        {
            get
            {
                // Checking is a nullable int, so null, 0 and other numbers are three distinct
                // states as far as this class is concerned.
                return checking_g;
            }

            set
            {
                checking_g = value;
            }
        }

        [DataMember]
        [Description("Statut du détail controlé")]
        public int ShipmentDetSt
        {
            get
            {
                // The status is a raw int with no allowed range enforced here.
                return shipmentDetSt;
            }

            set
            {
                shipmentDetSt = value;
            }
        }

        /// <summary>
        /// This is computed from DrawingDeliveryDate on every read and has no setter. Changing the
        /// long changes this value too.
        /// </summary>
        public DateTime DrawingDeliveryDateDt
        {
            get
            {
                // Utils.ConvertLongToDateTime runs on each read with no caching. A loop that reads
                // this property many times converts the value again each time.
                return Utils.ConvertLongToDateTime(DrawingDeliveryDate, true);
            }
        }

        [DataMember]
        [Description("Date de livraison au plus tôt des assemblages")]
        public long AssemblyDeliveryDate
        {
            get
            {
                // This getter returns the raw long, in the same way as DrawingDeliveryDate.
                return assemblyDeliveryDate;
            }

            set
            {
                assemblyDeliveryDate = value;
            }
        }

        /// <summary>
        /// This is computed from AssemblyDeliveryDate on every read, with the same conversion flag
        /// as the drawing date, so the two dates are read the same way.
        /// </summary>
        public DateTime AssemblyDeliveryDateDt
        {
            get
            {
                // Like the drawing date view, this calls the conversion again on every read.
                return Utils.ConvertLongToDateTime(AssemblyDeliveryDate, true);
            }
        }



        /// <summary>
        /// The Is* flags below carry no DataMember or Description. Nothing in this class sets them
        /// from the Id properties: PceId, AssemblyId and PkgId can be filled while every flag stays
        /// false.
        /// </summary>
        private bool isAssembly_gco;
        /// <summary>
        /// GetDetailKind checks this flag first, so setting it to true makes the label "Assembly"
        /// whatever IsPart and IsPackage hold.
        /// </summary>
        public bool IsAssembly
        {
            get
            {
                return isAssembly_gco;
            }

            set
            {
                isAssembly_gco = value;
            }
        }

        private bool isPackage_gco;
        /// <summary>
        /// GetDetailKind reads this flag last, so it decides the label only when IsAssembly and
        /// IsPart are both false.
        /// </summary>
        public bool IsPackage
        {
            get
            {
                return isPackage_gco;
            }

            set
            {
                isPackage_gco = value;
            }
        }

        private bool isPart_gco;
        /// <summary>
        /// GetDetailKind reads this flag second, so it gives "Part" only when IsAssembly is false.
        /// </summary>
        public bool IsPart
        {
            get
            {
                return isPart_gco;
            }

            set
            {
                isPart_gco = value;
            }
        }

        /// <summary>
        /// IsFreeProduct is separate from ShippingFreeProduct, and nothing here keeps the two in
        /// step.
        /// </summary>
        private bool isFreeProduct_gco;
        public bool IsFreeProduct
        {
            get
            {
                return isFreeProduct_gco;
            }

            set
            {
                isFreeProduct_gco = value;
            }
        }

        private bool isBooProduct_gco;
        /// <summary>
        /// This flag is not read by GetDetailKind or by any other member here.
        /// </summary>
        public bool IsBooProduct
        {
            get
            {
                return isBooProduct_gco;
            }

            set
            {
                isBooProduct_gco = value;
            }
        }

        private bool isAvailable_gco;
        /// <summary>
        /// IsAvailable is not derived from QuantityDispo or QuantityLeft, so it can be true while
        /// the available count is 0.
        /// </summary>
        public bool IsAvailable
        {
            get
            {
                return isAvailable_gco;
            }

            set
            {
                isAvailable_gco = value;
            }
        }
        #endregion Propriétés
    }
}
