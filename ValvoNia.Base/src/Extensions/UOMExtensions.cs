using ValvoNia.Base.Enums;
using System;

namespace ValvoNia.Base.Extensions
{
	public static class UomExtensions
	{

		public static Unite ToUnit(this UOM value)
		{
			switch (value)
			{
				case UOM.mm:
				case UOM.MM:
					return Unite.Metrique;
				case UOM.@in:
				case UOM.IN:
					return Unite.Imperial;
				default:
					// Any other unit follows the application's global setting in Param.Unite, so
					// the result can change at run time.
					return Param.Unite;
			}
		}

		/// <summary>
		/// Retourne vrai si unité impériale sinon faux
		/// </summary>
		/// <param name="value"></param>
		public static Boolean IsInches(this UOM value)
		{
			switch (value)
			{
				case UOM.mm:
				case UOM.MM:
					return false;
				case UOM.@in:
				case UOM.IN:
					return true;
				// Every other unit counts as metric, so IsMetric always equals the negation of
				// IsInches.
				default:
					return false;
			}
		}

		/// <summary>
		/// Retourne vrai si Métrique (mm / mm²)
		/// </summary>
		/// <returns></returns>
		public static Boolean IsMetric(this UOM value)
		{
			switch (value)
			{
				case UOM.mm:
				case UOM.MM:
					return true;
				case UOM.@in:
				case UOM.IN:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// Retourne l'unite impérial ou métrique; attention pour le m² ou pm² retourne Métrique  
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static Unite ToEnumUnite(this UOM value)
		{
			switch (value)
			{
				case UOM.mm:
				case UOM.MM:
					return Unite.Metrique;
				case UOM.@in:
				case UOM.IN:
					return Unite.Imperial;
				// Unlike ToUnit, other units always give Metrique rather than following the global
				// setting.
				default:
					return Unite.Metrique;
			}
		}
	}
}
