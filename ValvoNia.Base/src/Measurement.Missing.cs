using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    // The forms Jalvavel.Forms.Base's stock reference screen (112, WA) uses a stock length in: it sets a remnant length
    // from an operator's number (0, the chosen length) and compares that number with the stock's maximum remnant length.
    public partial class Measurement
    {
        /// <summary>A plain number as a length in mm, the unit a new Measurement has.</summary>
        public static implicit operator Measurement(double value) => new Measurement(UOM.mm, value);

        /// <summary>Lengths compare by their values in mm.</summary>
        public static bool operator <(Measurement left, Measurement right) => left.ToMetric() < right.ToMetric();

        public static bool operator >(Measurement left, Measurement right) => left.ToMetric() > right.ToMetric();

        // 085's LabelsManager prints a remnant label when the expected remnant length reaches the maximum (>=); C# takes <= with it.
        public static bool operator >=(Measurement left, Measurement right) => left.ToMetric() >= right.ToMetric();

        public static bool operator <=(Measurement left, Measurement right) => left.ToMetric() <= right.ToMetric();
    }
}
