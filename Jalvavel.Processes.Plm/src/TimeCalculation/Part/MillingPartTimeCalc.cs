using ValvoNia.Base;
using NormeLin.Plm.PartTool;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	/// <summary>
	/// Calcul du temps d'usiange d'une pièce
	/// </summary>
	public sealed class MillingPartTimeCalc : PartTimeCalc
	{
		/// <summary>
		/// Calcul du temps d'usinage (Min)
		/// </summary>
		/// <returns></returns>
		public override double Calculate()
		{
			// Reading PartToolRow may load and cache the tooling row, even though the result here
			// is only the base time.
			var time = base.Calculate();
			var prtToolRow = this.PartToolRow;

			return time;
		}
	}
}
