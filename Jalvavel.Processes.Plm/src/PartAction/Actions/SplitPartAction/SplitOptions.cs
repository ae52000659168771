/*
 * Holds the inputs for splitting a part: the cut positions, a weld thickness and a FromEnd flag,
 * which either constructor sets in one step.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.PartAction.Actions.SplitPartAction
{
	public class SplitOptions
	{
		public bool FromEnd { get; set; }
		public double WeldThickness { get; set; }
		public double[] Cuts { get; private set; }

		public SplitOptions(double cut, double weldThickness, bool fromEnd = false) : this(new double[] { cut }, weldThickness, fromEnd)
		{

		}

		public SplitOptions(IEnumerable<double> cuts, double weldThickness, bool fromEnd = false)
		{
			this.FromEnd = fromEnd;
			this.WeldThickness = weldThickness;
			// ToArray copies the sequence, so later changes to the source don't alter Cuts, and a
			// null sequence throws.
			this.Cuts = cuts.ToArray();

		}
	}
}
