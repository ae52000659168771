using System.Globalization;
using NormeLin.Plm.WorkstationView;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// The production totals of a tool with the quantity in its configured unit of measure, as the
    /// workstation tile writes it beside a tooling row (Workstation.MyBackgroundPaint); written from
    /// that caller. The tile casts a tool's DisplayedInfo to it.
    /// </summary>
    public class ProductionUnitMeasureDetail : ProductionInfo
    {
        public ProductionUnitMeasureDetail(int quantity, double time, double weight, int workLoad, int nbPart, ValueAndUnit configUnitOfMeasureValueAndUnit)
            : base(quantity, time, weight, workLoad, nbPart)
        {
            ConfigUnitOfMeasureValueAndUnit = configUnitOfMeasureValueAndUnit;
        }

        public ValueAndUnit ConfigUnitOfMeasureValueAndUnit { get; }

        /// <summary>A quantity and the unit it is written in.</summary>
        public class ValueAndUnit
        {
            public ValueAndUnit(double value, string unit)
            {
                Value = value;
                Unit = unit;
            }

            public double Value { get; }

            public string Unit { get; }
        }
    }

    internal static class ProductionUnitMeasureDetailExtensions
    {
        /// <summary>The number as the invariant culture writes it.</summary>
        public static string ToStringInvariant(this double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
