/*
 * Declares reads of handling nesting entities for a list of processing ids, either as bars or as
 * bundles. Implementations must be disposable.
 */
using Jalvavel.Logic.Objects.Handling.Interfaces;
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Processing;

public interface IProcessingRepository : IDisposable
{
  List<IHandlingNestingEntity> GetForProcessingBar(List<int> processingIds);

  List<IHandlingNestingEntity> GetForProcessingBundle(List<int> processingIds);
}
