/*
 * Sends bar information for a workstation as nested dictionaries. The innermost values pair a
 * double with a string, and the call returns a bool.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Feedback;

namespace Jalvavel.Logic.Objects.Providers.Handling {
	public interface IHandlingProvider {
		bool Send(int workstationId, Dictionary<int, Dictionary<int, Tuple<double, string>>> dicBarsInfos);
	}
}
