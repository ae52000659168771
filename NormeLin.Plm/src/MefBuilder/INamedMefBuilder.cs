/*
 * Disposable builder with a settable MefName whose Run returns an INamedMefBuilderResult.
 */
using System;

namespace NormeLin.Plm.MefBuilder
{
    public interface INamedMefBuilder: IDisposable
    {
        string MefName { get; set; }
        INamedMefBuilderResult Run();
    }
}
