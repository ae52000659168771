namespace Jalvavel.Interfaces.Ralnenex.Models {
    // Written from its callers (Export.ExportPart: every length it writes goes through it); no piece holds it.
    public partial class UnitObject {
        /// <summary>
        /// A length of the part (millimetres) in the file's linear unit: inches when linear is "IN", else unchanged.
        /// </summary>
        public double SetValDouble(double value) {
            if (linear == "IN")
                return value / 25.4;
            return value;
        }
    }
}
