namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using NormeLin.Base;

    /// <summary>
    /// Bar
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Bar))]
    [Description(nameof(Bar))]
    public class Bar : ProductionEntity
    {
        #region Properties

        /// <summary>
        /// IsMEFLocked
        /// </summary>
        [DataMember]
        [Description(nameof(IsMefLocked))]
        public bool IsMefLocked { get; set; }

        /// <summary>
        /// WsName
        /// </summary>
        [DataMember]
        [Description(nameof(WsName))]
        public string WsName { get; set; }

        /// <summary>
        /// Getts or sets the NesId
        /// </summary>
        [DataMember]
        [Description(nameof(NesId))]
        public int NesId { get; set; }

        /// <summary>
        /// Gets or sets the MefId
        /// </summary>
        [DataMember]
        [Description(nameof(MefId))]
        public int MefId { get; set; }

        /// <summary>
        /// Gets or sets the MefName
        /// </summary>
        [DataMember]
        [Description(nameof(MefName))]
        public string MefName { get; set; }

        /// <summary>
        /// Gets or sets the Priority
        /// </summary>
        [DataMember]
        [Description(nameof(Priority))]
        public double Priority { get; set; }

        /// <summary>
        /// Gets or sets the NesBond
        /// </summary>
        [DataMember]
        [Description(nameof(NesBond))]
        public int NesBond { get; set; }

        /// <summary>
        /// Gets or sets the NesBondStr
        /// </summary>
        [DataMember]
        [Description(nameof(NesBondStr))]
        public string NesBondStr { get; set; }

        /// <summary>
        /// Gets or sets the BarIDT
        /// </summary>
        [DataMember]
        [Description(nameof(BarIDT))]
        public int BarIDT { get; set; }

        /// <summary>
        /// Gets or sets the BarIDTStr
        /// </summary>
        [DataMember]
        [Description(nameof(BarIDTStr))]
        public string BarIDTStr { get; set; }

        /// <summary>
        /// Gets or sets the Program
        /// </summary>
        [DataMember]
        [Description(nameof(Program))]
        public string Program { get; set; }

        /// <summary>
        /// Gets or sets the NesBarId
        /// </summary>
        [DataMember]
        [Description(nameof(NesBarId))]
        public int NesBarId { get; set; }

        /// <summary>
        /// Gets or sets the BarChu (it's with only one U)
        /// </summary>
        [DataMember]
        [Description("BarCHU")]
        public double BarChu { get; set; }

        /// <summary>
        /// Gets or sets the StorageId
        /// </summary>
        [DataMember]
        [Description(nameof(StorageId))]
        public int StorageId { get; set; }

        /// <summary>
        /// Gets or sets the StorageName
        /// </summary>
        [DataMember]
        [Description(nameof(StorageName))]
        public string StorageName { get; set; }

        /// <summary>
        /// Gets or sets the LocationId
        /// </summary>
        [DataMember]
        [Description(nameof(LocationId))]
        public int LocationId { get; set; }

        /// <summary>
        /// Gets or sets the LocationName
        /// </summary>
        [DataMember]
        [Description(nameof(LocationName))]
        public string LocationName { get; set; }

        /// <summary>
        /// Gets or sets the ProfilId
        /// </summary>
        [DataMember]
        [Description(nameof(ProfilId))]
        public int ProfilId { get; set; }

        /// <summary>
        /// Gets or sets the ProfilName
        /// </summary>
        [DataMember]
        [Description(nameof(ProfilName))]
        public string ProfilName { get; set; }

        /// <summary>
        /// Gets or sets the MaterialId
        /// </summary>
        [DataMember]
        [Description(nameof(MaterialId))]
        public int MaterialId { get; set; }

        /// <summary>
        /// Gets or sets the MaterialName
        /// </summary>
        [DataMember]
        [Description(nameof(MaterialName))]
        public string MaterialName { get; set; }

        /// <summary>
        /// Gets or sets the TreatmentName
        /// </summary>
        [DataMember]
        [Description(nameof(TreatmentName))]
        public string TreatmentName { get; set; }

        /// <summary>
        /// Gets or sets the BarLength
        /// </summary>
        [DataMember]
        [Description(nameof(BarLength))]
        public double BarLength { get; set; }

        /// <summary>
        /// Gets or sets the BarWidth
        /// </summary>
        [DataMember]
        [Description(nameof(BarWidth))]
        public double BarWidth { get; set; }

        /// <summary>
        /// Gets or sets the BarThickNess
        /// </summary>
        [DataMember]
        [Description(nameof(BarThickNess))]
        public double BarThickNess { get; set; }

        /// <summary>
        /// Gets or sets the BarPlateOffcutId
        /// </summary>
        [DataMember]
        [Description(nameof(BarPlateOffcutId))]
        public int? BarPlateOffcutId { get; set; }

        /// <summary>
        /// Gets or sets the BarPlateOffcutName
        /// </summary>
        [DataMember]
        [Description(nameof(BarPlateOffcutName))]
        public string BarPlateOffcutName { get; set; }

        /// <summary>
        /// Gets or sets the RemainingAndTotalQuantity
        /// </summary>
        [DataMember]
        [Description(nameof(RemainingAndTotalQuantity))]
        public string RemainingAndTotalQuantity { get; set; }

        /// <summary>
        /// Gets or sets the Casting
        /// </summary>
        [DataMember]
        [Description(nameof(Casting))]
        public string Casting { get; set; }

        /// <summary>
        /// Gets or sets the Supplier
        /// </summary>
        [DataMember]
        [Description(nameof(Supplier))]
        public string Supplier { get; set; }

        /// <summary>
        /// Gets or sets the CastingError
        /// </summary>
        [DataMember]
        public string CastingError { get; set; }

        /// <summary>
        /// Gets or sets if is plate
        /// </summary>
        [DataMember]
        [Description("Is Plate")]
        public bool IsPlate { get; set; }

        /// <summary>
        /// Gets or sets the ProfilCat
        /// </summary>
        [DataMember]
        [Description("Catégorie de profil")]
        public string ProfilCat { get; set; }

        /// <summary>
        /// Gets the PcsQuantity
        /// </summary>
        [DataMember]
        [Description(nameof(PcsQuantity))]
        public int PcsQuantity { get; internal set; }

        /// <summary>
        /// Gets the NestingAnyDoc
        /// </summary>
        [DataMember]
        [Description(nameof(NestingAnyDoc))]
        public int NestingAnyDoc { get; internal set; }

        /// <summary>
        /// Gets or sets the BarParts
        /// </summary>
        [DataMember]
        [Description(nameof(BarParts))]
        public List<BarParts> BarParts { get; set; }

        /// <summary>
        /// Gets or sets the PreviousQty
        /// </summary>
        [DataMember]
        [Description("Quantité à produire sur le poste de travail précédent")]
        public int PreviousQty { get; set; }

        /// <summary>
        /// Gets or sets the PreviousMonitorQty
        /// </summary>
        [DataMember]
        [Description("Quantité produite sur le poste de travail précédent")]
        public int PreviousMonitorQty { get; set; }

        /// <summary>
        /// Gets or sets the PreviousMonitorOutputQty
        /// </summary>
        [DataMember]
        [Description("Quantité produite en sortie sur le poste de travail précédent")]
        public int PreviousMonitorOutputQty { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance has error.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has error; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool HasError => MefError != null || CastingError != null;
        #endregion
    }
}
