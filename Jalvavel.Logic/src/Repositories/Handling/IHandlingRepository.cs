/*
 * Declares sending bar information for a workstation and returning a boolean; implementations must
 * be disposable.
 */
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Handling;

public interface IHandlingRepository : IDisposable
{
  /// <summary>
  /// Bar information is nested two levels deep by int keys, and each innermost value pairs a double
  /// with a string.
  /// </summary>
  bool Send(
    int workstationId,
    Dictionary<int, Dictionary<int, Tuple<double, string>>> dicBarsInfos);
}
