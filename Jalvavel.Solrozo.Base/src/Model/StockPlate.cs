namespace Jalvavel.Solrozo.Base.Model
{
    using ValvoNia.Base.Enums;
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Stock sheet with its size, edge margins, quantities, material and traceability data,
    /// compared by format reference or by physical description.
    /// </summary>
    [Serializable, DebuggerDisplay("Id={this.Id}, Type={this.StockType}, Qty={this.Quantity}, UsedQty={this.UsedQuantity}, Priority={this.Priority}, L={this.Length}, W={this.Width}, GT={this.GapTop}, GB={this.GapBottom}, GR={this.GapRight}, GL={this.GapLeft}")]
    public class StockPlate : IEquatable<StockPlate>
    {
        public int Id { get; set; }

        public int ProfileId { get; set; }

        public int MaterialId { get; set; }

        public string MaterialName { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public int Quantity { get; set; }

        public int UsedQuantity { get; set; }

        public int TotalUsedQuantity { get; set; }

        public double GapTop { get; set; }

        public double GapBottom { get; set; }

        public double GapRight { get; set; }

        public double GapLeft { get; set; }

        public double GapOffcut { get; set; }

        public ValvoNia.Base.Enums.StockType StockType { get; set; }

        public string StorageLocation { get; set; }

        public string Warehouse { get; set; }

        public string Casting { get; set; }

        public string CastingProduction { get; set; }

        public string Comment1 { get; set; }

        public string Comment2 { get; set; }

        public string Comment3 { get; set; }

        public string FileName { get; set; }

        public string MaterialCode { get; set; }

        public double Thickness { get; set; }

        public bool IsBizLength { get; set; }

        public string TreatmentName { get; set; }

        public string FinishName { get; set; }

        public string Commande { get; set; }

        public int? Priority { get; set; }

        public string FormatReference { get; set; }

        // The key of the nesting file format the sheet stands under (the 3.8 library (180) drops the sheet whose format it
        // removes from the file by it; another version's field).
        public string FormatKey { get; set; }

        public string CertificateNumber { get; set; }

        public string HeatNumber { get; set; }

        public string ControlNumber { get; set; }

        public string RollingNumber { get; set; }

        public string Supplier { get; set; }

        public string CertificateNumberProd { get; set; }

        public string HeatNumberProd { get; set; }

        public string ControlNumberProd { get; set; }

        public string RollingNumberProd { get; set; }

        public string SupplierProd { get; set; }

        /// <summary>
        /// The plate nestings cut from this plate (the 4.1.3 CAM wrapper's nesting manager finds a nesting's stock by them).
        /// Not written with the plate's XML.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<PlateNesting> PlateNestings { get; set; } = new System.Collections.Generic.List<PlateNesting>();

        /// <summary>The plate's name and its name once nested (the 4.1.2 CAM wrapper (178) finds a stock's plate by them).</summary>
        [XmlIgnore]
        public string Name { get; set; }
        [XmlIgnore]
        public string FinalName { get; set; }

        /// <summary>The nesting the plate is cut in, and whether it replaced another plate and the plate nesting it resulted in
        /// (the 4.1.1 CAM wrapper (040) finds a nesting's plate by them).</summary>
        [XmlIgnore]
        public string Nesting { get; set; }
        [XmlIgnore]
        public bool IsReplacedPlate { get; set; }
        [XmlIgnore]
        public int ResultingPlateId { get; set; }

        /// <summary>The plate's bar code (the 4.1.2 R2 CAM wrapper (102) finds a nesting's stock plate by it).</summary>
        [XmlIgnore]
        public string Barcode { get; set; }

        /// <summary>
        /// New sheets start as intermediate rectangular stock unless the caller sets another type.
        /// </summary>
        public StockPlate()
        {
            this.StockType = ValvoNia.Base.Enums.StockType.IntermediateRectangular;
        }

        public override string ToString()
        {
            return string.Format("L:{0}, H:{1}, Qty:{2}, QtyUsed:{3}, Id:{4}", new object[] { this.Length, this.Width, this.Quantity, this.UsedQuantity, this.Id });
        }

        /// <summary>
        /// Delegates to the == operator so both equality paths share one rule set.
        /// </summary>
        public bool Equals(StockPlate other)
        {
            return (this == other);
        }

        public override bool Equals(object other)
        {
            // Any non-StockPlate argument, including null, gives false.
            return ((other is StockPlate) && (this == ((StockPlate)other)));
        }

        public override int GetHashCode()
        {
            // Equality matches either on format reference or on fields, and those two rules can
            // link any two plates, so no field of the plate can feed the hash consistently.
            return 0;
        }

        /// <summary>
        /// Two nulls are equal; one null and one non-null never are.
        /// </summary>
        public static bool operator ==(StockPlate left, StockPlate right)
        {
            if (((object)left == null) && ((object)right == null))
            {
                return true;
            }
            if (((object)left != null) && ((object)right != null))
            {
                // A shared non-empty format reference decides equality alone, even when type,
                // thickness, material or size differ. An empty or null reference on either side
                // falls through to the field comparison.
                if ((!string.IsNullOrEmpty(left.FormatReference) && !string.IsNullOrEmpty(right.FormatReference)) && (left.FormatReference == right.FormatReference))
                {
                    return true;
                }
                // Doubles are compared exactly, so 1000.0 and 1000.0001 differ. Width and length
                // are not swapped, so a 2000 x 1000 sheet does not equal a 1000 x 2000 one.
                // MaterialCode is compared with ordinal string equality, and two null codes match.
                if ((((left.StockType == right.StockType) && (left.Thickness == right.Thickness)) && ((left.MaterialCode == right.MaterialCode) && (left.Width == right.Width))) && (left.Length == right.Length))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Always the exact negation of ==.
        /// </summary>
        public static bool operator !=(StockPlate left, StockPlate right)
        {
            return !(left == right);
        }

    }
}
