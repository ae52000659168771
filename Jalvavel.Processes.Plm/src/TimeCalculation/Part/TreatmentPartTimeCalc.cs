using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	/// <summary>
	/// Calcul du temps de ...
	/// </summary>
	public sealed class TreatmentPartTimeCalc : PartTimeCalc
	{
		/// <summary>
		/// Calcul du temps de ... (Min)
		/// </summary>
		/// <returns></returns>
		public override double Calculate()
		{
			var time = base.Calculate();
			// Reading PartToolRow may load and cache the tooling row, but the returned value is
			// the base time.
			var prtToolRow = this.PartToolRow;

			return time;
		}
	}
}
