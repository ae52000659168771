using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base.Extensions
{
	/// <summary>
	/// Input values are always metric (mm or kg); conversion only happens when the target unit is
	/// imperial.
	/// </summary>
	public static class DoubleExtensions
	{
		/// <summary>
		/// Convertit une valeur decimal en valeur metrique ou inchs en retournant un dimension
		/// </summary>
		/// <param name="metricValue"></param>
		public static Measurement ToMeasurement(this double metricValue, UOM targetUnit)
		{
			double value = metricValue;
			if (targetUnit.IsInches()) value = value.MmToInches();
			// The third argument is false here and true for Weight; what it controls is decided by
			// those types.
			return new Measurement(targetUnit, value, false);
		}

		/// <summary>
		/// Convertis un poids métrique en poids impérial, et retourne un Weight
		/// </summary>
		public static Weight ToWeight(this double metricValue, UOW targetUnit)
		{
			double value = metricValue;
			// Both lower-case and upper-case pound members trigger the conversion; any other unit
			// keeps the metric value.
			if (targetUnit == UOW.lb || targetUnit == UOW.LB) value = value.SetWeight();
			return new Weight(targetUnit, value, true);
		}

		/// <summary>
		/// Convertit une valeur impériale en valeur métrique
		/// </summary>
		public static double ToMetric(this double value, UOM sourceUnit)
		{
			double result = value;
			// Any unit that IsInches treats as imperial, including lb, goes through the inch-to-mm
			// conversion.
			if (sourceUnit.IsInches()) result = result.InchesToMm();
			// Centimetres and feet reach mm too (082's PsrObjectSwitchUnit normalises them so).
			else if (sourceUnit == UOM.cm) result = result * 10;
			else if (sourceUnit == UOM.ft) result = (result * 12).InchesToMm();
			// Metres and fractional inches too (082's PniObjectSwitchUnit normalises them so).
			else if (sourceUnit == UOM.Meter) result = result * 1000;
			else if (sourceUnit == UOM.FractionalInches) result = result.InchesToMm();
			return result;
		}

		/// <summary>
		/// Convertit une valeur métrique en mm ou inches
		/// </summary>
		public static double ToMetricOrImperial(this double metricValue, UOM unit)
		{
			double result = metricValue;
			if (unit.IsInches()) result = result.MmToInches();
			return result;
		}

		/// <summary>True when the value lies in [min, max], both ends included (NormeLin.Plm's WsParamGetter filters tool thickness ranges with it).</summary>
		public static bool IsBetween(this double value, double min, double max) => value >= min && value <= max;
	}
}
