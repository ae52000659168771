/*
 * A list of parameters. GetParameter returns the first entry whose name equals the given one
 * ignoring case, or null when none matches.
 */
using System.Collections.Generic;

namespace NormeLin
{
	public class SpDbParameterCollection : List<SpDbParameter>
	{
		public SpDbParameterCollection()
		{
		}

		public SpDbParameter GetParameter(string name)
		{
			if (FindIndex(p => p.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase)) >= 0)
				return this[FindIndex(p => p.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase))];
			else
				return null;
		}
	}
}
