/*
 * Result exposing a List of int ids named SlcIds.
 */
using System.Collections.Generic;

namespace NormeLin.Plm.MefBuilder
{
    public interface INamedMefBuilderResult
    {
        List<int> SlcIds { get; }
    }
}
