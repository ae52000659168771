/*
 * Describes one percage: its diameter as a number and as text, a hole value and a quantity.
 */
namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
	internal class PercageExportInfo
	{
		public double Diameter
		{
			get;
			set;
		}

		public string DiameterString
		{
			get;
			set;
		}

		public string Hole
		{
			get;
			set;
		}

		public int Quantity
		{
			get;
			set;
		}
	}
}
