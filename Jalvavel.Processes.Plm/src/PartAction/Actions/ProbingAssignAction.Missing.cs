using System;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
	// Written here: the type did not come with the commit. Thrown by ProbingAssignAction when its
	// parameter is not a valid ProbingAssignOptions (no entry), which stops the whole run.
	[Serializable]
	public class ProbingAssignOptionsException : Exception
	{
		public ProbingAssignOptionsException()
		{
		}
	}
}
