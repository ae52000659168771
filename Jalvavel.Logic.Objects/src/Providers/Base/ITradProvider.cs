/*
 * Returns string lists either for one language number and a set of keys, or for one key across a
 * list of language numbers.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface ITradProvider {
		List<string> GetTradList(int langNumber, HashSet<string> tradKeys);
		List<string> GetTradList(List<int> langNumbers, string tradKey);
	}
}
