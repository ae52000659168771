/*
 * A bar time calculation that returns the base calculation unchanged.
 */
namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
{
	public sealed class TreatmentBarTimeCalc : BarTimeCalc
	{
		public override double Calculate()
		{
			return base.Calculate();
		}
	}
}
