/*
 * Declares an internal list of untyped objects that adds nothing to List<object>.
 */
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Psr;

internal class PsrCreatorTrackingList : List<object>
{
}
