using System;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
	// Written here: the type did not come with the commit. One entry of ProbingAssignOptions (stored as XML per
	// company, element "ProbingAssing"): the probing location of each face of the parts of one part type.
	[Serializable]
	public class ProbingAssign
	{
		public int PartTypeId { get; set; }
		public ProbingLocation FrontWebProbing { get; set; }
		public ProbingLocation BackWebProbing { get; set; }
		public ProbingLocation TopFlangeProbing { get; set; }
		public ProbingLocation BottomFlangeProbing { get; set; }
	}
}
