using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	/// <summary>
	/// Calcul du temps de Peinture
	/// </summary>
	public sealed class PaintingPartTimeCalc : PartTimeCalc
	{
		/// <summary>
		/// Calcul du temps de du temps de peinture (Min)
		/// </summary>
		/// <returns></returns>
		public override double Calculate()
		{
			// Reading PartToolRow may load and cache the tooling row, while the returned time
			// stays the base time.
			var time = base.Calculate();
			var prtToolRow = this.PartToolRow;

			return time;
		}
	}
}
