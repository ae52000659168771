/*
 * Converts diagnostics into DTOs that carry only their status and message, either one at a time or
 * for a whole sequence, through extension methods.
 */
using Jalvavel.Logic.Objects.Diag;
using ZalneBex.Diag;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Diag
{
    internal static class DiagnosticMapper
    {
        internal static IDiagnosticDto ToDto(this IDiagnostic source)
        {
            return new DiagnosticDto()
            {
                Status = source.Status,
                Message = source.Message
            };
        }

        internal static IEnumerable<IDiagnosticDto> ToDtos(this IEnumerable<IDiagnostic> source)
        {
            // ToList runs the projection immediately, so the result is a snapshot of the source; a
            // null source throws here.
            return source.Select((poco) => ToDto(poco)).ToList();
        }
    }
}
