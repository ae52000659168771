using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.ProjectManager;
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// The debugger view prefers Tracking.Id and falls back to TrackingId only when Tracking is
    /// null, so the two values shown can differ from the stored TrackingId.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("StockArticle={this.StockArticle?.Name}, AvailableQuantity={this.AvailableQuantity}, StockQuantity={this.StockQuantity}, BookedQuantity={this.BookedQuantity}, TrackingId={this.Tracking?.Id ?? this.TrackingId}, TrackingNumber={this.Tracking?.Number}, Length={this.Length}, Width={this.Width}, StorageId={this.Location?.StorageId}, LocationId={this.LocationId}")]
    public class StockLevel : IStockLevel
    {
        public int StockArticleId { get; set; }
        public IStockArticle StockArticle { get; set; }

        public Nullable<int> PlateOffcutId { get; set; }
        public string PlateOffcutName { get; set; }

        public IPlateOffcut PlateOffcut { get; set; }

        /// <summary>
        /// TrackingId and Tracking are separate values; changing one does not update the other.
        /// </summary>
        public int TrackingId { get; set; }
        public ITracking Tracking { get; set; }

        public int LocationId { get; set; }        
        public ILocation Location { get; set; }

        public double Length { get; set; }
        public double Width { get; set; }
        public double StockQuantity { get; set; }
        public double BookedQuantity { get; set; }
        public double OptionQuantity { get; set; }
        public Nullable<int> UniqueBookingId { get; set; }
        /// <summary>
        /// AvailableQuantity is stored, not computed from StockQuantity and BookedQuantity, so
        /// whoever fills the object must keep these values consistent.
        /// </summary>
        public double AvailableQuantity { get; set; }  

        /// <summary>
        /// Code that works through IStockInfoBase reads and writes AvailableQuantity, not
        /// StockQuantity; assigning Quantity through the interface overwrites the available amount.
        /// </summary>
        double IStockInfoBase.Quantity { get => this.AvailableQuantity; set => this.AvailableQuantity = value; }

        public Nullable<double> PurchReqQuantity { get; set; }
        public Nullable<double> OrderedQuantity { get; set; }

        public string Description { get; set; }

        public Nullable<int> ContractId { get; set; }
        public IContract Contract { get; set; }
        public Nullable<int> ProjectId { get; set; }
        public IProject Project { get; set; }

        /// <summary>
        /// Returns -1 when StockArticle is null, and a set is then silently dropped; for example,
        /// after StockArticle = null, setting ProfileId to 5 still reads back -1.
        /// </summary>
        public int ProfileId 
        { 
            get { return StockArticle?.ProfileId ?? -1; }
            set { if (StockArticle != null) StockArticle.ProfileId = value; }
        }
        public int MaterialId 
        {
            get { return StockArticle?.MaterialId ?? -1; }
            set { if (StockArticle != null) StockArticle.MaterialId = value; }
            }
        /// <summary>
        /// A null result cannot tell a missing StockArticle apart from an article that has no
        /// treatment.
        /// </summary>
        public Nullable<int> TreatmentId
        {
            get { return StockArticle?.TreatmentId; }
            set { if (StockArticle != null) StockArticle.TreatmentId = value; }
        }

        /// <summary>
        /// Writes go into the Tracking object itself, so any other holder of the same Tracking
        /// instance sees the new number.
        /// </summary>
        public string TrackingNumber
        {
            get { return Tracking?.Number; }
            set { if (Tracking != null) Tracking.Number = value; }
        }

        public string EquivalentProfileName { get; set; }

        public Nullable<double> Weight { get; set; }

        public Nullable<int> WeekIndex { get; set; }
        public StockLevelDataType StockLevelDataType { get; set; }


        //ICharacteristics
        public string CertificateNumber { get; set; }
        public string CertificateTypeText { get; set; }
        public string HeatsText { get; set; }

        /// <summary>
        /// Creating empty related objects keeps the forwarding properties and the debugger view
        /// working on a new instance; as a result a fresh StockLevel reports the empty article's
        /// ProfileId and MaterialId rather than -1.
        /// </summary>
        public StockLevel()
        {
            this.StockArticle = new StockArticle();
            this.PlateOffcut = new PlateOffcut();
            this.Location = new Location();
            this.Tracking = new Tracking();
        }
    }
}
