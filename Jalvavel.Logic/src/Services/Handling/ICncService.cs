/*
 * Disposable contract: callers run a recurring task and read local parameters.
 */
using Jalvavel.Logic.Objects;
using System;

namespace Jalvavel.Logic.Services.Handling
{
    public interface ICncService : IDisposable
    {
        bool PerformReccuringTask();
        ILocalParams GetLocalParams();
    }
}
