/*
 * Mutable record for one nesting stock entry: the nesting and profile it belongs to, optional
 * material, treatment, contract, project and drawing links, storage placement, dimensions,
 * quantity, gaps, and supplier and delivery details. Its base constructor runs first, then
 * StandardGap is set to 1. Most link and measurement members are nullable, so callers must tell an
 * absent value apart from zero. Clone gives a member-by-member copy for callers that change an
 * entry without touching the one they started from.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Nesting;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// The debugger summary evaluates these property names directly, so renaming one without
    /// updating this string makes the summary show an evaluation error.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, InsertKey={this.InsertKey}, NestingId={this.NestingId}, ProfileId={this.ProfileId}, Length={this.Length}, Width={this.Width}, Quantity={this.Quantity}, OriginId={this.OriginId}")]
    public class Neststk : LogicObjectInsert, INeststk
    {
        public int NestingId { get; set; }

        public int ProfileId { get; set; }

        /// <summary>
        /// Unlike NestingId and ProfileId, these link ids are nullable, so an entry can exist
        /// without a material, treatment, contract, project, drawing, storage or location.
        /// </summary>
        public int? MaterialId { get; set; }

        public int? TreatmentId { get; set; }

        public int? ContractId { get; set; }

        public int? ProjectId { get; set; }

        public int? DrawingId { get; set; }

        public int? StorageId { get; set; }

        public int? LocationId { get; set; }

        public string StorageName { get; set; }

        public string LocationName { get; set; }

        public Unite Unit { get; set; }

        public NestingStockCutToLength CutToLength { get; set; }

        public NestingStockLock LockFlag { get; set; }

        public string TrackingNumber { get; set; }

        public int? PlateOffcutId { get; set; }

        /// <summary>
        /// Arithmetic on these nullable doubles yields null when either operand is null; for
        /// example, Length * Width is null if Width is null, not 0.
        /// </summary>
        public double? Length { get; set; }

        public double? Width { get; set; }

        public int? Quantity { get; set; }

        public StockType? StockType { get; set; }

        public string OriginId { get; set; }

        public string Comment1 { get; set; }

        public string Comment2 { get; set; }

        public string Comment3 { get; set; }

        public int RevisionNumber { get; set; }

        public NestingStockImportOrigin ImportFlag { get; set; }

        public double? Tolerance { get; set; }

        public int? LinkId { get; set; }

        /// <summary>
        /// StandardGap is a non-nullable int, unlike the four double side gaps below, and starts at
        /// 1 rather than the int default.
        /// </summary>
        public int StandardGap { get; set; }

        public double? TopGap { get; set; }

        public double? BottomGap { get; set; }

        public double? RightGap { get; set; }

        public double? LeftGap { get; set; }

        public string Guid { get; set; }

        public int? BundleNestingId { get; set; }

        public int? BundleStockId { get; set; }

        public DateTime? DeliveryDate { get; set; }

        public DateTime? NextDeliveryDate { get; set; }

        public string Filename { get; set; }

        public string Order { get; set; }

        public string Supplier { get; set; }

        public string Certificate { get; set; }

        public string ExternalReference { get; set; }

        public double? ExternalLength { get; set; }

        public DateTime? ReceptionDate { get; set; }

        public int? CountryId { get; set; }

        public NestingStockRotation Rotation { get; set; }

        public int? Priority { get; set; }

        public string Format { get; set; }

        public int? BarsQuantity { get; set; }

        // Other-version member that Jalvavel.Logic's DeliveryService (.CreateDelivery) sets on a split stock; no provider or mapper of this version fills it.
        public string MachineCode { get; set; }

        // Other-version member that Jalvavel.Logic's NestingStockService (.SaveNestingStockList) reads; no provider or mapper of this version fills it.
        public int SourceOrderDetailId { get; set; }

        // Other-version members that Jalvavel.Logic's PriceEnquiryService (.CreateOrdersFromPriceResponses) matches a request line's nesting stock on (client, storage place); no provider or mapper of this version fills them.
        public int? CleId { get; set; }
        public string Location { get; set; }
        public string Rack { get; set; }
        public string Column { get; set; }
        public string Shelf { get; set; }
        public string Zone { get; set; }

        public Neststk()
            : base()
        {
            // Without this a new entry would start at 0; object initializers run after the
            // constructor and can still override the 1.
            this.StandardGap = 1;
        }

        /// <summary>
        /// MemberwiseClone makes a new instance of the same runtime type and copies every field:
        /// value-type members are duplicated and strings are shared, which is harmless since
        /// strings are immutable. The cast only checks that the copy implements INeststk; the same
        /// instance is returned as object.
        /// </summary>
        public object Clone()
        {
            return (INeststk)MemberwiseClone();
        }
    }
}
