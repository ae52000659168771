/*
 * Returns the base time unchanged; reading PartToolRow only runs its lazy lookup.
 */
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	public sealed class SubAssemblyPartTimeCalc : PartTimeCalc
	{
		public override double Calculate()
		{
			var result = base.Calculate();
			var _ = this.PartToolRow;

			return result;
		}
	}
}
