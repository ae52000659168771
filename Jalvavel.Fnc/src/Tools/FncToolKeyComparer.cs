/*
 * Matches tools by key alone in LINQ set operations; the constant hash leaves every match to
 * KeyEquals.
 */
using System.Collections.Generic;

namespace Jalvavel.Fnc.Tools
{
	public class FncToolKeyComparer : IEqualityComparer<FncTool>
	{
		public bool Equals(FncTool x, FncTool y)
		{
			return x.KeyEquals(y);
		}

		public int GetHashCode(FncTool obj)
		{
			return 0;
		}
	}
}
