/*
 * Turns processing ids into handling nesting entities, with separate methods for bars and bundles.
 * The ids come as a List, so duplicates are not removed.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Handling.Interfaces;

namespace Jalvavel.Logic.Objects.Providers.Feedback {
	public interface IProcessingProvider {
		List<IHandlingNestingEntity> GetForProcessingBar(List<int> processingIds);
		List<IHandlingNestingEntity> GetForProcessingBundle(List<int> processingIds);
	}
}
