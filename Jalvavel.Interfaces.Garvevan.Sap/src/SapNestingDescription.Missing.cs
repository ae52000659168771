namespace PriroBex.Base.Sap
{
    /// <summary>
    /// A SAP nesting named by its bar and its cutting order (bon) number, as SapExtension decodes them from an order's
    /// nesting id; two descriptions of the same bar and bon are equal (the feedback model keys its nestings by them).
    /// </summary>
    public class SapNestingDescription
    {
        /// <summary>The description of a bar of a bon.</summary>
        public SapNestingDescription(int barId, int numBon)
        {
            this.BarId = barId;
            this.NumBon = numBon;
        }

        /// <summary>The bar.</summary>
        public int BarId { get; }

        /// <summary>The cutting order number.</summary>
        public int NumBon { get; }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return obj is SapNestingDescription other && other.BarId == this.BarId && other.NumBon == this.NumBon;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return (this.BarId * 397) ^ this.NumBon;
        }
    }
}
